/*
 * Runs a single-turret enemy that tracks the player. Its missiles and bullets both leave from the
 * turret's chute. Each attack fires on alternate calls only.
 */
using UnityEngine;

public class Enemy_13_2 : EnemyBase {
	
	// Assigned objects
	public GameObject bullet;
	public GameObject missile;
	
	// Assigned components
	private Transform turret;
	private Transform chute;
	
	private float speed = 57.0f;
	private bool bu = true;
	private bool mi = true;

	void Start () {
		base.Start();
		
		shipClass = 13;
		mass = 65.0f;
		
		turret = transform.Find("Turret");
		chute = turret.Find("Chute");
		
		shipSpeed = speed;
		// The stoop behaviour receives this enemy with 0.9 and 2 as its parameters.
		behaviour = new EnemyBehaviourStoop(this, 0.9f, 2);
	}
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();
		
		behaviour.ResolveBehaviour();
		
		Quaternion look = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
		turret.rotation = Quaternion.Slerp(turret.rotation, look, Time.deltaTime*4);
    }
	
	public override void ShootMissile (int intensity) {
		if(mi) {
			Object.Instantiate(missile, chute.position, turret.rotation);
		}
		mi = !mi;
	}
	public override void ShootBullet (int intensity) {
		// bu and mi both start true and toggle on their own, so missiles and bullets each fire on
		// calls 1, 3, 5 and so on, independently of each other.
		if(bu) {
			Object.Instantiate(bullet, chute.position, turret.rotation);
		}
		bu = !bu;
	}
}
