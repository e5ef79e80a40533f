/*
 * Class 8 enemy that dives under a stoop behaviour at speed 85. On missile requests it fires a
 * torpedo from its single chute along its facing, and it does not override ShootBullet.
 */
using UnityEngine;

public class Enemy_8_2 : EnemyBase
{
    public GameObject torpedo;

    Transform cannonPos1;

    float speed;

    void Start()
    {
        base.Start();

        shipClass = 8;
        mass = 50f;

        cannonPos1 = transform.Find("CannonChute1");

        speed = 85;
        shipSpeed = speed;

        behaviour = new EnemyBehaviourStoop(this, 0.9f, 2.0f);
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
        Instantiate(torpedo, cannonPos1.position, transform.rotation);
    }
}
