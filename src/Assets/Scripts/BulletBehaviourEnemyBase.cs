using UnityEngine;

// Bullet control script, does not apply for specials
public class BulletBehaviourEnemyBase : EnemyWeaponBase
{
    public AudioClip fireSound;

    protected float currLevelPerc;
    protected float lifeTime = 0;
    protected float speed = 140;
    protected float MAX_Z = 190; // for computing whether over the end of the bg

    // Use this for initialization
    protected void Start()
    {
        myTransform = transform;

        // Casts keep the division fractional. The first level gives 0; level 6 of 10 gives 0.5,
        // adding 50 to hpDamage.
        currLevelPerc = (float)(GameController.Current.CurrLevel - 1) / (float)GameController.Current.NumLevels;

        hpDamage += 100 * currLevelPerc;

        GameController.Current.audio.PlayOneShot(fireSound);
    }

    protected override bool Tick()
    {
        // no updates when paused
        if (HUDManager.Paused)
        {
            return false;
        }

        // not dieing
        if (!base.Tick())
        {
            return false;
        }

        // destroy myself
        lifeTime += Time.deltaTime;
        // The six-second lifetime counts only unpaused, live frames, because earlier returns skip
        // this timer.
        if (lifeTime > 6)
        {
            Destroy(gameObject);
            return false;
        }

        return true;
    }
}
