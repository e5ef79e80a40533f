/*
 * Flies straight ahead at the ship's speed, alternating a 3-second burst of intensity-2 bullets at
 * secondsBetweenBullets spacing with a 2-second pause, using the phase timers inherited from the
 * base class.
 */
using UnityEngine;

public class EnemyBehaviourAngryCrosserby : EnemyBehaviourBase {

	public EnemyBehaviourAngryCrosserby(EnemyBase behav, float secondsBetweenBullets) : base (behav) {
		this.secondsBetweenBullets = secondsBetweenBullets;
	}
	
	public override void ResolveBehaviour() {
		
		ResolveCollision(CollisionResolveType.xAxis);
		
		float dist = Time.deltaTime * enemyBase.GetShipSpeed();
		
		transform.Translate(0, 0, dist);
		
		currMoveTimer += Time.deltaTime;
		timeSinceLastBullet += Time.deltaTime;
		
		if (shootingPhaseTimer < secondsForShootingPhase) {
			
			if (timeSinceLastBullet >= secondsBetweenBullets) {
				ShootBullet (2);
				timeSinceLastBullet = 0f;
			}
			
			shootingPhaseTimer += Time.deltaTime;
			
			if (shootingPhaseTimer > secondsForShootingPhase) {
				notShootingPhaseTimer = 0f;
			}
		}
		
		// shootingPhaseTimer starts at 999, so the first 2 s are quiet; ending each pause resets
		// the burst timer to 0.
		if (notShootingPhaseTimer < secondsForNotShootingPhase) {
			notShootingPhaseTimer += Time.deltaTime;
			
			if (notShootingPhaseTimer > secondsForNotShootingPhase) {
				shootingPhaseTimer = 0f;
			}
		}
	}
	
}
