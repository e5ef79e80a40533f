/*
 * A boss projectile that first grows in place from almost nothing to full size, then flies forward
 * along its local Z with speed that keeps rising, and destroys itself once it leaves the play
 * bounds. Any positive hit makes it blow up.
 */
using UnityEngine;

public class BossBubble : BossWeaponBase {
	
	private float speed;
	private float acceleration;
	private float growTime = 0.25f;
	private float finalSize;
	private float currGrowTime;
	
	// Use this for initialization
	void Start () {
		hpDamage = 40f;
		// The bonus grows by 8 per level above the first. At level 6, for example, (5 / 10) * 80 =
		// 40 is added, giving 80 damage.
		float add = ((float)(GameController.Current.CurrLevel - 1) / 10f) * 80f;
		hpDamage += add;
		
		speed = 0f;
		finalSize = 12.7f;
	}
	
	// Update is called once per frame
	protected override void Update () {
		if (HUDManager.Paused) {
			return;	
		}
		base.Update();
		
		// The distance uses the speed from the previous frame, so the new speed only takes effect
		// on the next frame.
		float deltaDistance = Time.deltaTime * speed;
		// Acceleration compounds on its own value at a rate scaled by frame time. Speed gains the
		// whole acceleration every frame, not scaled by time.
		acceleration += (acceleration * Time.deltaTime);
		speed += acceleration;
		
		transform.Translate (0, 0, deltaDistance);
		
		// While the bubble is growing, speed and acceleration stay at zero, so it does not move
		// until growth ends.
		if (currGrowTime <= growTime) {
			float size = Mathfx.Sinerp(0.001f, finalSize, currGrowTime / growTime);
			transform.localScale = new Vector3(size, size, size);
			currGrowTime += Time.deltaTime;
			if (currGrowTime > growTime) {
				transform.localScale = new Vector3(finalSize, finalSize, finalSize);
				acceleration = 1.5f;
				speed = 3f;
			}
		}
		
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
