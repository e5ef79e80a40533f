/*
 * Enemy plasma shot whose damage is set once at spawn from the current level. It moves forward at
 * speed units per second only when Tick from EnemyWeaponBase reports it still live. It explodes on
 * contact with any object whose name contains "Rotor". Its child "Plasma" mesh spins every physics
 * step, even while paused.
 */
using UnityEngine;

public class EnemyPlasmaBallBehaviour : EnemyWeaponBase
{
	public AudioClip fireSound;

	private float speed = 180.1f;

	private float rotSpeed = 6f;

	private Transform plasma;

	private void Start()
	{
		myTransform = transform;
		GameController.Current.audio.PlayOneShot(fireSound);
		if (GameController.Current.CurrLevel < 3)
		{
			hpDamage = 45f;
		}
		else if (GameController.Current.CurrLevel == 3)
		{
			hpDamage = 60f;
		}
		else
		{
			hpDamage = 70f;
		}
		plasma = myTransform.Find("Plasma");
	}

	private void FixedUpdate()
	{
		plasma.Rotate(new Vector3(0f, rotSpeed, 0f));
	}

	private void Update()
	{
		if (HUDManager.Paused)
		{
			return;
		}
		if (!Tick())
		{
			return;
		}
		myTransform.Translate(0f, 0f, Time.deltaTime * speed);
	}

	private void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.name.Contains("Rotor"))
		{
			BlowUp();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name.Contains("Rotor"))
		{
			BlowUp();
		}
	}

	public override void BlowUp()
	{
		Object.Instantiate(explosion, myTransform.position, Quaternion.identity);
		Object.Destroy(base.gameObject);
	}
}
