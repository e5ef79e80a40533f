/*
 * Flies the enemy forward, and once its z passes a randomly lowered stoop limit it repeats a
 * turning cycle while firing missiles every secondsBetweenBullets. The cycle is a 1.1-second half
 * turn, a two-second hold, a second half turn that completes the circle, and a three-second hold.
 * Movement always follows the current facing, so the first half turn sends the ship back the way
 * it came and the full turn points it in its original direction again.
 */
using UnityEngine;

// Stoops down, rotates, and come back up.
public class EnemyBehaviourVulture : EnemyBehaviourBase {
	public EnemyBehaviourVulture(EnemyBase behav, float secondsBetweenBullets) : base(behav) {
		stoopLimit += Random.Range(-90f, -240f);
		
		rotUp = 180f;
		rotDown = 360f;
		
		// Ships right of x = 0 turn through negative angles and the others through positive ones.
		if(transform.position.x > 0f) {
			rotUp = -180f;
			rotDown = -360f;
		}
		
		this.secondsBetweenBullets = secondsBetweenBullets;
	}
	
	bool rotationPhase = false;
	float currLeftRotTime = 0f;
	float currRightRotTime = 0f;
	float currRetraceTime = 0f;
	float currProtraceTime = 0f;
	float rotUp, rotDown;
	float rotTime = 1.1f;
	float retraceTime = 2f;
	float protraceTime = 3f;
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
		transform.Translate(0, 0, moveAmt);
		
		// Outside the viewport range -0.1 to 1.1 the ship still moves, but it skips turning and
		// firing.
		Vector3 pointOnViewport = GameController.Camera.WorldToViewportPoint(transform.position);
		if(pointOnViewport.x < -0.1f || pointOnViewport.x > 1.1f) {
			// Leave.
			return;
		}
			
		if(transform.position.z > stoopLimit && !rotationPhase) {
			if(transform.position.x > 0f) {
				goingLeft = true;
			} else {
				goingRight = true;
			}
			rotationPhase = true;
		}
		
		if(rotationPhase) {
			// Each stage runs until its timer reaches its limit and then zeroes the next stage's
			// timer. The last stage zeroes the first, so the cycle restarts from 0 degrees, which
			// matches the 360 or -360 reached by the second turn.
			if(currLeftRotTime < rotTime) {
				float rot = Mathfx.Shermite(0f, rotUp, currLeftRotTime / rotTime);
				Quaternion qua = new Quaternion();
				qua.eulerAngles = new Vector3(transform.rotation.eulerAngles.x, rot, transform.rotation.eulerAngles.z);
				transform.rotation = qua;
				
				currLeftRotTime += Time.deltaTime;
				if(currLeftRotTime >= rotTime) {
					// Snaps to exactly rotUp and drops any x and z tilt before the hold.
					Quaternion rm = new Quaternion();
					rm.eulerAngles = new Vector3(0f, rotUp, 0f);
					transform.rotation = rm;
					currRetraceTime = 0f;
				}
				
			} else if(currRetraceTime < retraceTime) {
				currRetraceTime += Time.deltaTime;
				if(currRetraceTime >= retraceTime) {
					currRightRotTime = 0f;
				}
				
			} else if(currRightRotTime < rotTime) {
				currRightRotTime += Time.deltaTime;
				float rot = Mathfx.Shermite(rotUp, rotDown, currRightRotTime / rotTime);
				Quaternion qua = new Quaternion();
				qua.eulerAngles = new Vector3(transform.rotation.eulerAngles.x, rot, transform.rotation.eulerAngles.z);
				transform.rotation = qua;
				
				if(currRightRotTime >= rotTime) {
					currProtraceTime = 0f;
				}
			} else if(currProtraceTime < protraceTime) {
				currProtraceTime += Time.deltaTime;
				if(currProtraceTime > protraceTime) {
					currLeftRotTime = 0f;
				}
			}
			
			// Uses the bullet interval and bullet timer, but fires missiles.
			if(timeSinceLastBullet >= secondsBetweenBullets) {
				ShootMissile(2);
				timeSinceLastBullet = 0f;
			}
			timeSinceLastBullet += Time.deltaTime;
			
		}
	}
}
