/*
 * Enemy torpedo that moves a fixed distance forward each physics step while spinning its child
 * "Photon" mesh. It explodes when it touches an object whose name starts with "Rotor", or when its
 * age passes maxAge. Update runs the shared Tick from EnemyWeaponBase for bounds and height
 * handling, and FixedUpdate does the moving and aging. Movement and the age check need the player
 * ship to exist, though age keeps counting without it.
 */
using UnityEngine;

public class EnemyPhotonTorpedoBehaviour : EnemyWeaponBase
{
	public AudioClip fireSound;

	public float maxAge = 10f;

	private float age;

	private GameObject rotor;

	private float speed = 4.5f;

	public float energyDrain = 2f;

	public int robotDamage = 2;

	private Vector3 movement;

	private Vector3 myForward;

	private Transform photon;

	protected void Start()
	{
		myTransform = transform;
		GameController.Current.audio.PlayOneShot(fireSound);
		rotor = SpaceShipControl.Current.gameObject;
		hpDamage = 30f;
		photon = myTransform.Find("Photon");
	}

	private void FixedUpdate()
	{
		// The spin runs before the pause check, so the mesh keeps turning while paused.
		photon.Rotate(10f, 0f, 0f);
		if (HUDManager.Paused)
		{
			return;
		}
		age += Time.deltaTime;
		if (rotor != null)
		{
			myTransform.Translate(0f, 0f, speed);
			if (age > maxAge)
			{
				BlowUp();
			}
		}
	}

	private void Update()
	{
		if (!HUDManager.Paused)
		{
			Tick();
		}
	}

	public float GetAge()
	{
		return age;
	}

	private void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.name.StartsWith("Rotor"))
		{
			BlowUp();
		}
	}

	private void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name.StartsWith("Rotor"))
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
