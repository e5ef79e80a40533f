/*
 * Class 4 enemy under a left-right-down behaviour, with a higher speed and a smaller behaviour
 * factor after level 1. It fires one bullet per shot in a rotating three-chute pattern.
 */
using UnityEngine;

public class Enemy_4_1 : EnemyBase
{
    public GameObject bullet;
    short pop = 0;
    Transform cannonChute1;
    Transform cannonChute2;
    Transform cannonChute3;
    void Start()
    {
        base.Start();

        shipClass = 4;
        mass = 45f;
        shipSpeed = 75f;

        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");
        cannonChute3 = transform.Find("CannonChute3");

        if(GameController.Current.CurrLevel > 1)
            shipSpeed = 90;

        if(GameController.Current.CurrLevel == 1)
            behaviour = new EnemyBehaviourLeftRightDown(this, 1.35f);
        else
            behaviour = new EnemyBehaviourLeftRightDown(this, 1.08f);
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
        rightQ.eulerAngles = new Vector3(0, 5, 0);

        Quaternion leftQ = new Quaternion();
        leftQ.eulerAngles = new Vector3(0, 355, 0);

        // pop starts at 0, so the first shot is the straight one from chute 3. After that, the
        // cycle is chute 1 at 355 degrees yaw, chute 2 at 5 degrees, then chute 3 straight, with
        // pop going 1, 2, 3 and then being reset to 1.
        if(pop == 1) {
            Instantiate(bullet, cannonChute1.position, leftQ);
            pop++;
        } else if(pop == 2) {
            Instantiate(bullet, cannonChute2.position, rightQ);
            pop++;
        } else {
            Instantiate(bullet, cannonChute3.position, frontQ);
            pop = 1;
        } 
    }
}
