/*
 * Runs a torpedo enemy with one tracking turret. It also refuses to start when another instance of
 * this class started less than two seconds earlier.
 */
using UnityEngine;

public class Enemy_13_1 : EnemyBase {
	
	// Assigned objects
	public GameObject torpedo;
	
	// Assigned components
	private Transform turret1;
	private Transform chute;
	
	private float speed = 57.0f;
	private bool mi = true;

	//VERY STUPID HACK
	//There is something weird that adds multiple copies of this precise enemy
	private static float stamp = -2f;

	void Start () {
		if(Time.time - stamp < 2)
		{
			// The duplicate removes itself and returns before base.Start, so none of its setup
			// runs.
			Object.Destroy(base.gameObject);
			return;
		}
		
		stamp = Time.time;
		base.Start();
		
		shipClass = 13;
		mass = 65.0f;
		
		turret1 = transform.Find("Turret");
		chute = turret1.Find("Chute");
		
		shipSpeed = speed;
		behaviour = new EnemyBehaviourSpaceInvader(this, transform.Find("Body"), transform.Find("Shield"));
	}
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();
		
		behaviour.ResolveBehaviour();
		
		Quaternion look = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
		// The turret turns at rate deltaTime * 4, twice as fast as the two-turret enemies.
		turret1.rotation = Quaternion.Slerp(turret1.rotation, look, Time.deltaTime*4);
    }
	
	public override void ShootMissile (int intensity) {
		// mi starts true, so the first call launches a torpedo and every second call after that is
		// skipped.
		if(mi) {
			Object.Instantiate(torpedo, chute.position, turret1.rotation);
		}
		mi = !mi;
	}
	public override void ShootBullet (int intensity) {
	}
}
