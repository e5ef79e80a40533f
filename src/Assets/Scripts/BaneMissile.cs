/*
 * A boss projectile that moves along its local z axis with ever-growing speed, is destroyed once
 * outside the play bounds, and blows up when hit by any positive damage.
 */
using UnityEngine;

public class BaneMissile : BossWeaponBase {
	
	private float speed = 50f;
	private float acceleration = 4f;
	
	// Use this for initialization
	void Start () {
		
		hpDamage = 40f;
		// Damage rises 8 per level above the first: at level 6, add is (5 / 10) * 80 = 40, so
		// hpDamage is 80.
		float add = ((float)(GameController.Current.CurrLevel - 1) / 10f) * 80f;
		hpDamage += add;
		
		acceleration = 2f;
		speed = Random.Range(0.1f, 1f);
	}
	
	// Update is called once per frame
	protected override void Update () {
		if (HUDManager.Paused) {
			return;	
		}
		base.Update();
		float deltaDistance = Time.deltaTime * speed;
		acceleration += (acceleration * Time.deltaTime);
		speed += acceleration * Time.deltaTime;
		
		transform.Translate (0, 0, deltaDistance);
		
		if (GameController.CheckOutsideBoundsOther(transform.position)) {
			GameObject.Destroy(gameObject);	
		}
	}
	
	public override void ApplyDamage(float damage, bool derailLeft) {
		if (damage > 0f) {
			BlowUp();
		}
	}
}
