/*
 * Class 2 enemy flying under a slanted-column behaviour, which is passed the ship's own tag name.
 * It alternates its shots between two cannon chutes.
 */
using UnityEngine;

public class Enemy_2_2 : EnemyBase
{
    public GameObject Bullet;

    Transform cannonChute1;
    Transform cannonChute2;

    bool inc = false;

    void Start()
    {
        base.Start();

        shipClass = 2;
        mass = 30f;
        shipSpeed = 87f;

        minZ -= 400f;

        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");

        behaviour = new EnemyBehaviourSlantedColumn(this, "Enemy_2_2", 0.9f);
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
        
        // inc starts false, so shots go chute 1, chute 2, chute 1, and so on.
        if(!inc) {
            Instantiate(Bullet, cannonChute1.position, q);
        } else {
            Instantiate(Bullet, cannonChute2.position, q);
        }

        inc = !inc;
    }
}
