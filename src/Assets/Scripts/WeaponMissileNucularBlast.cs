using UnityEngine;

public class WeaponMissileNucularBlast : WeaponBase
{
	public AudioClip explosionSound;

	private float speed = 4f;

	private float acceleration = 1f;

	private const float expansionTime = 3f;

	private float currExpansionTime;

	private const float orgHpDamage = 1500f;

	private Material fireBallMat;

	private Material blastRingMat;

	private void Start()
	{
		hpDamage = orgHpDamage;
		GameController.Current.audio.PlayOneShot(explosionSound);
		Transform transform = base.transform.Find("Fireball");
		fireBallMat = transform.GetComponent<MeshRenderer>().materials[0];
		blastRingMat = transform.transform.Find("BlastRing").GetComponent<MeshRenderer>().materials[0];
		myTransform = base.transform;
	}

	private void FixedUpdate()
	{
		if (!HUDManager.Paused)
		{
			float num = speed * acceleration;
			float num2 = myTransform.localScale.x + num;
			myTransform.localScale = new Vector3(num2, 0.7635227f * num2, num2);
			acceleration = Mathf.Pow(acceleration, 0.996f);
			if (currExpansionTime > 1.5f)
			{
				float num3 = 1.5f;
				float num4 = currExpansionTime - num3;
				float num5 = Mathfx.Coserp(1f, 0f, num4 / num3);
				Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f * num5);
				fireBallMat.SetColor("_TintColor", color);
				blastRingMat.SetColor("_TintColor", color);
			}
			if (currExpansionTime > expansionTime)
			{
				Object.Destroy(base.gameObject);
			}
			currExpansionTime += Time.deltaTime;
		}
	}

	private void OnDestroy()
	{
		Object.Destroy(fireBallMat);
		Object.Destroy(blastRingMat);
	}

	public override void BlowUp()
	{
	}
}
