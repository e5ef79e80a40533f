/*
 * Class 6 enemy driven by a swivel behaviour that fires single bullets along its own facing,
 * alternating between two cannon chutes.
 */
using UnityEngine;

public class Enemy_6_2 : EnemyBase
{
    public GameObject bullet;

    Transform cannonChute1;
    Transform cannonChute2;

    bool inc = false;

    void Start()
    {
        base.Start();

        shipClass = 6;
        mass = 40f;
        shipSpeed = 80f;

        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");

        behaviour = new EnemyBehaviourSwivel(this, 0.85f);
    }
    protected override void Update()
    {
        if(HUDManager.Paused)
            return;

        base.Update();
        behaviour.ResolveBehaviour();
    }

    public override void ShootBullet(int intensity)
    {
        // inc starts false, so the first bullet leaves chute 2 and the next leaves chute 1.
        if(inc) {
            Instantiate(bullet, cannonChute1.position, transform.rotation);
        } else {
            Instantiate(bullet, cannonChute2.position, transform.rotation);
        }

        inc = !inc;
    }
}
