/*
 * Nuclear blast effect whose 1500 damage is never lowered here. Each physics step it grows by
 * speed × acceleration, with y at about 0.76 of x; since acceleration starts at 1, the power 0.996
 * leaves it 1, so scale rises 4 per step. After 1.5 s both materials fade their alpha from 0.5
 * toward 0 along Mathfx.Coserp, and past 3 s the object is destroyed.
 */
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
		Transform fireball = base.transform.Find("Fireball");
		fireBallMat = fireball.GetComponent<MeshRenderer>().materials[0];
		blastRingMat = fireball.transform.Find("BlastRing").GetComponent<MeshRenderer>().materials[0];
		myTransform = base.transform;
	}

	private void FixedUpdate()
	{
		if (!HUDManager.Paused)
		{
			float growth = speed * acceleration;
			float scale = myTransform.localScale.x + growth;
			myTransform.localScale = new Vector3(scale, 0.7635227f * scale, scale);
			acceleration = Mathf.Pow(acceleration, 0.996f);
			if (currExpansionTime > 1.5f)
			{
				float fadeTime = 1.5f;
				float fadeAge = currExpansionTime - fadeTime;
				float fade = Mathfx.Coserp(1f, 0f, fadeAge / fadeTime);
				Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f * fade);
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

	/// <summary>
	/// Does nothing, so calls to BlowUp leave the blast running its full 3 seconds.
	/// </summary>
	public override void BlowUp()
	{
	}
}
