/*
 * A boss ball that starts at five times its base speed and slows to it over one second. A
 * shatterable ball, after 1.7 s, spawns numShards copies of smallerVersion spaced evenly round a
 * random start angle and destroys itself. A non-shatterable shard tumbles and flies on until out
 * of bounds or damaged. Setup runs in Awake, which runs inside Instantiate. Because of that, the
 * values the parent assigns to each new shard come afterwards and are not overwritten.
 */
using UnityEngine;

public class ShatterBall : BossWeaponBase
{
    public AudioClip shatterSound;

    public bool isShatterable;
    public int numShards;
    public GameObject explosionSmall;
    public GameObject explosionTiny;
    public GameObject smallerVersion;

    private Transform blade;
    private Transform ball;

    private float speed = 0.55f;
    private float orgSpeed = 0.55F;
    private float currShatterTime = 0f;
    private float currSpeedTime = 0f;

    private float shatterTime = 1.7f;
    private float speedTime = 1.0f;
    private bool first;

    /// <summary>
    /// Write-only; only a ball with first set plays the shatter sound.
    /// </summary>
    public bool First
    {
        set
        {
            first = value;
        }
    }

    // Use this for initialization
    void Awake()
    {
        hpDamage = 40;
        float currLevelPerc = ((float)(GameController.Current.CurrLevel - 1) / 10);
        hpDamage += 80 * currLevelPerc;
        ball = gameObject.transform.Find("spherebomb");
        blade = gameObject.transform.Find("spherebomb/spherebomb_saw");
    }

    void FixedUpdate()
    {
        if (HUDManager.Paused)
        {
            return;
        }
        transform.Translate(0, 0, speed);
    }

    protected override void  Update()
    {
        if (HUDManager.Paused)
        {
            return;
        }

        base.Update();

        if (currSpeedTime < speedTime)
        {
            // Example: speed goes from 2.75 to 0.55 per physics step over the first second.
            speed = Mathf.Lerp(orgSpeed * 5, orgSpeed, currSpeedTime / speedTime);
            currSpeedTime += Time.deltaTime;
        }
        else
        {
            speed = orgSpeed;
        }
		
        currShatterTime += Time.deltaTime;
        // Saw blade spins 300 degrees per second; only shards also tumble the ball.
        blade.Rotate(0, Time.deltaTime * 300, 0);
        if (!isShatterable)
        {
            float rotSpeed = Time.deltaTime * 70;
            ball.Rotate(rotSpeed, 0, rotSpeed);
        }
        if (currShatterTime >= shatterTime && isShatterable)
        {
            if (first)
            {
                GameController.Current.audio.PlayOneShot(shatterSound);
            }
			
            Quaternion q = new Quaternion();
			
            // spawn shards
            float numDegrees = (float)360 / numShards;
            float startDeg = Random.Range(0, 360);
            for (int i = 0; i < numShards; i++)
            {
                q.eulerAngles = new Vector3(transform.eulerAngles.x, startDeg, transform.eulerAngles.z);

                GameObject go = (GameObject)Instantiate(smallerVersion, transform.position, q);
				
                ShatterBall shard = (ShatterBall)go.GetComponent(typeof(ShatterBall));
                // A level 1 parent's 40 damage gives shards 16.
                shard.hpDamage = hpDamage / 2.5f;
                shard.isShatterable = false;
                // At shatter time the parent has settled at 0.55, so a shard gets 0.88. Its own
                // Update then starts it at 4.4 and slows it to 0.88.
                shard.orgSpeed = speed * 1.6f;
                shard.explosion = explosionSmall;
				
                startDeg += numDegrees;
            }
            Instantiate(explosionTiny, transform.position, transform.rotation);
            Destroy(gameObject);
        }
		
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
