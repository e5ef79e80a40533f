/*
 * Sets up a class-9 enemy that uses EnemyBehaviourFloatAndShoot for movement and firing. Each
 * frame it swings an Aimer child toward the player's ship. Its bullets are plasma balls fired from
 * two cannon chutes in turn, and it ignores missile requests.
 */
using UnityEngine;

public class Enemy_9_2 : EnemyBase {

	public GameObject plasmaBall;

	private Transform cannonPos1;
	private Transform cannonPos2;
	private Transform aimer;
	private bool inc; // Shoot one gun, then the other on alternate shots.

	void Start () {
		base.Start();
		
		shipClass = 9;
		mass = 50f;
		shipSpeed = 70f;
		
		cannonPos1 = transform.Find("Aimer/CannonChute1");
		cannonPos2 = transform.Find("Aimer/CannonChute2");
		aimer = transform.Find("Aimer");
		
		behaviour = new EnemyBehaviourFloatAndShoot(this, 1.0f);
	}

	protected override void Update () {
		
		if (HUDManager.Paused) {return;}
		
		base.Update();
		
		behaviour.ResolveBehaviour();
		
		// Keeps only the yaw of the slerped look rotation and takes pitch and roll from the body,
		// so the aimer turns level toward the player at a rate set by frame time.
		Quaternion rotChange = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - aimer.position);
		Quaternion rot = Quaternion.Slerp (aimer.rotation, rotChange, Time.deltaTime);
		
		Quaternion rot2;
		rot2 = new Quaternion();
		rot2.eulerAngles = new Vector3(transform.rotation.eulerAngles.x, rot.eulerAngles.y, transform.rotation.eulerAngles.z);	
		aimer.rotation = rot2;
	}

	public override void ShootMissile(int intensity) {}

	public override void ShootBullet(int intensity) {
		
		if (inc) {Instantiate(plasmaBall, cannonPos1.position, aimer.rotation);}
		else {Instantiate(plasmaBall, cannonPos2.position, aimer.rotation);}
		
		inc = !inc;
	}
}
