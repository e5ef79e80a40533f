using UnityEngine;

public class BulletBehaviourMarioSlab : BulletBehaviourEnemyBase
{
    private float currRampUpTime = 0f;
    private float rampUpTime = 2f;
  
    // Use this for initialization
    protected void Start()
    {
        // Level 5 lowers the damage to 35; both values are set before base.Start() runs.
        hpDamage = 40;

        if (GameController.Current.CurrLevel == 5) {
            hpDamage = 35;
        }

        base.Start();
    }
    
    // Update is called once per frame
    private void Update()
    {
        // no updates when paused
        if (HUDManager.Paused)
        {
            return;
        }

        // not dieing
        if (!Tick())
        {
            return;
        }
        currRampUpTime += Time.deltaTime;
        float actSpeed = speed * 2;
        if (currRampUpTime < rampUpTime)
        {
            // speed is not set here. With speed 100 the slab starts at 5 units/s, is at 102.5
            // after 1 s and holds 200 from 2 s on.
            actSpeed = Mathf.Lerp(speed / 20, speed * 2, currRampUpTime / rampUpTime);
        }

        // move forward
        float currSpeed = Time.deltaTime * actSpeed;
        myTransform.Translate(0, 0, currSpeed);
    }
}
