/*
 * Class 1 enemy that dives under a stoop behaviour and fires single bullets from two cannon chutes
 * in turn.
 */
using UnityEngine;

public class Enemy_1_2 : EnemyBase
{
    public GameObject bullet;

    Transform cannonChute1;
    Transform cannonChute2;

    private int shotCount = 0;
    void Start()
    {
        base.Start();

        shipSpeed = 120;
        shipClass = 1;
        mass = 41;

        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");

        behaviour = new EnemyBehaviourStoop(this, 2.7f, 3.6f);
    }

    protected override void Update()
    {
        if(HUDManager.Paused)
            return;

        base.Update();
        behaviour.ResolveBehaviour();
    }

    public override void ShootBullet(int level)
    {
        Quaternion q = new Quaternion();

        // Even shot counts fire from CannonChute1 and odd ones from CannonChute2, so the first
        // shot uses chute 1.
        if(shotCount % 2 == 0) {
            Instantiate(bullet, cannonChute1.position, q);
        } else {
            Instantiate(bullet, cannonChute2.position, q);
        }

        shotCount++;
    }
}
