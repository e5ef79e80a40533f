/*
 * A boss projectile starting at 50 units per second, moved each frame by speed times deltaTime.
 * Its acceleration grows by itself times deltaTime and is added to speed every frame. It is
 * destroyed when out of bounds, and positive damage blows it up.
 */
using UnityEngine;

public class ThreadBare : BossWeaponBase
{
    private float speed = 50f;
    private float acceleration;

    // Use this for initialization
    void Start()
    {
        hpDamage = 40;
        float currLevelPerc = ((float)(GameController.Current.CurrLevel - 1) / 10);
        hpDamage += 80 * currLevelPerc;
        acceleration = 1.1f;
    }

    protected override void  Update()
    {
        if (HUDManager.Paused)
        {
            return;
        }

        base.Update();

        // Distance uses the speed from before this frame's increase.
        float currSpeed = Time.deltaTime * speed;
        acceleration += acceleration * Time.deltaTime;
        speed += acceleration;
        transform.Translate(0, 0, currSpeed);

        // check if out of bounds	
        if (GameController.CheckOutsideBoundsOther(transform.position))
        {
            Destroy(gameObject);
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
