/*
 * Player missile that speeds up along its local negative z from speed 55 and is destroyed outside
 * bounds. Positive damage plays an explosion sound and blows it up, while zero or negative damage
 * derails it. BlowUp spawns the explosion 4 units toward negative z, then parks the missile far
 * away with dead set, so Update holds it there until the delayed Destroy 5 seconds later.
 */
using UnityEngine;

public class WeaponMissilePlain : WeaponBase
{
	private const float orgSpeed = 55f;

	public AudioClip fireSound;

	public AudioClip explosionSound;

	private float speed;

	private float acceleration = 3.5f;

	private bool dead;

	private void Start()
	{
		speed = orgSpeed;
		hpDamage = 120f;
		GameController.Current.audio.PlayOneShot(fireSound);
		myTransform = base.transform;
	}

	private void Update()
	{
		if (HUDManager.Paused)
		{
			return;
		}
		if (dead)
		{
			myTransform.position = new Vector3(1000f, 1000f, 1000f);
			return;
		}
		Tick();
		float step = Time.deltaTime * speed;
		acceleration += acceleration * Time.deltaTime;
		speed += acceleration;
		myTransform.Translate(0f, 0f, 0f - step);
		if (GameController.CheckOutsideBoundsOther(myTransform.position))
		{
			Object.Destroy(base.gameObject);
		}
	}

	public override void ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed)
	{
		if (damage > 0f)
		{
			GameController.Current.audio.PlayOneShot(explosionSound);
			BlowUp();
		}
		else
		{
			Derail(derailLeft);
		}
	}

	public override void BlowUp()
	{
		Vector3 position = new Vector3(myTransform.position.x, myTransform.position.y, myTransform.position.z - 4f);
		Object.Instantiate(explosion, position, myTransform.rotation);
		Object.Destroy(base.gameObject, 5f);
		dead = true;
		myTransform.position = new Vector3(1000f, 1000f, 1000f);
	}

	public void Derail(bool derailLeft)
	{
		Quaternion rotation = default(Quaternion);
		// Derailing resets speed to 55 and sets the yaw to 45 to 89 degrees to one side, since
		// integer Range excludes 90.
		speed = orgSpeed;
		float y = base.transform.rotation.eulerAngles.y;
		if (derailLeft)
		{
			y = -Random.Range(45, 90);
		}
		else
		{
			y = Random.Range(45, 90);
		}
		rotation.eulerAngles = new Vector3(base.transform.rotation.eulerAngles.x, y, base.transform.rotation.eulerAngles.z);
		base.transform.rotation = rotation;
	}
}
