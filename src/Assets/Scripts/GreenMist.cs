/*
 * A boss mist cloud that speeds up over its first second and grows to five times its spawn scale
 * over two seconds. It spins its "blob" child in a random direction and is destroyed when out of
 * bounds. Positive damage blows it up. FixedUpdate moves it using the speed that Update sets.
 */
using UnityEngine;

public class GreenMist : BossWeaponBase
{
    private float speed = 0.55f;
    private float orgSpeed = 0.55F;
    private float currSpeedTime = 0f;
    private float currGrowTime = 0f;

    private float growTime = 2.0f;
    private float speedTime = 1.0f;

    private float rev;
    private Vector3 orgScale;
    private Vector3 finScale;
    private Transform blob;
	
    // Use this for initialization
    void Start()
    {
        hpDamage = 40;
        float currLevelPerc = ((float)(GameController.Current.CurrLevel - 1) / 10);
        hpDamage += 80 * currLevelPerc;
			
        blob = transform.Find("blob");
        // Growth is relative to the scale it was spawned with.
        orgScale = new Vector3(transform.localScale.x, transform.localScale.y, transform.localScale.z);
        finScale = new Vector3(transform.localScale.x * 5, transform.localScale.y * 5, transform.localScale.z * 5);

        rev = 1;
        if (Random.Range(0.0f, 1.0f) > 0.5f)
        {
            rev = -1;
        }
    }

    void FixedUpdate()
    {
        if (HUDManager.Paused)
        {
            return;
        }

        // Spin of 22.2 degrees per physics step on y and z.
        float rot = 22.2f * rev;
        blob.Rotate(0, rot, rot);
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
            // Example: at 0.5 s speed is 0.55 + 0.5 × 4.95, about 3.03 per physics step.
            speed = Mathf.Lerp(orgSpeed, orgSpeed * 10, currSpeedTime / speedTime);
            currSpeedTime += Time.deltaTime;
        }
        else
        {
            speed = orgSpeed * 10;
        }

        if (currGrowTime < growTime)
        {
            // The timer is checked before it is advanced, so the last applied blend is just under
            // 1 and the scale stops slightly short of finScale.
            transform.localScale = Vector3.Lerp(orgScale, finScale, currGrowTime / growTime);
            currGrowTime += Time.deltaTime;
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
