/*
 * A homing mine that turns toward the player ship in yaw only and moves faster the closer it gets.
 * It beeps more often as the distance shrinks and explodes on contact or after maxAge seconds.
 * Start caches the ship from SpaceShipControl.Current and schedules the first beep. Update then
 * advances age and the beep timer, steers and moves the mine. BlowUp is guarded by blownUp, so the
 * explosion spawns once.
 */
using UnityEngine;

public class EnemyMineBehaviour :EnemyWeaponBase {

	// audio
	public AudioClip track;

	// mine stats
	float age;
	public float maxAge =30;
	float speed = 10.1f;
	private GameObject rotor;
	Vector3 movement;
	Vector3 myForward;
	private float maxForwardSpeed = 110.5f;
	float timeToBeep;
	float currTimeToBeep;
	bool blownUp;
	
	// Use this for initialization
	protected void Start () {
		myTransform = transform;
		
		hpDamage = 35;
		rotor = SpaceShipControl.Current.gameObject;
		PickNextBeepSound();
	}
	
	/// <summary>
	/// The beep interval is 2 s scaled by distance over 600, with distance capped at 600 and the
	/// interval floored at 0.4 s. For example, 300 units gives 1.0 s and 60 units gives 0.2, raised
	/// to 0.4 s.
	/// </summary>
	void PickNextBeepSound(){
		float dist = Vector3.Distance(rotor.transform.position, myTransform.position);
		dist = Mathf.Min(600f, dist);
		float distPerc = dist / 600f;
		timeToBeep = Mathf.Max(0.4f, 2.0f * distPerc);
		currTimeToBeep = 0;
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
		currTimeToBeep += Time.deltaTime;

		if(currTimeToBeep > timeToBeep && rotor != null){
			PickNextBeepSound();
			GameController.Current.audio.PlayOneShot(track);
		}
		
		if (rotor != null) {
			
			// adjust heading
			/*heading to player*/
			Quaternion q = Quaternion.LookRotation(rotor.transform.position - myTransform.position);
			// Turns only part of the way each frame, so the mine swings round gradually.
			q = Quaternion.Slerp(myTransform.rotation, q, Time.deltaTime * 2);
			
			// cancel pitch changes
			q.eulerAngles = new Vector3(myTransform.rotation.eulerAngles.x,
			                            q.eulerAngles.y,
			                            myTransform.rotation.eulerAngles.z);
			myTransform.rotation = q;
			
			// The factor is 1 at zero distance and 0 at 300 units, clamped to 0.1..1. Speed is
			// lerped from 0.1 to 110.5. For example, 150 units gives 0.5 and about 55.3 units per
			// second; 300 or more gives about 11.1.
			float distFactor = 1.0f - (Vector3.Distance(myTransform.position, rotor.transform.position) / 300.0f);
			if(distFactor < 0.1f){
				distFactor = 0.1f;
			}
			if(distFactor > 1.0f){
				distFactor = 1.0f;
			}

			speed = Mathf.Lerp(0.1f,maxForwardSpeed, distFactor);


			// move forward
			float currSpeed = Time.deltaTime * speed;
			myTransform.Translate(0,0,currSpeed);
			
			// The age limit is only checked while the ship exists.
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

	public override void BlowUp(){
		if(blownUp){
			return;
		}
		blownUp = true;
		Instantiate(explosion, myTransform.position, Quaternion.identity);
		Destroy(gameObject);
	}
}
