/*
 * A missile that slerps its full rotation toward the player ship, pitch included, while
 * accelerating toward a speed cap. It explodes on touching an object whose name contains "Rotor",
 * after maxAge seconds, or once weapon hits exhaust damageResist. Start caches the ship and sets
 * 40 damage. Update steers, accelerates and moves it, and HandleHit counts down damageResist.
 */
using UnityEngine;

// always does forward moving
public class EnemyMissileBehaviourStiff :EnemyWeaponBase {

	// audio 
	public AudioClip shootSound;
	public AudioClip explodeSound;
	
	// missile stats
	float age;
	public float maxAge =40;
	float speed = 90.1f;
	private GameObject rotor;
	Vector3 movement;
	Vector3 myForward;
	private float maxForwardSpeed = 150.5f;
	/// <summary>
	/// Compared against the current yaw (eulerAngles.y) to pick the turn rate.
	/// </summary>
	public float desiredPitch =180;
	float damageResist = 95; // by the time you blow up this much damage

	// Use this for initialization
	protected void Start () {
		myTransform = transform;
		
		rotor = SpaceShipControl.Current.gameObject;
		hpDamage = 40;
		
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
		
		// not dying
		if(!Tick ()){
			return;
		}
		
		age+= Time.deltaTime;
		
		if (rotor != null) {

			Quaternion q = Quaternion.LookRotation(rotor.transform.position - myTransform.position);

			float turnSpeed = 1;
			// The turn rate drops to 0.75 when desiredPitch and the current yaw differ by more
			// than 180 degrees.
			if(Mathf.Abs(desiredPitch - myTransform.rotation.eulerAngles.y) > 180){
				turnSpeed = 0.75f;
			}
			q = Quaternion.Slerp(myTransform.rotation, q, Time.deltaTime * turnSpeed);
			
			// Unlike a yaw-only turn, x and z angles are also taken from the slerp, so the missile
			// can climb and dive.
			myTransform.rotation = q;
		
			// Speed grows by half of itself per second, going from 90.1 to the 150.5 cap in about
			// 1 second.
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
		if(coll.gameObject.name.Contains("Rotor")){
			BlowUp();
		} else if (coll.gameObject.name.StartsWith("Weapon")){
			HandleHit (coll.gameObject);
		}
	}
	
	void OnCollisionEnter (Collision coll) {
		if(coll.gameObject.name.Contains("Rotor")){
			BlowUp();
		} else if (coll.gameObject.name.StartsWith("Weapon")){
			HandleHit (coll.gameObject);
		}
	}
	/// <summary>
	/// Each hit subtracts its damage from 95. Hits that leave it at 0 or more only show an
	/// explosion; going below 0 destroys the missile.
	/// </summary>
	void HandleHit(GameObject weaponObject){
		
		WeaponBase weapon = weaponObject.GetComponent<WeaponBase>();
		damageResist -= weapon.hpDamage;

		if(damageResist < 0){
			BlowUp();
		} else {
			Instantiate(explosion, myTransform.position, Quaternion.identity);
		}
	}

	
	/// <summary>
	/// There is no guard flag, so every call plays the sound and spawns an explosion again.
	/// </summary>
	public override void BlowUp(){
		if(explodeSound != null){
			GameController.Current.audio.PlayOneShot(explodeSound);
		}
		Instantiate(explosion, myTransform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
