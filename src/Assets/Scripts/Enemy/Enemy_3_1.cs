/*
 * Class 3 enemy driven by a vulture behaviour. Each shot fires a pair of bullets from one of two
 * cannon pairs, chosen by the way the ship faces, and missile requests fire the same pair.
 */
using UnityEngine;

public class Enemy_3_1 : EnemyBase
{
    public GameObject bullet;

    Transform cannonPos1;
    Transform cannonPos2;
    Transform cannonPos3;
    Transform cannonPos4;

    void Start()
    {
        base.Start();

        shipClass = 3;
        mass = 45f;
        shipSpeed = Random.Range(40, 100);
        shipSpeed = 100;

        cannonPos1 = transform.Find("CannonChute1");
        cannonPos2 = transform.Find("CannonChute2");

        cannonPos3 = transform.Find("CannonChute3");
        cannonPos4 = transform.Find("CannonChute4");

        behaviour = new EnemyBehaviourVulture(this, 1.08f);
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
        // A yaw in [0, 360) below 90 or above 270 is within 90 degrees of zero and uses chutes 1
        // and 2. A yaw of exactly 90, exactly 270 or anything between them uses chutes 3 and 4.
        // Each bullet takes its chute's own rotation.
        if(transform.rotation.eulerAngles.y < 90 || transform.rotation.eulerAngles.y > 270)
        {
            Instantiate(bullet, cannonPos1.position, cannonPos1.rotation);
            Instantiate(bullet, cannonPos2.position, cannonPos2.rotation);
        }
        else
        {
            Instantiate(bullet, cannonPos3.position, cannonPos3.rotation);
            Instantiate(bullet, cannonPos4.position, cannonPos4.rotation);
        }
    }

    public override void ShootMissile(int level)
    {
        ShootBullet(level);
    }
}
