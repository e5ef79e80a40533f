/*
 * Plasma torpedo that splits twice: the fired torpedo (level 0) bursts into seven level-1
 * torpedoes when Fire2 is released, and each of those bursts into seven level-2 ones after 0.6 s.
 * Each piece moves along its local -z every physics step and is removed outside the bounds or
 * after 15 s.
 */
using UnityEngine;

public class WeaponPlasmaTorpedo : WeaponBase {

	public GameObject weaponSecondPlasmaTorpedo;
	public GameObject shatterExplosion;
	public GameObject hitEnemySmallExplosion;
	public float lifeTime = 0.0f;
	float speed = 1.90f;
	const float largeCollisionDamage = 850;
	const float smallCollisionDamage = 550;
	const float timeout = 0.6f;
	float currTimeout = 0;
	public AudioClip plasmaSound;
	int shatterLevel = 0;

	Transform plasma;

	// Use this for initialization
	void Start () {
		// Shatter sets shatterLevel right after Instantiate, before Start runs, so child torpedoes
		// take 550 damage and skip the launch sound.
		hpDamage = largeCollisionDamage;
		if(shatterLevel > 0) {
			hpDamage = smallCollisionDamage;
		}

		plasma = transform.Find("Plasma");
		myTransform = transform;

		if(shatterLevel == 0) {
			GameController.Current.audio.PlayOneShot(plasmaSound);			
		}
	}

	void FixedUpdate () {
		if(HUDManager.Paused)
			return;

		plasma.Rotate(new Vector3(0, 8, 0));
		myTransform.Translate(0, 0, -speed);
	}

	// Update is called once per frame
	void Update () {
		if(HUDManager.Paused)
			return;

		lifeTime += Time.deltaTime;
		Tick ();

		// Level 2 matches neither branch, so it never splits further.
		if(shatterLevel == 0 && !Input.GetButton("Fire2")) {
			Shatter();
		}
		else if(shatterLevel == 1) {
			if(currTimeout > timeout) {			
				Shatter();
			}
			currTimeout += Time.deltaTime;
		}
		
		if(GameController.CheckOutsideBoundsOther(myTransform.position) || lifeTime > 15) {
			Destroy(gameObject);
		}
	}

	public override void  ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed) {
		BlowUp();								
	}
	
	public override void BlowUp() {
		if(shatterLevel <= 0)	
			Instantiate(explosion, myTransform.position, myTransform.rotation);
		else
			Instantiate(hitEnemySmallExplosion, myTransform.position, myTransform.rotation);

		Destroy(gameObject);
	}

	public void Shatter() {
		GameController.Current.audio.PlayOneShot(plasmaSound);							
		Instantiate(shatterExplosion, myTransform.position, myTransform.rotation);
		float randomRotation = Random.Range(0.0f, 360.0f);
		// Seven copies start at a random heading 51.42 degrees apart, roughly 360/7; each copy
		// comes fresh from the prefab, so its speed becomes 1.90*2 = 3.8 and its scale 0.7 of the
		// prefab's, with no compounding across levels.
		for(int i = 0 ; i < 7 ; i++) {			
			Quaternion rotation = new Quaternion();
			rotation.eulerAngles = new Vector3(0, randomRotation, 0);

			GameObject go = (GameObject)Instantiate(weaponSecondPlasmaTorpedo, myTransform.position, rotation);
			WeaponPlasmaTorpedo weapon = (WeaponPlasmaTorpedo)go.GetComponent(typeof(WeaponPlasmaTorpedo));				
			weapon.shatterLevel = shatterLevel + 1;
			weapon.speed *= 2;
			weapon.transform.localScale *= 0.7f;
			randomRotation += 51.42f;
		}
		Destroy(gameObject);
	}
}
