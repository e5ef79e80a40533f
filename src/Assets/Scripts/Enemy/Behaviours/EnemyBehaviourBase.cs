/*
 * Holds the state and per-frame helpers shared by enemy behaviours. Subclasses override
 * ResolveBehaviour, move the enemy's transform and call ResolveCollision each frame to react while
 * the enemy is in collision-avoidance mode. ResolveCollision picks a strategy by
 * CollisionResolveType: yaw away and then steer back, back off along Z, move the stop limit, take
 * a random new speed, or a timed sideways or lengthwise shove. Most strategies end the reaction by
 * clearing enemyBase.collisionAvoidance. The rotation helpers do nothing while blockCollAvoid is
 * set.
 */
using UnityEngine;

public class EnemyBehaviourBase {

	protected EnemyBase enemyBase;
	protected Transform transform;
	
	protected float currMoveTimer;
	protected float currMoveTimeLimit = 2f;
	
	protected bool goingDown = true;
	
	protected float timeSinceLastBullet;
	
	/// <summary>
	/// A value above secondsForShootingPhase means subclasses that use the phase timers start in
	/// their pause.
	/// </summary>
	protected float shootingPhaseTimer = 999f;
	protected float secondsForShootingPhase = 3f;
	protected float secondsBetweenBullets = 1f;
	protected float secondsForNotShootingPhase = 2f;
	
	protected float notShootingPhaseTimer;
	
	protected bool goingLeft;
	protected bool goingRight;
	protected bool leftSlant;
	
	// Stop at certain Z.
	protected float stoopLimit;
	
	private float backupTime = 2f;
	
	protected float orgSpeed;
	
	protected bool prick;
	
	private float startZ;
	private float currBackupTime;
	
	private Vector3 normalRotation;
	
	private const float MIN_LOWER_SPEEDUP = 20f;
	private const float MAX_LOWER_SPEEDUP = 40f;
	private const float MIN_HIGHER_SPEEDUP = 60f;
	private const float MAX_HIGHER_SPEEDUP = 70f;

	private const float MIN_LOWER_X_SHIFT = 5f;
	private const float MAX_LOWER_X_SHIFT = 10f;
	private const float MIN_HIGHER_X_SHIFT = 20f;
	private const float MAX_HIGHER_X_SHIFT = 30f;
	private const float SHIFT_DAMPEN = 0.02f;
	
	private const float SHIFT_X_AXIS = 1f;
	private const float SHIFT_Z_AXIS = 2f;
	
	private const float AVOID_COLL_ROT_SPEED = 100f;
	
	private const float GET_BACK_ON_TRACK_ROT_SPEED = 33f;
	
	private float collAvoidTime = 1f;
	private float currCollAvoidTime;
	
	
	
	private float desiredZ;
	
	protected bool blockCollAvoid;
	
	
	
	private float getoutofthewaySpeedUpTime = 0.6f;
	
	private float getoutofthewaySpeed = 70f;
	
	private float currGetoutofthewaySpeedUpTime;
	private float currGetoutofthewaySlowDownTime;
	
	
	
	/// <summary>
	/// Recomputed for each collision from both ships' masses, so heavier pairs drift for longer.
	/// </summary>
	private float getoutofthewaySlowDownTime;
	
	private float collSide;
	
	private bool resolving;
	
	public EnemyBehaviourBase (EnemyBase enemyBase) {
		this.enemyBase = enemyBase;
		transform = enemyBase.gameObject.transform;
		normalRotation = enemyBase.gameObject.transform.rotation.eulerAngles;
	}
	
