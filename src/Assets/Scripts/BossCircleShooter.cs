/*
 * Drives a boss drone that enters from one side of the arena. It flies straight until it crosses x
 * = 0, then curves steadily. Every 2.5 seconds it fires two bullets at right angles to its
 * heading. It dies when player weapons wear down its hull, when an optional timer set through
 * SetTimeBomb runs out, or when it flies past x = ±200.
 */
using UnityEngine;

public class BossCircleShooter : BossWeaponBase {

	public GameObject bullet;
	
	private float speed = 1.3f;
	
	private bool fromRight;
	
	private bool onCircle;
	
	private float shootTime = 2.5f;
	private float currShootTime;
	
	private bool timeBomb;
	private float timeToDie;
	private float currTimeToDie;
	
	private float hull = 75f;
	
	/// <summary>
	/// Exposed so that other code can set where the drone is in its firing cycle.
	/// </summary>
	public float CurrShootTime {
		get {
			return currShootTime;
		}
		set {
			currShootTime = value;
		}
	}
	
	// Use this for initialization
	void Start () {
		hpDamage = 20f;
		// A drone spawned left of centre faces +X, at yaw 90. One spawned on the right faces −X,
		// at yaw 270.
		if (transform.position.x < 0f) {
			transform.rotation = Quaternion.Euler(0f, 90f, 0f);
			fromRight = true;
		} else {
			transform.rotation = Quaternion.Euler(0f, 270f, 0f);
			fromRight = false;
		}
	}
	
	void FixedUpdate () {
		if (HUDManager.Paused) {
			return;	
		}
		// The onCircle flag is only ever set and never cleared, so once the drone crosses the
		// centre line it keeps turning.
		if (fromRight) {
			if (transform.position.x >= 0f) {
				onCircle = true;
			}
		} else {
			if (transform.position.x <= 0f) {
				onCircle = true;
			}
		}
		
		currShootTime += Time.deltaTime;
		if (currShootTime > shootTime) {
			Vector3 ang = transform.rotation.eulerAngles;
			Instantiate(bullet, transform.position, Quaternion.Euler(ang.x, ang.y + 90f, ang.z));
			Instantiate(bullet, transform.position, Quaternion.Euler(ang.x, ang.y - 90f, ang.z));
			currShootTime = 0f;
		}
		
		if (onCircle) {
			if (fromRight) {
				// Each fixed step turns the drone 0.55 degrees, and forward speed is applied per
				// step rather than per second, so the drone traces a circle.
				transform.Rotate (0, -0.55f, 0);
			} else {
				transform.Rotate (0, 0.55f, 0);
			}
		}
		
		transform.Translate (0, 0, speed);
		
		if (fromRight) {
			if (transform.position.x > 200f) {
				GameObject.Destroy(gameObject);	
			}
		} else {
			if (transform.position.x < -200f) {
				GameObject.Destroy(gameObject);	
			}
		}
		
		if (timeBomb) {
			currTimeToDie += Time.deltaTime;
			if (currTimeToDie > timeToDie) {
				BlowUp();
			}
		}
	}
	
	private void OnTriggerEnter(Collider coll) {
		// Only hits from objects whose names start with "Weapon" count, and any whose names start
		// with "WeaponBoss" are excluded.
		if (coll.gameObject.name.StartsWith("Weapon") && !coll.gameObject.name.StartsWith("WeaponBoss")) {
			WeaponBase wep = coll.gameObject.GetComponent<WeaponBase>();
			hull -= wep.hpDamage;
			wep.ApplyDamage(gameObject, 100f, false, speed);
			// The check is strictly below zero, so a single hit of exactly 75 leaves the hull at 0
			// without destroying it.
			if (hull < 0f) {
				BlowUp();	
			}
		}
	}
	
	public void SetTimeBomb(float time) {
		timeBomb = true;
		timeToDie = time;
	}
	
	private void OnCollisionEnter(Collision coll) {
	}
	
	public override void ApplyDamage(float damage, bool derailLeft) {
		if (damage > 0f) {
			BlowUp();
		}
	}
}
