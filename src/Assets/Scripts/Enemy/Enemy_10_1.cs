/*
 * An enemy ship driven by a PrickVanish behaviour that fires from two cannon chutes in turn, each
 * shot aimed at the player's ship.
 */
using UnityEngine;

public class Enemy_10_1 : EnemyBase
{
    public GameObject bullet;

    Transform cannonChute1;
    Transform cannonChute2;

    bool inc = false;

    void Start()
    {
        // Unity calls only this Start, so the base one must run first to set shields and hull.
        base.Start();

        shipClass = 10;
        mass = 50f;
        shipSpeed = 80f;

        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");

        // Ranges from -300 to -150; a roll of 0.5 gives -150.
        float stoopLimit = -(Random.Range(0.5f, 1f) * 300);

        behaviour = new EnemyBehaviourPrickVanish(this, stoopLimit);
    }

    protected override void Update()
    {
        if(HUDManager.Paused)
            return;

        base.Update();
        behaviour.ResolveBehaviour();
    }

    public override void ShootBullet(int intensity)
    {
        Transform chute = cannonChute1;
        if(inc)
            chute = cannonChute2;

        Quaternion look = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - chute.position);
        Instantiate(bullet, chute.position, look);

        inc = !inc;
    }
}
