/*
 * A boss laser that cannot be damaged or blown up. It limits hit explosions to one per half second
 * by zeroing its damage during a cooldown. HitAt starts the cooldown and spawns the explosion, and
 * Update counts the cooldown down and restores 40 damage once it runs out.
 */
using UnityEngine;

public class SweepingLaser : BossWeaponBase
{
    public GameObject hitAtExplosion;

    // only 1 explosion every x seconds
    private float coolDown = -1;

    // Use this for initialization
    void Start()
    {    
        hpDamage = 40;
    }

    protected override void  Update()
    {
        if (HUDManager.Paused)
        {
            return;
        }
        
        // coolDown starts at -1, so damage is full until the first hit.
        if (coolDown > 0)
        {
            hpDamage = 0;
            coolDown -= Time.deltaTime;
        }
        else
        {
            hpDamage = 40;
        }

        base.Update();
    }

    // create at position
    public override void HitAt(Vector3 pos)
    {
        if (coolDown > 0)
        {
            return;
        }
        coolDown = 0.5f;

        // Zeroed at once so further hits before the next Update deal nothing.
        hpDamage = 0;

        // spawn a nice explosion
        Instantiate(hitAtExplosion, pos, Quaternion.Euler(0, 0, 0));
    }

    public override void ApplyDamage(float damage, bool derailLeft)
    {
    }

    public override void BlowUp()
    {
        return;
    }
}
