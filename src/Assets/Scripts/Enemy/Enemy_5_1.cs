/*
 * Class 5 enemy driven by EnemyBehaviourAngryCrosserby that fires one bullet per shot, cycling
 * through four chutes.
 */
using UnityEngine;

public class Enemy_5_1 : EnemyBase
{
    public GameObject bullet;

    short pop = 0;

    Transform chute1;
    Transform chute2;
    Transform chute3;
    Transform chute4;

    void Start()
    {
        base.Start();

        shipClass = 5;
        mass = 60f;
        shipSpeed = 60f;

        chute1 = transform.Find("cannonChute1");
        chute2 = transform.Find("cannonChute2");
        chute3 = transform.Find("cannonChute3");
        chute4 = transform.Find("cannonChute4");

        behaviour = new EnemyBehaviourAngryCrosserby(this, 0.595f);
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

        // pop starts at 0, which falls into the last branch just as 4 does. The sequence is chute
        // 4 at 355 degrees yaw, then chute 1 straight, chute 3 at 5 degrees, chute 2 straight and
        // chute 4 again. pop runs from 1 to 4 and is reset to 1 once it reaches 5.
        if(pop == 1) {
            Instantiate(bullet, chute1.position, frontQ);
        } else if(pop == 2) {
            Instantiate(bullet, chute3.position, rightQ);
        } else if(pop == 3) {
            Instantiate(bullet, chute2.position, frontQ);
        } else {
            Instantiate(bullet, chute4.position, leftQ);
        }

        pop++;

        if(pop >= 5)
            pop = 1;
    }
}
