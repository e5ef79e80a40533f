/*
 * A missile that accelerates toward a speed cap, optionally turns toward the player ship in yaw
 * only, and explodes. It explodes when it touches an object whose name starts with "Rotor", after
 * maxAge seconds, or once weapon hits use up damageResist. Start sets damage (35, or 45 for a
 * torpedo) and caches the exhaust emitter and the ship. Once exploding is set, Update returns
 * early and BlowUp does nothing more.
 */
using UnityEngine;

public class EnemyMissileBehaviour :EnemyWeaponBase {

	// audio 
	public AudioClip shootSound;
	public AudioClip explodeSound;

	bool exploding;
	public bool isTorpedo;
	// missile stats
	float age;
	public float maxAge =10;
	float speed = 70.1f;
	private GameObject rotor;
	Vector3 movement;
	Vector3 myForward;
	private float maxForwardSpeed = 190.5f;
	ParticleEmitter exhaustEmitter;
	public float energyDrain =2;
	public int robotDamage = 2;
	public bool tracking = true;
	/// <summary>
	/// A pool of damage the missile absorbs from weapon hits; HandleHit takes it down and blows the
	/// missile up once it goes below zero.
	/// </summary>
	float damageResist = 95; // by the time you blow up this much damage

	// Use this for initialization
	protected void Start () {
		myTransform = transform;
		waitDestroy = 4;

		hpDamage = 35;
		if(isTorpedo){
			hpDamage = 45;
		}
		exhaustEmitter = (ParticleEmitter) gameObject.GetComponent(typeof(ParticleEmitter));
		rotor = SpaceShipControl.Current.gameObject;

		if(shootSound != null){
			GameController.Current.audio.PlayOneShot(shootSound);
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
		
		age+= Time.deltaTime;
		
		if (rotor != null) {
			
			// adjust heading only in tracking missile

			if(tracking){
				/*heading to player*/
				Quaternion q = Quaternion.LookRotation(rotor.transform.position - myTransform.position);
				// Partial turn each frame; the next lines keep the old x and z angles so only
				// heading changes.
				q = Quaternion.Slerp(myTransform.rotation, q, Time.deltaTime * 2);
				
				// cancel pitch changes
				q.eulerAngles = new Vector3(myTransform.rotation.eulerAngles.x,
				                            q.eulerAngles.y,
				                            myTransform.rotation.eulerAngles.z);
				myTransform.rotation = q;
			}
			
			// Speed grows by half of itself per second, roughly exponentially. From 70.1 it
			// reaches the 190.5 cap after about 2 seconds, and the last step may overshoot it
			// slightly.
			if(speed < maxForwardSpeed){
				speed += (speed * Time.deltaTime/2);
			}

			// move forward
			float currSpeed = Time.deltaTime * speed;
			myTransform.Translate(0,0,currSpeed);
			
			if(age > maxAge){
				BlowUp();
			}
		}
	}
	
	public float GetAge(){
		return age;
	}

	void OnTriggerEnter (Collider coll) {
		if(coll.gameObject.name.StartsWith("Rotor")){
			BlowUp();
		} else if (coll.gameObject.name.StartsWith("Weapon")){
			HandleHit (coll.gameObject);
		}
	}
	
	void OnCollisionEnter (Collision coll) {
		if(coll.gameObject.name.StartsWith("Rotor")){
			BlowUp();
		} else if (coll.gameObject.name.StartsWith("Weapon")){
			HandleHit (coll.gameObject);
		}
	}
	/// <summary>
	/// Example: 95 resist, a 40 damage hit leaves 55 and shows a small explosion. A third such hit
	/// leaves -25 and blows the missile up. Landing exactly on 0 does not.
	/// </summary>
	void HandleHit(GameObject weaponObject){

		WeaponBase weapon = weaponObject.GetComponent<WeaponBase>();
		damageResist -= weapon.hpDamage;

		if(damageResist < 0){
			BlowUp();
		} else {
			Instantiate(explosion, transform.position, Quaternion.identity);
		}
	}

	/// <summary>
	/// Stops exhaust emission before destruction; the exploding flag keeps sound and explosion to
	/// one.
	/// </summary>
	public override void BlowUp(){
		if(!exploding){
			if(explodeSound != null){
				GameController.Current.audio.PlayOneShot(explodeSound);
			}
			exploding=true;
			exhaustEmitter.emit = false;
			Instantiate(explosion, transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
	}
}
