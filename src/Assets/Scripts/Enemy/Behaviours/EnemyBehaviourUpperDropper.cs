/*
 * Runs a six-phase cycle held in phase. The enemy is centred at x = 0, flies forward and slows to
 * a stop near z = -180, rises, waits, drops four missiles, descends back to y = 0, waits three
 * seconds, then repeats from the rise. Each call advances only the current phase, and the timers
 * are driven by Time.deltaTime, so ResolveBehaviour must run every frame.
 */
using UnityEngine;

// Enemy which goes down and up to shoot inside the screen.
public class EnemyBehaviourUpperDropper : EnemyBehaviourBase {	
	public EnemyBehaviourUpperDropper(EnemyBase behav) : base(behav) {
		Vector3 pos = enemyBase.transform.position;
		enemyBase.transform.position = new Vector3(0f, pos.y, pos.z);
		
		// Captured before any slowing, so phase 1 can interpolate from the spawn speed.
		baseSpeed = enemyBase.GetShipSpeed();
	}
	
	// Phase 1.
	int phase = 1;
	float slowDownTime = 0.8f;
	float currSlowDownTime;
	float baseSpeed;
	
	// Phase 2.
	float maxUpSpeed = 300f;
	float upSpeed = 0f;
	float upSpeedUpTime = 2f;
	float currUpSpeedUpTime;
	
	// Phase 3.
	float waitTime = 1f;
	float currWaitTime;
	
	// Phase 4.
	float secondsBetweenBombs = 2f;
	float timeSinceLastBomb;
	int numBombs;
	
	// Phase 5.
	float secondWaitTime = 3f;
	float currSecondWaitTime;
	float orgDist;
	
	bool upSound;
	bool downSound;
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		if(phase == 1) {
			
			float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
			transform.Translate(0, 0, moveAmt);
				
			// The visual effect is requested on every frame from z = -200 onward, not just once.
			if(transform.position.z >= -200f) {
				enemyBase.ShowVisualEffect();
			}
				
			// From z = -180 the speed falls linearly to 0 over 0.8 seconds; forward movement
			// continues at the shrinking speed until phase 2 starts.
			if(transform.position.z >= -180f && currSlowDownTime < slowDownTime) {
				float speed = Mathf.Lerp(baseSpeed, 0f, currSlowDownTime / slowDownTime);
				enemyBase.SetShipSpeed(speed);
				
				currSlowDownTime += Time.deltaTime;			
				if(currSlowDownTime >= slowDownTime) {
					phase = 2;
				}
			}
			
		} else if(phase == 2) {
			
			if(currUpSpeedUpTime < upSpeedUpTime) {
				if(!upSound) {
					upSound = true;
				}
				
				// Vertical speed ramps from 0 to 300 over two seconds, so the ship rises about 300
				// units in total.
				upSpeed = Mathf.Lerp(0f, maxUpSpeed, currUpSpeedUpTime / upSpeedUpTime);
				float moveAmt = Time.deltaTime * upSpeed;
				transform.Translate(0, moveAmt, 0);
				
				currUpSpeedUpTime += Time.deltaTime;
				if(currUpSpeedUpTime >= upSpeedUpTime) {
					phase = 3;
				}
			}
		} else if(phase == 3) {
			
			upSound = false;
			
			if(currWaitTime < waitTime) {
				currWaitTime += Time.deltaTime;
				if(currWaitTime >= waitTime) {
					phase = 4;
				}
			}
		} else if(phase == 4) {
			
			// The bomb timer starts at 0, so the first missile comes just over two seconds in.
			// numBombs passes 3 on the fourth missile, and the current height is then saved for
			// the descent.
			if(timeSinceLastBomb > secondsBetweenBombs) {
				timeSinceLastBomb = 0f;
				ShootMissile(1);
				
				numBombs++;
				if(numBombs > 3) {
					orgDist = transform.position.y;
					phase = 5;
				}
			}
			timeSinceLastBomb += Time.deltaTime;
		} else if(phase == 5) {
			
			if(transform.position.y > 0.0f) {
				if(!downSound) {
					downSound = true;
				}
				
				// delta is the fraction of the height already descended. At the top the speed is
				// 300, halfway down it is 150, and it eases toward 0 near y = 0.
				float delta = 1.0f - (transform.position.y / orgDist);
				upSpeed = Mathf.Lerp(maxUpSpeed, 0f, delta);
				float moveAmt = Time.deltaTime * upSpeed;
				
				transform.Translate(0, -moveAmt, 0);
				// Below 0.1 the ship snaps to exactly 0, which ends the easing.
				if(transform.position.y < 0.1) {
					transform.position = new Vector3(transform.position.x, 0f, transform.position.z);
					phase = 6;
					currSecondWaitTime = 0f;
				}
			}
			
		} else if(phase == 6) {
			
			if(currSecondWaitTime < secondWaitTime) {
				currSecondWaitTime += Time.deltaTime;
				// The effect is shown on every frame during the second half of the wait.
				if((currSecondWaitTime / secondWaitTime) >= 0.5f) {
					enemyBase.ShowVisualEffect();
				}
				
				if(currSecondWaitTime >= secondWaitTime) {
					// Reset.
					downSound = false;
					phase = 2;
					currUpSpeedUpTime = 0f;
					currWaitTime = 0f;
					numBombs = 0;
					timeSinceLastBomb = 0f;
				}
			}
			
		}
	}
}
