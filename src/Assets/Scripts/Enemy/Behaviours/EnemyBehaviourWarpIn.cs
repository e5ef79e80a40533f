/*
 * Warps an enemy in at high speed with its x scale squashed to a tenth, then slows it and restores
 * its scale in proportion to the distance covered toward a random stop between z = -300 and -100.
 * It then stands still for eight seconds, turning toward the player's ship and firing missile
 * pairs once the turn has nearly settled. Next it turns back to its starting rotation and warps
 * out by reversing the speed and scale change over 0.6 seconds. The exiting flag keeps the arrival
 * branch from running again as the speed rises on the way out.
 */
using UnityEngine;

public class EnemyBehaviourWarpIn : EnemyBehaviourBase {
	float warpSpeed = 1500f;
	float shootTime = 8f; // How long it stays in place to shoot.
	float rotateBackTime = 2f;
	
	float currRotateBackTime;
	float currExitTime = 0f;
	const float CUTOFF_MIN_SPEED = 0.2f;
	const float CUTOFF_ROTATION_AMT = 1.25f;
	const float MIN_STOOP = -300f;
	const float MAX_STOOP = -100f;
	const float START_SQUISH_SCALE = 0.1f;
	
	bool exiting = false;
	float exitTime = 0.6f;
	
	GameObject rotor;
	float range;
	float desiredScale;
	float beginScale;
	
	Quaternion orgRot;
	
	bool rotateBackSound;
	bool warpSound;
	
	public EnemyBehaviourWarpIn(EnemyBase behav, float secondsBetweenShots) : base(behav) {
		this.secondsBetweenBullets = secondsBetweenShots;
		timeSinceLastBullet = 999f; // So it shoots immediately when it comes
		
		stoopLimit = Random.Range(MIN_STOOP, MAX_STOOP);

		// rotor is the player's ship object and serves as the aim target.
		rotor = SpaceShipControl.Current.gameObject;
		orgRot = transform.rotation;
		desiredScale = transform.localScale.x;
		
		beginScale = transform.localScale.x * START_SQUISH_SCALE;
		transform.localScale = new Vector3(beginScale, transform.localScale.y, transform.localScale.z);
		
		enemyBase.SetShipSpeed(warpSpeed);
		// range is the full approach distance, and arrival progress is measured against it.
		range = Mathf.Abs(transform.position.z - stoopLimit);
	}
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		// Check if we should be coming in or should go out.
		float speed = enemyBase.GetShipSpeed();
		// The previous frame's speed decides the branch. Speed shrinks with the remaining
		// distance, so it drops under 0.2 once less than range * 0.2 / 1500 remains, about 0.05
		// units for a range of 400.
		if(speed > CUTOFF_MIN_SPEED && !exiting) {
			if(!warpSound) {
				warpSound = true;
			}
			
			// Come in.
			float cz = Mathf.Abs(transform.position.z - stoopLimit);
			// Example: a range of 400 with 100 still to go gives delta 0.75, a speed of 375 and an
			// x scale of 0.775 of full.
			float delta = 1.0f - (cz / range);
			
			speed = Mathf.Lerp(warpSpeed, 0, delta);
			float targetScale = Mathf.Lerp(beginScale, desiredScale, delta);
			transform.localScale = new Vector3(targetScale, transform.localScale.y, transform.localScale.z);
			
			enemyBase.SetShipSpeed(speed);
			float moveAmt = Time.deltaTime * speed;
			transform.Translate(0, 0, moveAmt);
			
		} else {
			// Shoot phase.
			
			// Check shoot time.
			if(shootTime >= 0f) {
				warpSound = false;
				
				// Start shooting.		
				enemyBase.SetShipSpeed(0);
				
				Quaternion rotateTowards = Quaternion.LookRotation(rotor.transform.position - transform.position);
				// A Slerp by Time.deltaTime closes a small fraction of the remaining angle each
				// frame, so the turn slows as it nears the target.
				Quaternion newRotation = Quaternion.Slerp(transform.rotation, rotateTowards, Time.deltaTime);
				
				float orgRotVal = transform.rotation.eulerAngles.y;
				transform.rotation = newRotation;
				float newRotVal = transform.rotation.eulerAngles.y;
				
				// A yaw change under 1.25 degrees this frame counts as aimed. The shot timer only
				// advances while aimed, and the immediate first shot also waits for this.
				float dis = Mathf.Abs(orgRotVal - newRotVal);
				if(dis < CUTOFF_ROTATION_AMT) {
					if(timeSinceLastBullet > secondsBetweenBullets) {
						timeSinceLastBullet = 0f;
						ShootMissile(2);
					}
					timeSinceLastBullet += Time.deltaTime;
				}
				
				shootTime -= Time.deltaTime;
			} else {
				// Go back.
				if(currRotateBackTime < rotateBackTime) {
				if(!rotateBackSound) {
					rotateBackSound = true;
				}
					// Slerps from the current rotation with t rising to 1 over two seconds, so
					// each frame covers a growing share of the angle that is left.
					Quaternion newRotation = Quaternion.Slerp(transform.rotation, orgRot, currRotateBackTime / rotateBackTime);
					currRotateBackTime += Time.deltaTime;
					transform.rotation = newRotation;
				} else {
					// Phase to go away.
					if(!warpSound) {
						warpSound = true;
					}
					exiting = true;
					// The exit mirrors the arrival: speed rises from 0 to 1500 and the x scale
					// shrinks back to a tenth over 0.6 seconds. Lerp clamps t, so the speed stays
					// at 1500 afterwards.
					float delta = currExitTime / exitTime;
					speed = Mathf.Lerp(0, warpSpeed, delta);
					float targetScale = Mathf.Lerp(desiredScale, beginScale, delta);
					transform.localScale = new Vector3(targetScale, transform.localScale.y, transform.localScale.z);
					
					currExitTime += Time.deltaTime;
					
					enemyBase.SetShipSpeed(speed);
					float moveAmt = Time.deltaTime * speed;
					transform.Translate(0, 0, moveAmt);
				}
			}
		}
		
	}
	
	public float GetStoopLimit() {
		return stoopLimit;
	}
}
