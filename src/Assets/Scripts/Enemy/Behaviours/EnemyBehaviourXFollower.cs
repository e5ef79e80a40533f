/*
 * Brings the enemy forward to a randomly lowered stoop limit, brakes it to a stop over 2.5
 * seconds, and then slides it sideways to track the player's ship's x position. From z = -20
 * onward it speeds the enemy out instead. Firing alternates between shooting and quiet spells on
 * every frame, whatever the movement stage. Collisions are resolved along z.
 */
using UnityEngine;

public class EnemyBehaviourXFollower : EnemyBehaviourBase {
	public EnemyBehaviourXFollower(EnemyBase behav, float secondsBetweenShots) : base (behav) {
		stoopLimit += Random.Range(-90f, -240f);
		
		// The spawn speed, reused as the braking start and as the full sideways speed.
		orgSpeed = enemyBase.GetShipSpeed();
		
		this.secondsBetweenBullets = secondsBetweenShots;
		this.rotor = SpaceShipControl.Current.gameObject;
	}
	
	float slowDownTime = 2.5f;
	float currSlowDownTime;
	float rampUpSpeed = 2f; // How long it takes to ramp up to full speed
	float currRampUpSpeed;
	float rampDownTime = 1f;
	float rampDownStartSpeed;
	float currRampDownTime;
	float currSpeedUpTime;
	float speedUpTime = 2f;
	
	GameObject rotor;
	
	public float GetStoopLimit() {
		return stoopLimit;
	}
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.zAxis);
		
		// Outside the band from stoopLimit to -20 the ship moves forward at ship speed. The
		// braking timer is held at 0 here, so braking starts over in full if the ship enters the
		// band again.
		if(transform.position.z < stoopLimit || transform.position.z >= -20f) {
			float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
			transform.Translate(0, 0, moveAmt);
			currSlowDownTime = 0f;
			
			// Check for early exit.
			if(transform.position.z >= -20f && currSpeedUpTime < speedUpTime) {			
				// From z = -20 the speed ramps from 0 to 90 over two seconds, then stays at 90
				// because the timer stops advancing.
				float speed = Mathf.Lerp(0f, 90f, currSpeedUpTime / speedUpTime);
				enemyBase.SetShipSpeed(speed);
				currSpeedUpTime += Time.deltaTime;
			}
		} else if(currSlowDownTime < slowDownTime) {			
			enemyBase.SetShipSpeed(Mathf.Lerp(orgSpeed, 0f, currSlowDownTime / slowDownTime));
			
			float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
			transform.Translate(0, 0, moveAmt);
			
			currSlowDownTime += Time.deltaTime;
		} else {
			// Follow the x axis only.
			float yourx = rotor.transform.position.x;
			// The dead zone is 8 units either side of the player's x. Example: with the player at
			// x = 10, an enemy at 20 is past 18, so it moves left.
			if(transform.position.x < (yourx - 8f) || transform.position.x > (yourx + 8f)) {
				float speed = orgSpeed;
				if(currRampUpSpeed < rampUpSpeed) {
					speed = Mathf.Lerp(0f, orgSpeed, currRampUpSpeed / rampUpSpeed);				
					currRampUpSpeed += Time.deltaTime;
				}				
				enemyBase.SetShipSpeed(speed);
				
				// Sideways movement uses half the ship speed, and each change of direction
				// restarts the two-second ramp from 0.
				float moveAmt = Time.deltaTime * speed / 2f;
				if(transform.position.x > yourx) {
					if(!goingLeft) {
						goingLeft = true;
						goingRight = false;
						currRampUpSpeed = 0f;
					}
					transform.Translate(-moveAmt, 0, 0);
				}
				else
				{
					if(!goingRight) {
						goingRight = true;
						goingLeft = false;
						currRampUpSpeed = 0f;
					}
					transform.Translate(moveAmt, 0, 0);
				}
				
				currRampDownTime = 0f;
			} else {
				// currRampDownTime is 0 on the first frame inside the dead zone, so the speed on
				// entry is captured as the start of a one-second glide to a stop in the last
				// direction.
				if(currRampDownTime == 0f) {
					rampDownStartSpeed = enemyBase.GetShipSpeed();
				}
				
				if(currRampDownTime < rampDownTime) {
					float speed = Mathf.Lerp(rampDownStartSpeed, 0f, currRampDownTime / rampDownTime);
					float moveAmt = 1.1f * Time.deltaTime * speed / 2f;
					
					if(goingRight) {
						transform.Translate(moveAmt, 0, 0);
					}
					else {
						transform.Translate(-moveAmt, 0, 0);
					}
					
					currRampDownTime += Time.deltaTime;
				}
			}
			
		}
		timeSinceLastBullet += Time.deltaTime;
		
		// Pairs fire every secondsBetweenBullets while shootingPhaseTimer is below
		// secondsForShootingPhase. Passing that limit restarts the quiet timer, and the quiet
		// timer's expiry restarts shooting.
		if(shootingPhaseTimer < secondsForShootingPhase) {
			if(timeSinceLastBullet >= secondsBetweenBullets) {
				ShootBullet(2);
				timeSinceLastBullet = 0f;
			}
			shootingPhaseTimer += Time.deltaTime;
			if(shootingPhaseTimer > secondsForShootingPhase) {
				notShootingPhaseTimer = 0f;
			}
		}
		
		if(notShootingPhaseTimer < secondsForNotShootingPhase) {
			notShootingPhaseTimer += Time.deltaTime;
			if(notShootingPhaseTimer > secondsForNotShootingPhase) {
				shootingPhaseTimer = 0f;
			}
		}
	}
}
