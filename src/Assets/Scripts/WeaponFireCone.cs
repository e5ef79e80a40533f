/*
 * Flamethrower built from one mother cone and the child cones it emits. The mother, flagged
 * through SetIsMotherCone, sticks to the player ship and spawns a copy of weaponSecondFireCone
 * every 0.1 s. It starts a looping sound after about 0.13 s and removes itself after 2 s with an
 * end sound. Each child flies forward, spins its "fire" mesh, grows and dims its tint. Over the
 * same 2 s its damage falls from 180 toward a floor of 30.
 */
using UnityEngine;

public class WeaponFireCone : WeaponBase
{
	public GameObject weaponSecondFireCone;

	private const float lifeTime = 2f;

	public AudioClip fireStart;

	public AudioClip fireEnd;

	private const float orgHpDamage = 180f;

	private float speed = 250f;

	private float expansion = 1.1f;

	private bool isMotherCone;

	private bool startedLoop;

	private GameObject rotor;

	private float spawnTime;

	private float age;

	private float rev;

	private Transform fire;

	private Material fireMaterial;

	private void Start()
	{
		hpDamage = orgHpDamage;
		rotor = SpaceShipControl.Current.gameObject;
		fire = base.gameObject.transform.Find("fire");
		// The materials array hands this renderer its own material instance, so tint changes
		// affect only this cone.
		fireMaterial = ((MeshRenderer)fire.GetComponent(typeof(MeshRenderer))).materials[0];
		rev = 1f;
		if (Random.Range(0f, 1f) > 0.5f)
		{
			rev = -1f;
		}
		if (isMotherCone)
		{
			GameController.Current.audio.PlayOneShot(fireStart);
		}
		if (PlayerPrefs.GetInt("fxMute", 0) == 1)
		{
			base.audio.volume = 0f;
		}
		myTransform = base.transform;
	}

	public void SetIsMotherCone()
	{
		isMotherCone = true;
	}

	private void Update()
	{
		if (HUDManager.Paused)
		{
			// Pausing stops the loop and clears startedLoop, so the loop restarts on resume once
			// age is past 0.131.
			base.audio.Stop();
			startedLoop = false;
			return;
		}
		Tick();
		if (isMotherCone)
		{
			if (rotor == null)
			{
				Object.Destroy(base.gameObject);
				return;
			}
			if (spawnTime >= 0.1f)
			{
				spawnTime = 0f;
				GameObject cone = (GameObject)Object.Instantiate(weaponSecondFireCone, myTransform.position, myTransform.rotation);
				WeaponFireCone weaponFireCone = (WeaponFireCone)cone.GetComponent(typeof(WeaponFireCone));
				weaponFireCone.isMotherCone = false;
			}
			spawnTime += Time.deltaTime;
			age += Time.deltaTime;
			myTransform.position = rotor.transform.position;
			if (age > 0.131f && !startedLoop)
			{
				startedLoop = true;
				base.audio.Play();
			}
			if (!(age < lifeTime))
			{
				base.audio.Stop();
				if (isMotherCone)
				{
					GameController.Current.audio.PlayOneShot(fireEnd);
				}
				Object.Destroy(base.gameObject);
			}
		}
		else
		{
			age += Time.deltaTime;
			float step = Time.deltaTime * speed;
			myTransform.Translate(0f, 0f, step);
			step = Time.deltaTime * 320f * rev;
			fire.Rotate(step, step, step);
			float fade = Mathf.Lerp(0.729412f, 0f, age / lifeTime);
			fireMaterial.SetColor("_TintColor", new Color(fade, fade, fade, 0.5019607f));
			if (age <= lifeTime)
			{
				if (expansion < 0f)
				{
					expansion = 0f;
				}
				float scale = myTransform.localScale.x + expansion * Time.deltaTime;
				myTransform.localScale = new Vector3(scale, scale, scale);
				fade = 1f - age / lifeTime;
				// For example, at age 1 s fade is 0.5, giving 90 damage; from about 1.67 s, 180 ×
				// fade drops under 30 and the floor holds.
				hpDamage = Mathf.Max(30f, orgHpDamage * fade);
			}
			else
			{
				Object.Destroy(base.gameObject);
			}
		}
	}

	public override void ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed)
	{
		BlowUp();
	}

	public override void BlowUp()
	{
		Object.Instantiate(explosion, myTransform.position, myTransform.rotation);
		Object.Destroy(base.gameObject);
	}
}
