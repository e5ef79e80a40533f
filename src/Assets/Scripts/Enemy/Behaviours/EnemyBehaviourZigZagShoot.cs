/*
 * Drives a one-way sequence tracked by booleans that are checked in a fixed order. The enemy
 * cruises forward until z passes a randomly raised stop near -180, slows to a halt over 0.8
 * seconds, and turns toward the player's ship firing bullet pairs for a random 8 to 30 seconds. It
 * then turns its yaw back to 0 over 3.5 seconds, speeds up to a random 20 to 25 over 1.2 seconds,
 * and finally cruises with exit set so the stop never repeats. Leaving the viewport during the aim
 * phase ends it early and jumps straight to the turn back.
 */
using UnityEngine;

// This enemy goes up to a spot then in zigzags while shooting the player.
public class EnemyBehaviourZigZagShoot : EnemyBehaviourBase {
	public EnemyBehaviourZigZagShoot(EnemyBase behav, float secondsBetweenBullets) : base(behav) {
		// Shots fired each second.
		this.secondsBetweenBullets = secondsBetweenBullets;
		
		this.rotor = SpaceShipControl.Current.gameObject;
		
		// Adds a random raise to the stop point's -180 default; field initializers run before the
		// constructor body, so the default is already set here.
		zigZagTopStopLimit += Random.Range(10f, 40f);
		
		// The length of the aim-and-shoot phase, drawn once per ship.
		shootPhaseTime = Random.Range(8f, 30f);
	}
	
	// First phase.
	bool aimAndShootPhase = false;
	float shootPhaseTime;
	GameObject rotor;
	
	// Second phase.
	bool rotateForMovePhase = false;
	Quaternion desiredRotation;
	Quaternion startRotation;
	// Time to move back to placing phase.
	float rotateBackTime = 3.5f;
	float currRotateBackTime = 0f;
	
	// Third phase.
	bool exit = false;
	
	// 4th phase.
	float zigZagTopStopLimit = -180f;
	
	float startSpeed = 0f;
	float slowDownTime = 0.8f;
	float currSlowDownTime;
	bool slowDownPhase = false;
	
	float speedUpTime = 1.2f;
	float currSpeedUpTime;
	bool speedUpPhase = false;
			
	float genericTimer = 0f;
		
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		// Checked every frame, but it only has an effect while aiming.
		Vector3 pointOnViewport = GameController.Camera.WorldToViewportPoint(transform.position);
		if(pointOnViewport.x < 0f || pointOnViewport.x > 1f) {
			if(aimAndShootPhase) {
				// Go back to speed up and go ham.
				aimAndShootPhase = false;
				rotateForMovePhase = true;
				
				genericTimer = 0f;
				
				desiredRotation = new Quaternion();
				desiredRotation.eulerAngles = new Vector3(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z);
				startRotation = transform.rotation;
				currRotateBackTime = 0f;
				
				startSpeed = 100f;
			}
		}

		// Logic for slow down phase.
		if(slowDownPhase) {
			// Speed falls linearly from the speed recorded at the trigger to 0. Example: starting
			// at 60, it is 30 after 0.4 of the 0.8 seconds.
			float currSpeed = Mathf.Lerp(startSpeed, 0f, currSlowDownTime / slowDownTime);
			float moveAmt = Time.deltaTime * currSpeed;
			transform.Translate(0f, 0f, moveAmt);
			
			enemyBase.SetShipSpeed(currSpeed);			
			currSlowDownTime += Time.deltaTime;
			if(currSlowDownTime >= slowDownTime) {
				slowDownPhase = false;
				aimAndShootPhase = true;
			}
			
		} else if(aimAndShootPhase) {
			// First phase.
			// Aim at your ship, and shoot.
		
			genericTimer += Time.deltaTime;
		
			// Held at 0 while aiming, so the ship stays in place.
			enemyBase.SetShipSpeed(0);
			
			Quaternion rotateTowards = Quaternion.LookRotation(rotor.transform.position - transform.position);
			// Turns a deltaTime fraction of the remaining angle toward the player each frame.
			Quaternion newRotation = Quaternion.Slerp(transform.rotation, rotateTowards, Time.deltaTime);
			transform.rotation = newRotation;
			
			if(timeSinceLastBullet >= secondsBetweenBullets) {
				ShootBullet(2);
				timeSinceLastBullet = 0f;
			}
			timeSinceLastBullet += Time.deltaTime;
			
			// genericTimer counts only aiming time and is reset when the phase ends.
			if(genericTimer > shootPhaseTime) {
				// Go to next phase.
				aimAndShootPhase = false;
				rotateForMovePhase = true;
				
				genericTimer = 0f;

				desiredRotation = new Quaternion();
				desiredRotation.eulerAngles = new Vector3(transform.rotation.eulerAngles.x, 0, transform.rotation.eulerAngles.z);
				startRotation = transform.rotation;
				currRotateBackTime = 0f;
			}
		} else if(rotateForMovePhase) {
		
			// Phase two.
			// Rotate back to 0 pitch for final sweep.
			
			float yComponent = Mathfx.Shermite(startRotation.eulerAngles.y, desiredRotation.eulerAngles.y, currRotateBackTime / rotateBackTime);
			// Interpolates y from wherever aiming left it to 0, keeping the x and z tilt.
			transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, yComponent, transform.rotation.eulerAngles.z);
			
			currRotateBackTime += Time.deltaTime;
			if(currRotateBackTime >= rotateBackTime) {
				// Go to speed up phase.
				rotateForMovePhase = false;
				// The cruise speed for the exit, drawn when the turn ends.
				startSpeed = Random.Range(20f, 25f);
				speedUpPhase = true;
			}
		} else if(speedUpPhase) {	
			// currSpeedUpTime starts at 0 and is never reset, which matches the single pass
			// through this phase.
			float currSpeed = Mathf.Lerp(0f, startSpeed, currSpeedUpTime / speedUpTime);
			enemyBase.SetShipSpeed(currSpeed);
			
			float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
			transform.Translate(0f, 0f, moveAmt);
			
			currSpeedUpTime += Time.deltaTime;
			if(currSpeedUpTime > speedUpTime) {
				speedUpPhase = false;
				exit = true;
			}
			
		} else {
			// Third phase.
			// Exit ship.
			float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
			transform.Translate(0f, 0f, moveAmt);
			
			// Before the stop, this branch cruises at the current ship speed and starts slowing
			// once z passes the limit. After the speed-up, exit blocks that trigger, so the ship
			// keeps moving at its final speed.
			if(transform.position.z > zigZagTopStopLimit && !exit) {
				// Slow down.
				startSpeed = enemyBase.GetShipSpeed();
				slowDownPhase = true;
			}
		}
	}
}
