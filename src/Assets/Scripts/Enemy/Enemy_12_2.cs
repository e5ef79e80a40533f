/*
 * Runs a two-turret enemy that only fires bullets. The turrets track the player in step each
 * unpaused frame, and shots alternate between them.
 */
using UnityEngine;

public class Enemy_12_2 : EnemyBase {
	
	// Assigned objects
	public GameObject bullet;
	
	// Assigned components
	private Transform deflector;
	private Transform turret1;
	private Transform turret2;
	
	private bool tick;
	
	private float speed = 75.0f;
	
	void Start () {
		base.Start();
		
		shipClass = 12;
		mass = 60.0f;
		
		turret1 = transform.Find("Turret1");
		turret2 = transform.Find("Turret2");
		
		shipSpeed = speed;
		// The behaviour takes this enemy and a value of 1.5; there is no missile attack, so
		// ShootMissile does nothing.
		behaviour = new EnemyBehaviourXFollower(this, 1.5f);
	}
	
	public float GetStoopLimit() {
		return ((EnemyBehaviourAimAndShoot)behaviour).GetStoopLimit();
	}
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();
		
		behaviour.ResolveBehaviour();
		
		Quaternion look = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
		// The eased rotation is computed from turret1 alone and copied to turret2, so the pair
		// never drift apart.
		Quaternion currLook = Quaternion.Slerp(turret1.rotation, look, Time.deltaTime*2);
		
		turret1.rotation = currLook;
		turret2.rotation = currLook;
    }
	
	public override void ShootMissile (int intensity) {
	}
	public override void ShootBullet (int intensity) {
		// tick starts false, so turret2 fires first. Each bullet spawns half a unit above its
		// turret's position.
		if(tick) {
			var pos1 = new Vector3(turret1.position.x, turret1.position.y + 0.5f, turret1.position.z);
			Object.Instantiate(bullet, pos1, turret1.rotation);
		} else {
			var pos2 = new Vector3(turret2.position.x, turret2.position.y + 0.5f, turret2.position.z);
			Object.Instantiate(bullet, pos2, turret2.rotation);
		}
		tick = !tick;
	}
}
