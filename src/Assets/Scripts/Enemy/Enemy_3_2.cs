/*
 * Class 3 zigzag shooter that fires two bullets per shot, one from each chute, aligned with the
 * ship.
 */
using UnityEngine;

public class Enemy_3_2 : EnemyBase
{
    public GameObject bullet;

    Transform cannonChute1;
    Transform cannonChute2;
    void Start()
    {
        base.Start();

        shipClass = 3;
        mass = 50f;
        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");

        // The integer overload returns 80 to 99; 100 is excluded.
        shipSpeed = Random.Range(80, 100);

        behaviour = new EnemyBehaviourZigZagShoot(this, 1.8f);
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
        Instantiate(bullet, cannonChute1.position, transform.rotation);
        Instantiate(bullet, cannonChute2.position, transform.rotation);
    }
}
