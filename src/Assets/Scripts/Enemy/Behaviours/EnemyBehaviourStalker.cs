/*
 * Drives an enemy that flies forward along its local z axis until it passes its stoop limit,
 * brakes to a halt over two seconds, and fires pairs of bullets in alternating shooting and quiet
 * spells while halted. After 30 seconds of life it ramps back up to its starting speed. A
 * once-per-second viewport check overrides all of this when the ship nears a screen edge and
 * forces it onward at 80 to 90. Every timer advances by Time.deltaTime, so ResolveBehaviour is
 * meant to run once per frame.
 */
using UnityEngine;

// Stoppable streaker with bullets.
public class EnemyBehaviourStalker : EnemyBehaviourBase {
	public EnemyBehaviourStalker(EnemyBase behav, float secondsBetweenBullets) : base(behav) {
		// Shifts the halt point by a random offset drawn from the range -300 to -450.
		stoopLimit += Random.Range(-300f, -450f);
		this.secondsBetweenBullets = secondsBetweenBullets;
		
		// Captured once, so both the brake and the later ramp-up interpolate against the spawn
		// speed.
		originalSpeed = enemyBase.GetShipSpeed();
	}
	
	float originalSpeed;
	
	float breakTime = 2f;
	float currBreakTime;
	
	float startX;
	float desiredX;
	
	float checkOutScreenTime = 1f;
	float currCheckOutScreenTime;
	
	bool overrideExit = false;
	
	float speedUpTime = 3f;
	float currSpeedUpTime;
	float startAtSpeed;
	
	float lifeTime = 0f;
	
	bool breaking = true;
	float rampUpTime = 2f;
	float currRampUpTime;
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		// Runs about once per second. A viewport x below 0.05 or above 0.95 starts the edge exit,
		// and because overrideExit is never cleared the stop logic is bypassed from then on.
		if(currCheckOutScreenTime > checkOutScreenTime && !overrideExit) {
			Vector3 pointOnViewport = GameController.Camera.WorldToViewportPoint(transform.position);
			if(pointOnViewport.x < 0.05f || pointOnViewport.x > 0.95f) {
				enemyBase.SetShipSpeed(80f);
				
				overrideExit = true;
				startAtSpeed = enemyBase.GetShipSpeed();
			}
			currCheckOutScreenTime = 0f;
		}
		currCheckOutScreenTime += Time.deltaTime;
		
		if(overrideExit && currSpeedUpTime < speedUpTime) {
			float speed = Mathf.Lerp(startAtSpeed, 90f, currSpeedUpTime / speedUpTime);
			enemyBase.SetShipSpeed(speed);
			currSpeedUpTime += Time.deltaTime;
		}
		
		// The ship moves at full ship speed before the stop limit and throughout an edge exit;
		// otherwise the branch below brakes it and holds it.
		if(transform.position.z < stoopLimit || overrideExit) {
			float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
			transform.Translate(0, 0, moveAmt);
		} else {	
			if(currBreakTime < breakTime) {
				currBreakTime += Time.deltaTime;
				if(currBreakTime >= breakTime) {
					enemyBase.SetShipSpeed(0);
					breaking = false;
				}
				
				// Example: with an original speed of 60, one second into the two-second brake
				// gives a speed of 30.
				float speed = Mathf.Lerp(originalSpeed, 0f, currBreakTime / breakTime);
				enemyBase.SetShipSpeed(speed);
			    
				float moveAmt = 1.1f * Time.deltaTime * enemyBase.GetShipSpeed();
				transform.Translate(0, 0, moveAmt);
			} else {
				// After the brake the ship stays still here until lifeTime passes 30 seconds, then
				// ramps from 0 back to originalSpeed over rampUpTime; Lerp clamps t, so the speed
				// then stays at originalSpeed.
				if(lifeTime > 30f) {
					float speed = Mathf.Lerp(0f, originalSpeed, currRampUpTime / rampUpTime);
					enemyBase.SetShipSpeed(speed);
				    
					float moveAmt = 1.1f * Time.deltaTime * enemyBase.GetShipSpeed();
					transform.Translate(0, 0, moveAmt);
					
					currRampUpTime += Time.deltaTime;
					// Because breaking is set back to true here, shooting ends for the rest of the
					// ship's life.
					breaking = true;
				}
			}			
		}
		lifeTime += Time.deltaTime;
		
		currMoveTimer += Time.deltaTime;
		timeSinceLastBullet += Time.deltaTime;
		
		// Shooting only happens while halted. Pairs fire every secondsBetweenBullets until
		// shootingPhaseTimer passes secondsForShootingPhase, which restarts the quiet timer, and
		// the quiet timer's expiry then restarts shooting.
		if(!breaking) {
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
}
