/*
 * Class 5 enemy driven by EnemyBehaviourXFollower whose shields and hull grow with the level. It
 * fires one bullet per shot in a four-step chute cycle controlled by two flags.
 */
using UnityEngine;

public class Enemy_5_2 : EnemyBase
{
    public GameObject bullet;

    bool pop = false;
    bool subPop = false;
    
    Transform chute1;
    Transform chute2;
    Transform chute3;
    Transform chute4;

    void Start()
    {
        base.Start();

        shipClass = 5;
        mass = 75f;
        shipSpeed = 35f;

        // Fraction of levels already passed. With CurrLevel 3 of 5 levels it is 2 / 5 = 0.4, so
        // shields and hull each gain 160; level 1 gains nothing.
        currLevelPerc = (float) (GameController.Current.CurrLevel - 1) / (float) GameController.Current.NumLevels;

        float hullBonus = 400 * currLevelPerc;

        shields += hullBonus;
        hull += hullBonus;

        chute1 = transform.Find("cannonChute1");
        chute2 = transform.Find("cannonChute2");
        chute3 = transform.Find("cannonChute3");
        chute4 = transform.Find("cannonChute4");

        behaviour = new EnemyBehaviourXFollower(this, 1.275f);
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
        Quaternion frontQ = new Quaternion();
        frontQ.eulerAngles = new Vector3(0, 0, 0);

        Quaternion rightQ = new Quaternion();
        rightQ.eulerAngles = new Vector3(0, 2.0f, 0);

        Quaternion leftQ = new Quaternion();
        leftQ.eulerAngles = new Vector3(0, 358, 0);

        // pop flips on every shot and subPop on every second shot, giving the cycle chute 4 at 358
        // degrees yaw, chute 3 at 2 degrees, chute 2 straight, then chute 1 straight.
        if(pop) {
            if(subPop) {
                Instantiate(bullet, chute1.position, frontQ);
            } else {
                Instantiate(bullet, chute3.position, rightQ);
            }

            pop = false;
            subPop = !subPop;
        } else {
            if(subPop) {
                Instantiate(bullet, chute2.position, frontQ);
            } else {
                Instantiate(bullet, chute4.position, leftQ);
            }
            pop = true;
        }
    }
}
