/*
 * Circling enemy whose turret snaps straight at the player every unpaused frame and fires a bullet
 * from just above itself; missile calls fire the same bullet.
 */
using UnityEngine;

public class Enemy_18_1 : EnemyBase {


	public GameObject bullet;

	Transform turret;
	
	void Start()
	{
		base.Start();
		
		shipClass = 18;
		mass = 40;
		
		shipSpeed = 65f;

		turret = transform.Find("Turret");
		
		behaviour = new EnemyBehaviourCircleJerk(this);

	}


	protected override void Update()
	{

		if(HUDManager.Paused){return;}

		base.Update();
	
		behaviour.ResolveBehaviour();
		
		turret.rotation = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
		
	}
	
	
	public override void ShootMissile (int intensity)
	{
		ShootBullet(intensity);
	}

	public override void ShootBullet (int intensity)
	{	
		
		// The bullet spawns 0.4 units above the turret pivot, keeping the turret's aim.
		Vector3 tpos = new Vector3(turret.position.x, turret.position.y + 0.4f, turret.position.z);
		Instantiate(bullet, tpos ,turret.rotation);
		
	}
	
}
