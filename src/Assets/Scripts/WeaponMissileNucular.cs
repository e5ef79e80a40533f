/*
 * Player nuclear missile that speeds up forward, with its acceleration growing by its own size
 * times the frame time, and is destroyed outside bounds. Any ApplyDamage call spawns a
 * weaponNucularBlast at its position and removes the missile, while BlowUp alone spawns nothing.
 */
using UnityEngine;

public class WeaponMissileNucular : WeaponBase
{
	public AudioClip fireSound;

	public GameObject weaponNucularBlast;

	private float speed = 40f;

	private float acceleration = 4f;

	private void Start()
	{
		hpDamage = 300f;
		GameController.Current.audio.PlayOneShot(fireSound);
		myTransform = base.transform;
	}

	private void Update()
	{
		if (!HUDManager.Paused)
		{
			Tick();
			float step = Time.deltaTime * speed;
			acceleration += acceleration * Time.deltaTime;
			speed += acceleration;
			myTransform.Translate(0f, 0f, step);
			if (GameController.CheckOutsideBoundsOther(myTransform.position))
			{
				Object.Destroy(base.gameObject);
			}
		}
	}

	public override void ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed)
	{
		Object.Instantiate(weaponNucularBlast, myTransform.position, myTransform.rotation);
		BlowUp();
	}

	public override void BlowUp()
	{
		Object.Destroy(base.gameObject);
	}
}
