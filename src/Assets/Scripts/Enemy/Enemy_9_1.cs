/*
 * Class 9 enemy driven by EnemyBehaviourWarpIn at speed 70 that fires a torpedo along its facing
 * for both bullet and missile requests.
 */
using UnityEngine;

public class Enemy_9_1 : EnemyBase
{
    public GameObject torpedo;

    Transform cannonPos1;

    float speed = 70f;

    void Start()
    {
        base.Start();

        shipClass = 9;
        mass = 55f;

        cannonPos1 = transform.Find("CannonChute1");

        shipSpeed = speed;

        behaviour = new EnemyBehaviourWarpIn(this, 2.25f);
    }

    /// <summary>
    /// Reads the stoop limit from the warp-in behaviour. behaviour is assigned in Start, so this is
    /// only valid after Start has run.
    /// </summary>
    public float GetStoopLimit()
    {
        return ((EnemyBehaviourWarpIn) behaviour).GetStoopLimit();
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

    public override void ShootBullet(int intensity)
    {
        ShootMissile(intensity);
    }
}
