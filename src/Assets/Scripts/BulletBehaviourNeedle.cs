using UnityEngine;

public class BulletBehaviourNeedle : BulletBehaviourEnemyBase
{
    // Use this for initialization
    protected void Start()
    {
        // Fixed speed 200; damage is 35, or 30 on level 5 only, both set before base.Start().
        speed = 200;
        hpDamage = 35;
        
        if (GameController.Current.CurrLevel == 5) {
            hpDamage = 30;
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

        // move forward
        float currSpeed = Time.deltaTime * speed;
        // At 200 units/s and 60 frames per second this is about 3.3 units a frame.
        myTransform.Translate(0, 0, currSpeed);
    }
}
