/*
 * Expanding fire ring that moves forward, slowing by 30 units per second per second down to a
 * floor of 50. Its "Fire" mesh spins and its tint dims to black over 3 seconds. Its scale grows by
 * a rising step while damage falls from 600 toward a floor of 100. It destroys itself after 3 s,
 * or explodes when ApplyDamage is called.
 */
using UnityEngine;

public class WeaponFireRing : WeaponBase
{
	public AudioClip fireSound;

	private const float stopSpeed = 30f;

	private float speed = 75f;

	private float acceleration = 0.01f;

	private float age;

	private const float lifeTime = 3f;

	private bool playSound;

	private const float orgHpDamage = 600f;

	private float rev;

	private Transform fire;

	private Material fireMaterial;

	public bool PlaySound
	{
		set
		{
			playSound = value;
		}
	}

	private void Start()
	{
		hpDamage = orgHpDamage;
		fire = base.gameObject.transform.Find("Fire");
		fireMaterial = ((MeshRenderer)fire.GetComponent(typeof(MeshRenderer))).materials[0];
		if (playSound)
		{
			GameController.Current.audio.PlayOneShot(fireSound);
		}
		rev = 1f;
		if (Random.Range(0f, 1f) > 0.5f)
		{
			rev = -1f;
		}
		myTransform = base.transform;
	}

	private void Update()
	{
		if (!HUDManager.Paused)
		{
			Tick();
		}
	}

	private void FixedUpdate()
	{
		if (HUDManager.Paused)
		{
			return;
		}
		float step = Time.deltaTime * 80f * rev;
		fire.Rotate(step, step, step);
		age += Time.deltaTime;
		float distance = Time.deltaTime * speed;
		speed -= Time.deltaTime * stopSpeed;
		// Starting at 75, speed reaches the 50 floor after about 0.83 s.
		speed = Mathf.Max(50f, speed);
		myTransform.Translate(0f, 0f, distance);
		if (age <= lifeTime)
		{
			float fade = Mathf.Lerp(0.729412f, 0f, age / lifeTime);
			fireMaterial.SetColor("_TintColor", new Color(fade, fade, fade, 0.5019607f));
			step = Time.deltaTime * acceleration;
			float scale = myTransform.localScale.x + step;
			myTransform.localScale = new Vector3(scale, scale, scale);
			acceleration += Time.deltaTime * 0.45f;
			fade = 1f - age / lifeTime;
			hpDamage = orgHpDamage * fade;
			hpDamage = Mathf.Max(100f, hpDamage);
		}
		else
		{
			Object.Destroy(base.gameObject);
		}
	}

	private void OnDestroy()
	{
		// Frees the per-object material copy taken from the renderer's materials in Start, which
		// Unity does not release along with the object.
		Object.Destroy(fireMaterial);
	}

	public override void BlowUp()
	{
		Object.Instantiate(explosion, myTransform.position, myTransform.rotation);
		Object.Destroy(base.gameObject);
	}

	public override void ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed)
	{
		BlowUp();
	}
}
