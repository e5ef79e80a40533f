/*
 * Enemy under a stalker behaviour that fires plasma balls from two chutes in turn. Bullet requests
 * go through ShootMissile, so both kinds of shot share one alternation.
 */
using UnityEngine;

public class Enemy_6_1 : EnemyBase
{
    public GameObject plasmaBall;

    Transform cannonChute1;
    Transform cannonChute2;

    bool tick = false;

    void Start()
    {
        base.Start();

        shipClass = 7;
        mass = 50f;
        shipSpeed = 95f;

        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");

        behaviour = new EnemyBehaviourStalker(this, 0.72f);
    }
    protected override void Update()
    {
        if(HUDManager.Paused)
            return;

        base.Update();
        behaviour.ResolveBehaviour();
    }

    public override void ShootMissile(int intensity)
    {
        // tick starts false, so the first ball comes from chute 2, then chute 1.
        if(tick)
            Instantiate(plasmaBall, cannonChute1.position, transform.rotation);
        else
            Instantiate(plasmaBall, cannonChute2.position, transform.rotation);

        tick = !tick;
    }

    public override void ShootBullet(int intensity)
    {
        ShootMissile(intensity);
    }
}
