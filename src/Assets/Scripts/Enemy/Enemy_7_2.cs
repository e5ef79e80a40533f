/*
 * Class 7 enemy using an aim-and-shoot behaviour toward the player ship. Its random stoop limit is
 * chosen to sit apart from those of other Enemy_7_2 ships, and it fires missiles only.
 */
using UnityEngine;

public class Enemy_7_2 : EnemyBase 
{
    public GameObject bullet;
    public GameObject missile;

    Transform cannonChute1;
    Transform cannonChute2;
    Transform cannonChute3;

    void Start()
    {
        base.Start();

        shipClass = 7;
        cannonChute1 = transform.Find("CannonChute1");
        cannonChute2 = transform.Find("CannonChute2");
        cannonChute3 = transform.Find("CannonChute3");

        mass = 60f;
        shipSpeed = 120f;

        float stoopLimit = 0;

        // try to generate a non colliding limit
        // max of 100 tries
        GameObject[] ships = GameObject.FindGameObjectsWithTag("Enemy_7_2");
        bool colliding = true;
        int iter = 0;
       
        // Draws limits in [-300, -150] until one is at least 80 from every started ship's limit,
        // giving up after 100 tries and keeping the last draw. For example, with another ship at
        // -200, a draw of -250 is 50 away and is redrawn, while -290 is 90 away and is kept.
        while (colliding && iter < 100)
        {
            iter++;

            stoopLimit = -(Random.Range(0.5f, 1f) * 300);
            colliding = false;

            foreach (GameObject ship in ships)
            {
                // Skips this ship itself, which also carries the tag.
                if(ship.GetHashCode() == gameObject.GetHashCode())
                    continue;

                Enemy_7_2 scr = (Enemy_7_2)ship.GetComponent(typeof(Enemy_7_2));
                if (scr.behaviour == null)
                    continue; // not started yet, it keeps clear of this one itself
                float dist = Mathf.Abs(scr.GetStoopLimit() - stoopLimit);

                if (dist < 80)
                {
                    colliding = true;
                    break;
                }
            }
        }

        behaviour = new EnemyBehaviourAimAndShoot(this, stoopLimit, SpaceShipControl.Current.gameObject, 4.5f, 0.1f);
    }

    public float GetStoopLimit()
    {
        return ((EnemyBehaviourAimAndShoot) behaviour).GetStoopLimit();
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

    }

    public override void ShootMissile(int intensity)
    {
        // Intensity 1 fires one missile from chute 3; any other value fires a pair from chutes 1
        // and 2.
        if(intensity == 1)
        {
            Instantiate(missile, cannonChute3.position, transform.rotation);
        }
        else
        {
            Instantiate(missile, cannonChute1.position, transform.rotation);
            Instantiate(missile, cannonChute2.position, transform.rotation);
        }
    }
}
