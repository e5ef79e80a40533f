/*
 * A boss missile moving a distance per physics step that rises faster and faster. Its acceleration
 * grows by itself times deltaTime and is added to speed each step. It is destroyed when out of
 * bounds, and positive damage blows it up.
 */
using UnityEngine;

public class TerrorMissile : BossWeaponBase
{
    private float speed = 0.1f;
    private float acceleration;

    // Use this for initialization
    void Start()
    {
        hpDamage = 40;
        // Damage is 40 at level 1, plus 8 per level above it.
        float currLevelPerc = ((float)(GameController.Current.CurrLevel - 1) / 10);
        hpDamage += 80 * currLevelPerc;
        acceleration = 0.03f;
    }

    void FixedUpdate()
    {
        if (HUDManager.Paused)
        {
            return;
        }

        // Moves by the speed from before this step's increase, so the first step moves 0.1.
        float deltaDistance = speed;
        acceleration += acceleration * Time.deltaTime;
        speed += acceleration;
        transform.Translate(0, 0, deltaDistance);

        // check if out of bounds	
        if (GameController.CheckOutsideBoundsOther(transform.position))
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

    public override void ApplyDamage(float damage, bool derailLeft)
    {
        if (damage > 0)
        {
            BlowUp();
        }
    }
}
