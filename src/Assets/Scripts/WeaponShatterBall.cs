/*
 * Shatter ball: the fired ball flies forward and bursts into sixteen shards when Fire2 is released
 * (unless demoMode is set) or after its three-second life; shards fly on until they hit something
 * or leave the bounds. Both keep running during pause when the ship is in demo mode.
 */
using UnityEngine;

public class WeaponShatterBall : WeaponBase {

	private const float lifeTime = 3;
	private const float largeCollisionDamage = 605;
	private const float smallCollisionDamage = 400;
	public AudioClip fireSound;
	public AudioClip shatterSound;
	public AudioClip hitBeforeShattering;
	public AudioClip hitAfterShattering;

	public GameObject shard;
	public GameObject shatterExplosion;
	public GameObject hitEnemySmallExplosion;
	float speed = 2.5f;
	float currLifeTime = 0;
	bool isShard = false;
	
	public bool demoMode = false;
	
	// Use this for initialization
	void Start () {
		if(isShard) {
			hpDamage = smallCollisionDamage;
		}
		else {
			GameController.Current.audio.PlayOneShot(fireSound);		
			hpDamage = largeCollisionDamage;
		}
		myTransform = transform;
	}

	void FixedUpdate() {
		if(HUDManager.Paused && !SpaceShipControl.Current.DemoMode)
			return;

		// An unshattered ball whose life is spent does not move any further.
		if(currLifeTime >= lifeTime && !isShard)
			return;

		float speedFactor = 1.0f;
		if(!isShard)
			speedFactor = 1.25f; 

		// The main ball moves 2.5*1.25 = 3.125 units per physics step; shards move 2.5*2 = 5 with
		// a factor of 1.
		float newSpeed = speed * speedFactor;

		transform.Translate(0, 0, newSpeed);
		// Inside FixedUpdate, Time.deltaTime yields the fixed step, so the three-second limit is
		// measured in physics time.
		currLifeTime += Time.deltaTime;
		
		if(currLifeTime > lifeTime && !isShard) {			
			Shatter();
		}
	}

	// Update is called once per frame
	void  Update () {
		if(HUDManager.Paused && !SpaceShipControl.Current.DemoMode)
			return;

		Tick();

		if(!demoMode && !Input.GetButton("Fire2") && !isShard) {
			Shatter();
			return;
		}
		
		if(GameController.CheckOutsideBoundsOther(myTransform.position)) {
			Destroy(gameObject);
		}
	}
	
	public override void  ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed) {
		if(!isShard) {
			GameController.Current.audio.PlayOneShot(hitBeforeShattering);		
			Instantiate(explosion, myTransform.position, myTransform.rotation);
		}
		else {
			GameController.Current.audio.PlayOneShot(hitAfterShattering);		
			Instantiate(hitEnemySmallExplosion, myTransform.position, myTransform.rotation);
		}
		Destroy(gameObject);								
	}

	
	public void Shatter() {
		// Unity compares destroyed objects as equal to null, so this returns early for a ball that
		// has already been destroyed.
		if(this == null || gameObject == null)
			return;
		
		GameController.Current.audio.PlayOneShot(shatterSound);		
		Instantiate(shatterExplosion, myTransform.position, myTransform.rotation);
		float randomRotation = 0.0f;
		// Sixteen shards at 0, 22.5, ... 337.5 degrees cover the full circle evenly; isShard is
		// set before their Start runs, giving them 400 damage and no fire sound.
		for(int i = 0 ; i < 16 ; i++) {			
			Quaternion rotation = new Quaternion();
			rotation.eulerAngles = new Vector3(0, randomRotation, 0);
			
			GameObject go = (GameObject)Instantiate(shard, myTransform.position, rotation);
			WeaponShatterBall weapon = (WeaponShatterBall)go.GetComponent(typeof(WeaponShatterBall));				
			weapon.isShard = true;
			weapon.speed *= 2;
			randomRotation += 22.5f;
		}
		Destroy(gameObject);
	}
}
