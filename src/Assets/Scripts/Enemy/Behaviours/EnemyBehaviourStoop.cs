/*
 * Moves an enemy forward at 1.1 times its ship speed, firing bullets and missiles on separate
 * timers, until its z passes a randomly raised stoop limit. It then turns the ship half a circle
 * about y over one second, so the same local forward translation carries it back toward negative
 * z, where it is destroyed past -1110.
 */
using UnityEngine;

// Simple in-and-out movement with rotation.
public class EnemyBehaviourStoop : EnemyBehaviourBase {	
	public EnemyBehaviourStoop(EnemyBase behav, float secondsBetweenShots, float secondsBetweenMissiles) : base(behav) {
		stoopLimit += Random.Range(10f, 40f);
		secondsBetweenBullets = secondsBetweenShots;
		this.secondsBetweenMissiles = secondsBetweenMissiles;
	}
	
	bool rotationPhase = false;
	float rotateTime = 1f;
	float currRotateTime = 0f;
	float secondsBetweenMissiles = 900f;
	float timeSinceLastMissile;
	
	float startPitch;
	float desiredPitch;
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		// Checked before moving, so a destroyed ship does no further work this frame.
		if(transform.position.z < -1110) {
			Object.Destroy(enemyBase.gameObject);
			return;
		}
		
		float moveAmt = 1.1f * Time.deltaTime * enemyBase.GetShipSpeed();
		transform.Translate(0, 0, moveAmt);
			
		if(transform.position.z >= stoopLimit && !rotationPhase) {
			// Ships right of x = 0 turn through negative yaw and the others through positive yaw;
			// both end facing 180.
			float lookDirection = 180f;
			if(transform.position.x > 0f) {
				lookDirection = -180f;
			}
			
			startPitch = 0f;
			desiredPitch = lookDirection;
			
			rotationPhase = true;
		}
		
		if(rotationPhase && currRotateTime < rotateTime) {
			float pitch = Mathfx.Shermite(startPitch, desiredPitch, currRotateTime / rotateTime);
			enemyBase.transform.rotation = Quaternion.Euler(0f, pitch, 0f);
			
			currRotateTime += Time.deltaTime;
			if(currRotateTime >= rotateTime) {
				// Snaps to exactly 180 so no leftover angle remains from the last interpolated
				// frame.
				Quaternion rot = new Quaternion();
				rot.eulerAngles = new Vector3(0f, 180f, 0f);
				enemyBase.transform.rotation = rot;
			}
		}
		
		// Firing stops for good once the turn begins.
		if(!rotationPhase) {
			Fire();
		}
	}
	void Fire() {
		if(timeSinceLastBullet >= secondsBetweenBullets) {
			ShootBullet(1);
			timeSinceLastBullet = 0f;
		}
		timeSinceLastBullet += Time.deltaTime;
		
		if(timeSinceLastMissile >= secondsBetweenMissiles) {
			ShootMissile(1);
			timeSinceLastMissile = 0f;
		}
		timeSinceLastMissile += Time.deltaTime;
	}
}
