/*
 * Class 4 stalker enemy whose shot pattern depends on the level passed in. Level 1 fires a
 * parallel pair, and higher levels alternate between an angled pair and a single straight shot.
 */
using UnityEngine;

public class Enemy_4_2 : EnemyBase
{
    public GameObject bullet;

    Transform cannonChute1;
    Transform cannonChute2;
    Transform cannonChute3;

    bool alt;

    void Start()
    {
        base.Start();

        shipClass = 4;
        mass = 35;
        shipSpeed = 80;

        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");
        cannonChute3 = transform.Find("CannonChute3");

        if(GameController.Current.CurrLevel > 1)
            shipSpeed = 80;

        if(GameController.Current.CurrLevel == 1)
            behaviour = new EnemyBehaviourStalker(this, 1.08f);
        else
            behaviour = new EnemyBehaviourStalker(this, 0.972f);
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
        if(level == 1)
        {
            // Level 1 gives both bullets a default-constructed rotation instead of the ship's
            // rotation.
            Quaternion q = new Quaternion();

            Instantiate(bullet, cannonChute1.position, q);
            Instantiate(bullet, cannonChute2.position, q);
        }
        else
        {
            Quaternion frontQ = new Quaternion();
            frontQ.eulerAngles = new Vector3(0, 0, 0);

            Quaternion rightQ = new Quaternion();
            rightQ.eulerAngles = new Vector3(0, 355, 0);

            Quaternion leftQ = new Quaternion();
            leftQ.eulerAngles = new Vector3(0, 5, 0);

            // alt starts false, so the first higher-level shot is the angled pair: chute 1 at 355
            // degrees yaw and chute 2 at 5 degrees. The next shot is one straight bullet from
            // chute 3.
            if(alt) {
                Instantiate(bullet, cannonChute3.position, frontQ);
                alt = false;
            } else {
                Instantiate(bullet, cannonChute1.position, rightQ);
                Instantiate(bullet, cannonChute2.position, leftQ);

                alt = true;
            }
        }
    }
}
