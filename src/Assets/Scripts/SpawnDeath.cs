/*
 * A boss projectile that spawns small and grows each physics step by an increment rising 10% per
 * step until its x scale reaches 2.1. After that it ramps forward speed from 0 to 40 over three
 * seconds with Mathfx.Coserp and stretches its "Ribbon" child during the first 1.15 s. It is
 * destroyed past z = 700. Positive damage, or trigger contact with an object named "Weapon…" but
 * not "WeaponBoss…", blows it up.
 */
using UnityEngine;

public class SpawnDeath : BossWeaponBase
{
    private float speed;
    private float acceleration;
    private float spawnVelocity = 0.01f;
    private float finalSize;

    private float speedupTime = 3.0f;
    private float currSpeedupTime = 0.0f;

    Transform ribbon;

    // Use this for initialization
    void Start()
    {
        hpDamage = 45;
        ribbon = transform.Find("Ribbon");
        speed = 0;
        finalSize = 2.1f;
    }

    void FixedUpdate()
    {
        if (HUDManager.Paused)
        {
            return;
        }

        acceleration += acceleration;
        speed += acceleration;

        transform.Translate(0, 0, speed);
        
        if (transform.localScale.x < finalSize)
        {
            float newScaleX = transform.localScale.x;
            float newScaleY = transform.localScale.y;
            float newScaleZ = transform.localScale.z;
            newScaleX += spawnVelocity;
            newScaleY += spawnVelocity;
            newScaleZ += spawnVelocity;
            transform.localScale = new Vector3(newScaleX, newScaleY, newScaleZ);
            // Increments run 0.01, 0.011, 0.0121 and so on; growth applies to all three axes
            // equally.
            spawnVelocity += spawnVelocity / 10;
        }
        else
        {
            currSpeedupTime += Time.deltaTime;
            // The ratio reaches 1 after speedupTime, that is 3 seconds, past the growth phase.
            speed = Mathfx.Coserp(0, 40, currSpeedupTime / speedupTime);
            if (currSpeedupTime < 1.15f)
            {
                // Ribbon lengthens on z by 1.5% of the current speed each physics step.
                ribbon.localScale = new Vector3(ribbon.localScale.x, ribbon.localScale.y, ribbon.localScale.z + speed * 0.015f);
            }
        }
        // check if out of bounds	
        if (transform.position.z > 700)
        {
            Destroy(gameObject);
        }
    }

    protected override void  Update()
    {
        if (HUDManager.Paused)
        {
            return;
        }

        base.Update();
    }

    void OnTriggerEnter(Collider coll)
    {
        // Excludes boss weapons so the boss's own projectiles do not destroy it.
        if (coll.gameObject.name.StartsWith("Weapon") && !coll.gameObject.name.StartsWith("WeaponBoss"))
        {
            BlowUp();
        }
    }

    public override void ApplyDamage(float damage, bool derailLeft)
    {
        if (damage > 0)
        {
            BlowUp();
        }
    }
}
