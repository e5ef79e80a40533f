/*
 * Moves the enemy forward along its local z axis every frame at the ship speed, with collisions
 * resolved along x.
 */
using UnityEngine;

// Simple straight-through behaviour.
public class EnemyBehaviourStraight : EnemyBehaviourBase {
	public EnemyBehaviourStraight(EnemyBase behav) : base(behav) {
	}
	
	public override void ResolveBehaviour() {
		this.ResolveCollision(CollisionResolveType.xAxis);
		
		float moveAmt = Time.deltaTime * enemyBase.GetShipSpeed();
		transform.Translate(0, 0, moveAmt);
	}
}
