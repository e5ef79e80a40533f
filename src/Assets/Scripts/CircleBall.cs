/*
 * A boss shot that orbits its parent's position at 120 degrees a second until stopRotatingTime has
 * passed, then flies along its local -z at 90 units a second, and is destroyed once out of bounds.
 * Without SetParent and a positive SetStopRotatingTime it flies straight from the start.
 */
using UnityEngine;

public class CircleBall : BossWeaponBase {
	
	private float rotateSpeed = 120f;
	private float speed = 90f;
	
	private Transform parent;
	private float stopRotatingTime;
	private float currRotatingTime;
	
	// Use this for initialization
	void Start () {
		hpDamage = 40f;
		// Level 1 adds 0; level 6 adds 5/10 × 80 = 40, for 80 damage.
		float add = ((float)(GameController.Current.CurrLevel - 1) / 10f) * 80f;
		hpDamage += add;
	}
	
	// Circles around the boss, then flies away from it
	protected override void Update () {
		if (HUDManager.Paused) {
			return;
		}
		base.Update();
		
		if (currRotatingTime < stopRotatingTime && parent != null) {
			transform.RotateAround(parent.position, Vector3.up, rotateSpeed * Time.deltaTime);
			currRotatingTime += Time.deltaTime;
		} else {
			transform.Translate(0, 0, -speed * Time.deltaTime);
		}
		
		if (GameController.CheckOutsideBoundsOther(transform.position)) {
			GameObject.Destroy(gameObject);
		}
	}
	
	public void SetParent(Transform parent) {
		this.parent = parent;
	}
	
	public void SetStopRotatingTime(float time) {
		stopRotatingTime = time;
	}
}
