/*
 * Moves a shielded ship forward to its Z stop limit, slows it to a halt, and keeps firing until
 * ShieldsGone reports that the barrier shield has been removed. After that it slowly turns to a
 * zero rotation, shows its visual effect and speeds back up to its original speed. Two things end
 * the fight early: drifting within 5% of a screen edge, or living more than 30 seconds. Either one
 * latches overrideExit, after which each frame only ramps the speed toward 90 and flies forward.
 */
using UnityEngine;

public class EnemyBehaviourBarrierShieldShip : EnemyBehaviourBase {

	private bool beaten = false;
	private float lifeTime = 0f;
	
	
	
	private float turnBackTime = 10f;
	private float currSlipDownTime = 0f;
	
	private float speedUpTime = 6f;
	private float currSpeedUpTime = 0f;
	
	private float slowDownTime = 1f;
	private float currSlowDownTime = 0f;
	
	private Quaternion orgOrientation;
	private Quaternion returnOrientation;
	
	private float checkOutScreenTime = 1f;
	private float currCheckOutScreenTime;
	
	private bool overrideExit;
	private float startAtSpeed;
	
	private float secondsBetweenMissiles = 900f;
	private float timeSinceLastMissile;
	
	private float currRampUpTime = 0f;
	
	private float currTurnBackTime;

	public EnemyBehaviourBarrierShieldShip(EnemyBase behav, float stoopLimit, float secondsBetweenMissiles): base (behav) {

		this.stoopLimit = stoopLimit;
		
		orgSpeed = enemyBase.GetShipSpeed();
		orgOrientation = enemyBase.transform.rotation;
		// Setting the Euler angles to zero makes this the identity rotation, which the beaten ship
		// turns to.
		returnOrientation = new Quaternion();
		returnOrientation.eulerAngles = new Vector3(0f, 0f, 0f);
		
		// A fixed 0.2 s interval, so about five bullets a second while the ship is unbeaten.
		secondsBetweenBullets = 0.2f;
		
		this.secondsBetweenMissiles = secondsBetweenMissiles;
	}
	
	public float GetStoopLimit() {return stoopLimit;}
	
	public override void ResolveBehaviour() {
		
		ResolveCollision(CollisionResolveType.xAxis);
		
		if (currCheckOutScreenTime > checkOutScreenTime && !overrideExit) {
			Vector3 outPos = GameController.Camera.WorldToViewportPoint(transform.position);
			if (outPos.x < 0.05f || outPos.x > 0.95f) {
				enemyBase.SetShipSpeed(80f);
				overrideExit = true;
				startAtSpeed = enemyBase.GetShipSpeed();
			}
			currCheckOutScreenTime = 0;
		}
		currCheckOutScreenTime += Time.deltaTime;
		
		
		
		if (overrideExit) {
			if (currSpeedUpTime < speedUpTime) {
				
				// currSpeedUpTime is shared with the beaten speed-up below, so time already spent
				// there shortens this ramp.
				float newSpeed = Mathf.Lerp(startAtSpeed, 90f, currSpeedUpTime / speedUpTime);
				enemyBase.SetShipSpeed(newSpeed);
				
				currSpeedUpTime += Time.deltaTime;
			}
			
			
			float dist = 1.1f * Time.deltaTime * enemyBase.GetShipSpeed();
			transform.Translate(0, 0, dist);
			return;
		}
		
		
		// The exit takes effect from the next frame, because this frame carries on below.
		if (lifeTime > 30f) {
			overrideExit = true;
		}
		
		lifeTime += Time.deltaTime;
		
		
		if (!beaten) {
			float speed = enemyBase.GetShipSpeed();
			if (speed > 0) {
				float dist = 1.1f * Time.deltaTime * speed;
				transform.Translate(0, 0, dist);
			}
			
			// Slows from orgSpeed to 0 over one second past stoopLimit; the last frame forces
			// exactly 0 because the Lerp fraction stops short of 1.
			if (transform.position.z >= stoopLimit && currSlowDownTime < slowDownTime) {
				speed = Mathf.Lerp (orgSpeed, 0f, currSlowDownTime / slowDownTime);
				enemyBase.SetShipSpeed(speed);
				currSlowDownTime += Time.deltaTime;
				if (currSlowDownTime >= slowDownTime) {enemyBase.SetShipSpeed(0f);}				
			}
			
			Fire();
			
		}
		else if (currTurnBackTime < turnBackTime) {
			// Interpolates from the spawn orientation, not the current one, over 10 s.
			enemyBase.transform.rotation = Quaternion.Slerp (orgOrientation, returnOrientation, currTurnBackTime / turnBackTime);
			currTurnBackTime += Time.deltaTime;
			if (currTurnBackTime >= turnBackTime) {enemyBase.transform.rotation = returnOrientation;}
			
			
		}
		else {
			enemyBase.ShowVisualEffect();
			
			float speed = enemyBase.GetShipSpeed();
			if (currSpeedUpTime < speedUpTime) {
				speed = Mathf.Lerp(0f, orgSpeed, currSpeedUpTime / speedUpTime);
				currSpeedUpTime += Time.deltaTime;
				if (currSpeedUpTime >= speedUpTime) {
					speed = orgSpeed;
				}
				enemyBase.SetShipSpeed(speed);
			}
			
			float dist = 1.1f * Time.deltaTime * speed;
			transform.Translate(0, 0, dist);
		}
	}
	
	public void ShieldsGone(GameObject caller) {
		// Transform.Find without a slash looks only at direct children, so nothing happens unless
		// the caller has a child named BarrierShield.
		Transform shield = caller.transform.Find("BarrierShield");
		if (shield != null) {
			shield.gameObject.SendMessage("OnJettisonComponent");
			beaten = true;
			enemyBase.SetShipSpeed(0);
		}
	}
	
	/// <summary>
	/// Each weapon has its own timer: a shot resets it to 0, then the frame time is added.
	/// </summary>
	private void Fire() {
		if (timeSinceLastBullet >= secondsBetweenBullets) {
			ShootBullet (1);
			timeSinceLastBullet = 0f;
		}
		timeSinceLastBullet += Time.deltaTime;
		
		if (timeSinceLastMissile >= secondsBetweenMissiles) {
			ShootMissile (1);
			timeSinceLastMissile = 0f;
		}
		timeSinceLastMissile += Time.deltaTime;
	}
}
