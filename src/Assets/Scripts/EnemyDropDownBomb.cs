/*
 * A bomb with two roles chosen by isMother. A mother drops straight down, breaks into twenty
 * smaller copies on reaching the ground and is removed. A child flies straight ahead until it hits
 * something. Start picks the sound and damage from isMother. Update either lowers the bomb on y or
 * moves it forward, and BreakApart spawns the children and clears their isMother flag. The
 * exploding flag makes Update stop early and lets BlowUp run at most once.
 */
using UnityEngine;

public class EnemyDropDownBomb :EnemyWeaponBase {
	
	// audio
	public AudioClip startDropSound;
	public AudioClip shatterSound;
	public AudioClip blowUpSound;

	public GameObject breakApartExplosion;
	public GameObject smallBomb;
	public bool isMother;

	float downSpeed = 190;

	bool exploding;

	float speed = 240;

	// Use this for initialization
	protected void Start () {

		myTransform = transform;

		waitDestroy = 10;
		if(isMother){
			GameController.Current.audio.PlayOneShot(startDropSound);
		}
		
		if(isMother){
			hpDamage = 230;
		}else{
			hpDamage = 100;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// no updates when paused
		if(HUDManager.Paused){
			return;
		}


		if(exploding){
			return;
		}
		
		// not dying
		if(!Tick ()){
			return;
		}
		if(isMother){
			
			// Falls at downSpeed units per second on world y; x and z stay as they are.
			float dropPosY = myTransform.position.y - (Time.deltaTime * downSpeed);
			
			// keep on the ground
			if(dropPosY < 0){
				dropPosY = 0;
			}
			
			myTransform.position = new Vector3(myTransform.position.x, dropPosY, myTransform.position.z);
			
			if(dropPosY <= 0){
				
				// play shattering sound
				GameController.Current.audio.PlayOneShot(shatterSound);
				
				// Setting exploding right after the children spawn makes later Updates return
				// early, so the mother cannot break apart twice during the five seconds before it
				// is destroyed.
				BreakApart();
				exploding = true;
				GameObject shatterExplosion = (GameObject) Instantiate(breakApartExplosion, myTransform.position, myTransform.rotation);

				Destroy(shatterExplosion, 4);
				Destroy(gameObject, 5);
				gameObject.transform.position = new Vector3(1000, 1000, 1000); //move it out of sight
			}
		}else{
			float currSpeed = Time.deltaTime * speed;
			myTransform.Translate(0,0,currSpeed);
		}
	}
	
	void BreakApart(){
		
		// Random.Range with ints excludes the upper bound, so each step turns by 10 to 24 degrees.
		// The twentieth child therefore faces between 200 and 480 degrees, not an even ring.
		float rot = Random.Range(10, 25);
		for(int i=0; i<20; i++){
			GameObject bomb = (GameObject) Instantiate(smallBomb, myTransform.position, 
			                                           Quaternion.Euler(0 , rot , 0));
			((EnemyDropDownBomb) bomb.GetComponent(typeof(EnemyDropDownBomb))).isMother = false;
			// Children are 45% of the prefab's scale.
			bomb.transform.localScale *= 0.45f;
			rot+= Random.Range(10, 25);
		}
	}
	
	void OnTriggerEnter (Collider coll) {
		if(coll.gameObject.name.Contains("Rotor")){
			BlowUp();
		} else if (coll.gameObject.name.StartsWith("Weapon")){
			BlowUp();
		}
	}

	void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.name.Contains("Rotor")){
			BlowUp();
		} else if (collision.gameObject.name.StartsWith("Weapon")){
			BlowUp();
		}
	}

	/// <summary>
	/// Only children play blowUpSound, because the mother already played shatterSound. The
	/// exploding check stops a second explosion if several contacts arrive before destruction.
	/// </summary>
	public override void BlowUp(){
		if(!exploding){
			if(!isMother){
				GameController.Current.audio.PlayOneShot(blowUpSound);
			}
			exploding=true;
			Instantiate(explosion, myTransform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
