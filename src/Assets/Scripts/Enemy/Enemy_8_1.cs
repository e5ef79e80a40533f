/*
 * Class 8 enemy in a colonnade behaviour that fires a torpedo along its facing for both bullet and
 * missile requests.
 */
using UnityEngine;

public class Enemy_8_1 : EnemyBase
{
    public GameObject torpedo;

    Transform cannonPos1;

    void Start()
    {
        base.Start();

        shipClass = 8;
        mass = 50f;
        shipSpeed = 100f;

        cannonPos1 = transform.Find("CannonChute1");

        behaviour = new EnemyBehaviourColonnade(this, false);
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
        ShootMissile(intensity);
    }

    public override void ShootMissile(int intensity)
    {
        Instantiate(torpedo, cannonPos1.position, transform.rotation);
    }

    /// <summary>
    /// Passes this object to the behaviour's OnUnitKilled whenever the object is destroyed,
    /// whatever the cause.
    /// </summary>
    void OnDestroy()
    {
        ((EnemyBehaviourColonnade)behaviour).OnUnitKilled(gameObject);
    }
}
