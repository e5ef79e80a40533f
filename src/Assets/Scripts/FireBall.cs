/*
 * A boss fireball that moves a fixed distance each physics step and spins its "fire" child in a
 * random direction. Over a five-second life it grows from scale 1 to 60 and fades, then is
 * destroyed, or sooner when out of bounds. Any ApplyDamage call derails it to a new speed and
 * afterCollisionAngle, and positive damage also blows it up. Once afterCollisionAngle is above
 * zero, Update stops overwriting the derailed speed.
 */
using UnityEngine;

public class FireBall : BossWeaponBase
{
    private float speed = 1.2f;
    private float currLifeTime = 0;	
    private float lifeTime = 5f;
    private float rev;
    private Transform fire;
    private Material fireMaterial;

    // Use this for initialization
    void Start()
    {
        hpDamage = 40;
        // Damage rises 8 per level above the first: level 1 gives 40, level 5 gives 72.
        float currLevelPerc = ((float)(GameController.Current.CurrLevel - 1) / 10);
        hpDamage += 80 * currLevelPerc;

        fire = transform.Find("fire");
        fireMaterial = ((MeshRenderer)fire.GetComponent(typeof(MeshRenderer))).materials[0];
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
        // Moves per physics step, not scaled by time.
        transform.Translate(0, 0, speed);
        float rot = 6.2f * rev;
        fire.Rotate(rot, rot, rot);
    }

    protected override void  Update()
    {
        if (HUDManager.Paused)
        {
            return;
        }
        base.Update();

        // Example: at 2.5 s of a 5 s life the scale is 30.5.
        float currScale = Mathf.Lerp(1.0f, 60.0f, currLifeTime / lifeTime);
        transform.localScale = new Vector3(currScale, currScale, currScale);

        //speed slows down, unless derailed
        if (afterCollisionAngle <= 0f)
        {
            speed = Mathf.Lerp(1.8f, 1.2f, currLifeTime / lifeTime);
        }

        currLifeTime += Time.deltaTime;
        //fade out
        float color = Mathf.Lerp((float)186 / 255, 0, currLifeTime / lifeTime);
        // Tint goes from 186/255 grey to black with alpha fixed at 128/255.
        fireMaterial.SetColor("_TintColor", new Color(color, color, color, (float)128 / 255));

        // check if out of bounds	
        if (GameController.CheckOutsideBoundsOther(transform.position) || currLifeTime > lifeTime)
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
        Derail(derailLeft);
    }

    /// <summary>
    /// Derailed speed is 10 to 39 units per physics step. The angle is 140 to 169 when derailing
    /// left and 190 to 219 otherwise.
    /// </summary>
    public void Derail(bool derailLeft)
    {
        //change rotation to random
        speed = Random.Range(10, 40);
        if (derailLeft)
        {
            afterCollisionAngle = Random.Range(140, 170);
        }
        else
        {
            afterCollisionAngle = Random.Range(190, 220);
        }
    }
}
