/*
 * Class 7 enemy whose behaviour receives its ChargeBall child and an explosion prefab. Its missile
 * shot is a random spread of plasma balls, and its bullet override fires nothing.
 */
using UnityEngine;

public class Enemy_7_1 : EnemyBase
{
    public GameObject plasmaBall;
    public GameObject chargeBallExplosion;

    Transform cannonPos1;

    void Start()
    {
        base.Start();

        shipClass = 7;
        mass = 60f;
        shipSpeed = 120f;

        cannonPos1 = transform.Find("CannonChute1");

        behaviour = new EnemyBehaviourCropStopDuster(this, transform.Find("ChargeBall"), chargeBallExplosion);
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
        // The integer overloads exclude the upper bound, giving 5 to 9 balls, each at a
        // whole-number yaw of 0 to 11 degrees. The yaw is negated half the time, so the range is
        // -11 to 11. Setting eulerAngles replaces the ship's rotation entirely.
        int numBalls = Random.Range(5, 10);

        for(int i = 0; i < numBalls; i++)
        {
            Quaternion rot = transform.rotation;

            float rotY = Random.Range(0, 12);

            if(Random.Range(0f, 1f) > .5f)
                rotY = -rotY;

            rot.eulerAngles = new Vector3(0, rotY, 0);

            Instantiate(plasmaBall, cannonPos1.position, rot);
        }
    }

    public override void ShootBullet(int intensity)
    {

    }
}