	private void GetBackOnTrack() {
		
		if (blockCollAvoid) {return;}
		
		// Get back to original rotation
		if (!enemyBase.IsUnderAttack() && !enemyBase.collisionAvoidance) {
			float rot = transform.rotation.eulerAngles.y;
			// A 2-degree dead band around the starting yaw prevents jitter; outside it, yaw moves
			// 33 degrees per second back toward normalRotation.y.
			if (rot > normalRotation.y + 2f || rot < normalRotation.y - 2f) {
				float diff = (Time.deltaTime * GET_BACK_ON_TRACK_ROT_SPEED);
				if (rot > normalRotation.y + 2f) {
					rot -= diff;
				}
				else {
					rot += diff;
				}
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, rot, transform.eulerAngles.z);
			}
		}
	}
	
	private void RotateAwayFromCollision() {
		
		if (blockCollAvoid) {return;}
		
		// Turns at 100 degrees per second until the accumulated time reaches collAvoidTime;
		// avoidance is cleared on the frame that time runs out.
		if (currCollAvoidTime < collAvoidTime) {
			currCollAvoidTime += Time.deltaTime;
			if (currCollAvoidTime >= collAvoidTime) {
				enemyBase.collisionAvoidance = false;
			}
		
			float rot = transform.rotation.eulerAngles.y;
			
			float diff = (Time.deltaTime * AVOID_COLL_ROT_SPEED);
			
			// A Left collision direction lowers the yaw; any other direction raises it.
			if (enemyBase.GetCollisionDirection() == EnemyBase.CollisionDirection.Left) {
				rot -= diff;
			}
			else {
				rot += diff;
			}
			
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, rot, transform.eulerAngles.z);
		}
	}
	
	protected void ResolveCollision(CollisionResolveType type) {
		if (type == CollisionResolveType.xAxis) {
			if (enemyBase.IsInCollisionAvoidanceMode()) {
				RotateAwayFromCollision();
			}
			else {
				GetBackOnTrack();
			}
		}
		else if (type == CollisionResolveType.NormalZAxis) {
			if (enemyBase.IsInCollisionAvoidanceMode()) {
				
				// Backs off at twice the ship's speed: speed 30 at 60 frames per second moves 1
				// unit back per frame.
				float dist = (Time.deltaTime * enemyBase.GetShipSpeed()) * SHIFT_Z_AXIS;
				
				transform.Translate(0, 0, -dist);
				
				RotateAwayFromCollision();
			}	
			else {
				GetBackOnTrack();
			}
		}
		else if (type == CollisionResolveType.NormalXAxis) {
			if (enemyBase.IsInCollisionAvoidanceMode()) {
				
				// A desiredZ of 0 means no backup is in progress, so this branch plans one and the
				// else branch carries it out over later frames.
				if (desiredZ == 0) {
					// Before the stop limit, the ship only takes a new random speed: 20–40 if its
					// Z is below the other ship's, 60–70 otherwise.
					if (transform.position.z < stoopLimit) {
						
						if (enemyBase.transform.position.z < enemyBase.collidingShip.transform.position.z) {
							enemyBase.SetShipSpeed(Random.Range(MIN_LOWER_SPEEDUP,MAX_LOWER_SPEEDUP));
						}
						else {
							enemyBase.SetShipSpeed(Random.Range(MIN_HIGHER_SPEEDUP,MAX_HIGHER_SPEEDUP));
						}
						
						orgSpeed = enemyBase.GetShipSpeed();
						enemyBase.collisionAvoidance = false;
						
					}
					else {
						if (enemyBase.transform.position.z < enemyBase.collidingShip.transform.position.z) {
							// Past the stop limit, the ship with the lower Z moves its target
							// 20–30 units down and the other 5–10 up; stoopLimit follows so the
							// subclass holds the new Z.
							desiredZ = transform.position.z - Random.Range(MIN_HIGHER_X_SHIFT,MAX_HIGHER_X_SHIFT);
						}
						else {
							desiredZ = transform.position.z + Random.Range(MIN_LOWER_X_SHIFT,MAX_LOWER_X_SHIFT);
						}
						
						stoopLimit = desiredZ;
					}
					startZ = transform.position.z;
					currBackupTime = 0f;
				}
				else {
					if (currBackupTime < backupTime) {
						// Moves Z from the planning position to desiredZ over 2 s; from 100 to 75
						// it is at 87.5 after 1 s.
						float newZ = Mathf.Lerp(startZ, desiredZ, currBackupTime / backupTime);
						currBackupTime += Time.deltaTime;
						
						transform.position = new Vector3(transform.position.x, transform.position.y, newZ);
					}
					else {
						desiredZ = 0;
						currBackupTime = 0;
						enemyBase.collisionAvoidance = false;
					}
				}
			}
			GetBackOnTrack();
		}
		else if (type == CollisionResolveType.SpeedUp) {
			if (enemyBase.IsInCollisionAvoidanceMode()) {
				if (enemyBase.transform.position.z < enemyBase.collidingShip.transform.position.z) {
						enemyBase.SetShipSpeed(Random.Range(MIN_LOWER_SPEEDUP,MAX_LOWER_SPEEDUP));
					}
				else {
					enemyBase.SetShipSpeed(Random.Range(MIN_HIGHER_SPEEDUP,MAX_HIGHER_SPEEDUP));
				}
				
				enemyBase.collisionAvoidance = false;
			}
		}
		else {		
			if (enemyBase.IsInCollisionAvoidanceMode()) {
				enemyBase.collisionAvoidance = false;
				
				// Slow-down time is 0.02 × mass^0.8 for each ship, summed: two ships of mass 50
				// give about 0.46 each, about 0.92 s in total.
				getoutofthewaySlowDownTime = SHIFT_DAMPEN * Mathf.Pow(enemyBase.GetShipMass(),0.8f);
				getoutofthewaySlowDownTime += SHIFT_DAMPEN * Mathf.Pow(enemyBase.collidingShip.GetShipMass(),0.8f);
				
				if (type == CollisionResolveType.xAxis) {
					if (enemyBase.collidingShip == null || transform.position.x < enemyBase.collidingShip.transform.position.x) {
						collSide = -1f * SHIFT_X_AXIS;
					}
					else {
						collSide = 1f * SHIFT_X_AXIS;
					}
				}
				else {
					if (transform.position.z < enemyBase.collidingShip.transform.position.z) {
						collSide = -1f;
					}
					else {
						collSide = 1f;
					}
				}
				
				// Keeps the shove running on later frames after the avoidance flag has been
				// cleared.
				resolving = true; 
				
				currGetoutofthewaySpeedUpTime = 0;
				currGetoutofthewaySlowDownTime = 0;
			}
			
			if (resolving) {
				float newSpeed = 0f;
					if (currGetoutofthewaySpeedUpTime < getoutofthewaySpeedUpTime) {
					// Shove speed rises from 0 to 70 over 0.6 s, then falls to 0 over the
					// mass-based time; collidingShip is released when it stops.
					newSpeed = Mathf.Lerp(0f, getoutofthewaySpeed, currGetoutofthewaySpeedUpTime / getoutofthewaySpeedUpTime);
					currGetoutofthewaySpeedUpTime += Time.deltaTime;
				}
				else if (currGetoutofthewaySlowDownTime < getoutofthewaySlowDownTime) {
					newSpeed = Mathf.Lerp(getoutofthewaySpeed, 0f, currGetoutofthewaySlowDownTime / getoutofthewaySlowDownTime);
					currGetoutofthewaySlowDownTime += Time.deltaTime;
					if (currGetoutofthewaySlowDownTime >= getoutofthewaySlowDownTime) {
						enemyBase.collidingShip = null;
						resolving = false;
					}
				}
				
				float newPos = 1f;
				if (type == CollisionResolveType.xAxis) {
					// collSide pushes the ship away from the other ship along the chosen axis.
					newPos = transform.position.x + (Time.deltaTime * newSpeed * collSide);
					transform.position = new Vector3(newPos, transform.position.y, transform.position.z);
				}
				else {
					newPos = transform.position.z + (Time.deltaTime * newSpeed * collSide);
					transform.position = new Vector3(transform.position.x, transform.position.y, newPos);
				}
			}
		}
	}
	
	/// <summary>
	/// Empty by default; each concrete behaviour supplies its own per-frame logic here.
	/// </summary>
	public virtual void ResolveBehaviour() { }

	/// <summary>
	/// Forwards to EnemyBase so each ship's own weapon overrides apply; Enemy_9_2, for one, ignores
	/// missiles.
	/// </summary>
	protected void ShootBullet(int intensity) {
		enemyBase.ShootBullet(intensity);
	}
	
	protected void ShootMissile(int intensity) {
		enemyBase.ShootMissile(intensity);
	}
	
	public void SetLeftSlant(bool slant) {leftSlant = slant;}
}
