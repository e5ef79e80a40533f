/*
 * Moves an enemy forward until it reaches its Z stop limit, brakes to a halt, then turns toward
 * the rotor object and fires missiles, plus bullets above level 3. Each frame, ResolveBehaviour
 * first applies the base class's x-axis collision handling. Then, about once a second, it checks
 * whether the ship is near the left or right screen edge. If it is, overrideExit latches and
 * attacking ends for good: the ship turns back to the rotation it had when constructed, then
 * speeds up and flies away.
 */
using UnityEngine;

public class EnemyBehaviourAimAndShoot : EnemyBehaviourBase {
		
	private float secondsBetweenMissiles;
	private float timeSinceLastMissile;
	
	private float currCheckOutScreenTime;
	private float checkOutScreenTime = 1.0f;
	
	private GameObject rotor;
	
	private float breakTime;
	
	private float baseSpeed;
		
	private bool overrideExit;
	private float speedUpTime = 3.0f;
	private float currSpeedUpTime;
	private float startAtSpeed;
	
	private Quaternion startAtRotation;
	private Quaternion pointDownRotation;
	private float pointDownTime = 2.0f;
	private float currPointDownTime;
	
	
	public EnemyBehaviourAimAndShoot(EnemyBase behav, float stoopLimit, GameObject rotor, float secondsBetweenMissiles, float secondsBetweenBullets) : base(behav) {
		this.secondsBetweenMissiles = secondsBetweenMissiles;
		this.secondsBetweenBullets = secondsBetweenBullets;
		// Starting both timers at 500 makes the first missile and bullet fire as soon as firing is
		// allowed, for any interval under 500 seconds.
		timeSinceLastBullet = 500f;
		timeSinceLastMissile = 500f;
		
		this.stoopLimit = stoopLimit;
		
		this.rotor = rotor;
		
		pointDownRotation = transform.rotation;
		
		baseSpeed = enemyBase.GetShipSpeed();
	}
	
	public override void ResolveBehaviour() {
		
		ResolveCollision(CollisionResolveType.xAxis);
		
		// Viewport x runs from 0 to 1 across the screen, so below 0.05 or above 0.95 means within
		// 5% of an edge; nothing in this class ever clears overrideExit.
		if (currCheckOutScreenTime > checkOutScreenTime && !overrideExit) {
			Vector3 outPos = GameController.Camera.WorldToViewportPoint(transform.position);
			if (outPos.x < 0.05f || outPos.x > 0.95f) {
				enemyBase.SetShipSpeed(80f);
				overrideExit = true;
				startAtSpeed = enemyBase.GetShipSpeed();
				startAtRotation = transform.rotation;
			}
			currCheckOutScreenTime = 0;
		}
		currCheckOutScreenTime += Time.deltaTime;
		
		
		
		if (overrideExit) {
			
			if (currPointDownTime < pointDownTime) {
				transform.rotation = Quaternion.Slerp(startAtRotation, pointDownRotation, currPointDownTime / pointDownTime);
				currPointDownTime += Time.deltaTime;
			}
			else {
				if (currSpeedUpTime < speedUpTime) {
				
					// Ramps linearly from startAtSpeed to 90 over 3 s; if the speed reads back as
					// 80, then 1.5 s in gives 85.
					float newSpeed = Mathf.Lerp(startAtSpeed, 90f, currSpeedUpTime / speedUpTime);
					enemyBase.SetShipSpeed(newSpeed);
					
					currSpeedUpTime += Time.deltaTime;
				}
				
				float dist = 1.1f * Time.deltaTime * enemyBase.GetShipSpeed();
				transform.Translate(0, 0, dist);
			}
			
		}
		else {
		
			float speed = enemyBase.GetShipSpeed();
			
			if (transform.position.z >= stoopLimit) {
				if (speed > 5f) {
					// breakTime is raw seconds used as the Lerp fraction, which Lerp clamps at 1,
					// so speed falls from baseSpeed to 0 over about one second; at 5 or below the
					// aiming branch takes over.
					speed = Mathf.Lerp(baseSpeed, 0f, breakTime);
					breakTime += Time.deltaTime;
					
					enemyBase.SetShipSpeed(speed);
				}
				else {
					
					// Stops the base class's yaw steering from fighting the aiming slerp.
					blockCollAvoid = true;
					
					// Rotate towards the rotor
					Quaternion rotChange = Quaternion.LookRotation(rotor.transform.position - transform.position);
					Quaternion rot = Quaternion.Slerp (transform.rotation, rotChange, Time.deltaTime);
					
					float oldRot = transform.rotation.eulerAngles.y;
					transform.rotation = rot;
					float newRot = transform.rotation.eulerAngles.y;
					
					float diff = Mathf.Abs (oldRot - newRot);
					
					// A yaw change under 1.25 degrees this frame means the ship is nearly lined
					// up; above level 3 it fires while still turning.
					if (diff < 1.25f || GameController.Current.CurrLevel > 3)
					{
						// Shoot
						if (timeSinceLastMissile > secondsBetweenMissiles) {
							timeSinceLastMissile = 0;
							
							if (GameController.Current.CurrLevel > 1)
							{
								ShootMissile(2);
							}
							else
							{
								ShootMissile(1);
							}
						}
						timeSinceLastMissile += Time.deltaTime;
					}
					
					
					if (GameController.Current.CurrLevel > 3) {
						// Bullets
						if (timeSinceLastBullet > secondsBetweenBullets) {
							timeSinceLastBullet = 0;
							ShootBullet(2);
						}
						timeSinceLastBullet += Time.deltaTime;
					}
				}
			}
			// Uses the local speed, so once braked to 5 or below the ship holds position.
			if (speed > 5f) {
				float dist = 1.1f * Time.deltaTime * speed;
				transform.Translate(0, 0, dist);
			}
		}
	}
	
	public float GetStoopLimit() {return stoopLimit;}
}
