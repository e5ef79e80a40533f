/*
 * Moves an enemy forward along local z at its current speed and fires ShootBullet(2) each time its
 * timer passes the interval given at construction.
 */
using UnityEngine;

public class EnemyBehaviourFloatAndShoot : EnemyBehaviourBase {
    public EnemyBehaviourFloatAndShoot(EnemyBase behav, float secondsBetweenBullets) : base(behav) {
        this.secondsBetweenBullets = secondsBetweenBullets;
        // The large start value makes the first shot fire on the first update.
        this.timeSinceLastBullet = 100f;
    }

    public override void ResolveBehaviour() {
        this.ResolveCollision(CollisionResolveType.xAxis);
        float shipSpeed = enemyBase.GetShipSpeed();
        if (this.timeSinceLastBullet > this.secondsBetweenBullets) {
            timeSinceLastBullet = 0f;
            ShootBullet(2);
        }
        this.timeSinceLastBullet += Time.deltaTime;
        float dist = Time.deltaTime * shipSpeed;
        transform.Translate(0, 0, dist);
    }
}
