/*
 * Homing projectile that locks onto one target, steers toward it and fires plain bullets every 0.1
 * s until its six-second life ends and it explodes. FixedUpdate picks a target whenever none is
 * held and pushes the projectile forward; Update turns it, times it and removes it outside the
 * bounds. Any hit blows it up.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponMorningStar : WeaponBase {

	private const float lifeTime = 6;
	public AudioClip shootSound;
	float currTime = 0;
	float currLifeTime = 0;
	public GameObject weaponMainBulletPlain;
	GameObject target;
	float speed = 0.88f;
	float timeBetweenBullets = 0.1f;

	// Use this for initialization
	void Start () {
		hpDamage = 700;
		myTransform = transform;
	}

	void FixedUpdate() {
		if(HUDManager.Paused)
			return;

		// Runs the search again whenever the held target has been destroyed, since Unity reports
		// destroyed objects as null.
		if(target == null) {
			target = AcquireTarget();
		}
		myTransform.Translate(0, 0, speed);
	}
	
	// Update is called once per frame
	void Update () {
		if(HUDManager.Paused)
			return;

		Tick ();

		if(target != null) {
			Quaternion targetRotation = Quaternion.LookRotation(target.transform.position - myTransform.position);
			// A factor of deltaTime*10 closes a fraction of the remaining angle each frame, e.g.
			// about 17% at 60 fps, so turning is smooth rather than instant.
			Quaternion newRotation = Quaternion.Slerp(myTransform.rotation, targetRotation, Time.deltaTime * 10f);
			myTransform.rotation = newRotation;
		}

		if(currLifeTime < lifeTime) {
			currLifeTime += Time.deltaTime;
			if(currTime >= timeBetweenBullets) {
				currTime = 0;
				ShootBullets();
			}
			currTime += Time.deltaTime;
		} 
		else {
			BlowUp();
		}

		if(GameController.CheckOutsideBoundsOther(myTransform.position)) {
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Priority: any BreakApartModule, then any Boss, then enemy tags from Enemy_19_2 down to
	/// Enemy_1_1; the first tag with any objects wins and its nearest member is returned, otherwise
	/// null. Because the search starts at distance 999, index 0 is kept if every candidate is that
	/// far or farther.
	/// </summary>
	GameObject AcquireTarget() {
		GameObject[] breakApartModules = GameObject.FindGameObjectsWithTag("BreakApartModule");
		if (breakApartModules.Length > 0) {
			return breakApartModules[0];
		}
		GameObject[] bosses = GameObject.FindGameObjectsWithTag("Boss");
		if(bosses.Length > 0) {
			return bosses[0];
		}

		string enemyTag = string.Empty;
		for(int i = 19; i > 0; i--) {
			for(int j = 2; j > 0; j--) {
				enemyTag = "Enemy_" + i + "_" + j;

				GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
				List<GameObject> availableenemies = new List<GameObject>();
				
				foreach(GameObject enemy in enemies) {
					availableenemies.Add(enemy);
				}
				
				int targetIndex = 0;
				float closestDistance = 999.0f;
				if(availableenemies.Count > 0) {
					int index = 0;
					foreach(GameObject potentialtarget  in availableenemies) {
						float distance = Vector3.Distance(potentialtarget.transform.position, myTransform.position);
						if(closestDistance > distance) {
							closestDistance = distance;
							targetIndex = index;
						}
						index++;
					}
					return  availableenemies[targetIndex];
				}
			}
		}

		return null;
	}

	public override void  ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed) {
		BlowUp();								
	}
	
	public override void BlowUp() {
		Instantiate(explosion, myTransform.position, myTransform.rotation);
		Destroy(gameObject);
	}

	void ShootBullets() {
		if(target == null)
			return;

		GameController.Current.audio.PlayOneShot(shootSound);
		
		GameObject bullet1 =  (GameObject)Instantiate(weaponMainBulletPlain, myTransform.position, myTransform.rotation);
		// The look point is the target mirrored through the projectile (position 0,0,0 and target
		// 0,0,10 give 0,0,-10), so the bullet's forward axis points away from the target.
		bullet1.transform.LookAt(2 * myTransform.position - target.transform.position);
		WeaponBullet weaponBullet1 = (WeaponBullet)bullet1.GetComponent(typeof(WeaponBullet));
		weaponBullet1.MultiplySpeed(2.5f);
	}
}
