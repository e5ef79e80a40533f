/*
 * Player bullet that moves along its local negative z each physics step, faster by 0.4 per main
 * weapon level above 1. It keeps running in demo mode even while paused. Update destroys it once
 * it is outside bounds or older than 7 seconds. ApplyDamage explodes it on positive damage and
 * otherwise turns it to a random angle through Derail.
 */
using UnityEngine;

public class WeaponBullet : WeaponBase
{
	public static float HPDamage = 32f;

	private float speed = 5.9f;

	private float lifeTime;

	public float damageResistance = 5f;

	public float derailStep = 1f;

	private void Start()
	{
		hpDamage = HPDamage;
		myTransform = base.transform;
	}

	public void MultiplySpeed(float factor)
	{
		speed *= factor;
	}

	private void FixedUpdate()
	{
		if (!HUDManager.Paused || SpaceShipControl.Current.DemoMode)
		{
			float step = speed + 0.4f * (float)(SpaceShipControl.Current.currMainWeaponLevel - 1);
			myTransform.Translate(0f, 0f, 0f - step);
		}
	}

	private void Update()
	{
		if (HUDManager.Paused && !SpaceShipControl.Current.DemoMode)
		{
			return;
		}
		Tick();
		lifeTime += Time.deltaTime;
		if (GameController.CheckOutsideBoundsOther(myTransform.position) || lifeTime > 7f)
		{
			Object.Destroy(base.gameObject);
		}
	}

	public override void ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed)
	{
		if (damage > 0f)
		{
			BlowUp();
		}
		else
		{
			Derail(derailLeft);
		}
	}

	public void Derail(bool derailLeft)
	{
		Quaternion rotation = default(Quaternion);
		float y = 180f;
		if (derailLeft)
		{
			// Integer Range excludes its maximum, so left gives 120 to 169 degrees and right gives
			// 190 to 239, on either side of 180.
			y = Random.Range(120, 170);
		}
		else
		{
			y = Random.Range(190, 240);
		}
		rotation.eulerAngles = new Vector3(0f, y, 0f);
		myTransform.rotation = rotation;
	}

	private void BlowUp()
	{
		Object.Instantiate(explosion, myTransform.position, myTransform.rotation);
		Object.Destroy(base.gameObject);
	}
}
