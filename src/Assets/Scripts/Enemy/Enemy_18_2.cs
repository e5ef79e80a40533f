/*
 * Colonnade-behaviour enemy whose turret snaps straight at the player every unpaused frame. It
 * fires missiles from 0.4 units above the turret, and bullet calls fire the same missile.
 */
using UnityEngine;

public class Enemy_18_2 : EnemyBase {


	public GameObject missile;

	Transform turret;
	
	void Start()
	{
		base.Start();
		
		shipClass = 18;
		mass = 40;
		
		shipSpeed = 95f;

		turret = transform.Find("Turret");
		
		behaviour = new EnemyBehaviourColonnade(this,true);

	}


	protected override void Update()
	{

		if(HUDManager.Paused){return;}

		base.Update();
	
		behaviour.ResolveBehaviour();
		
		// No easing: the turret takes the exact look rotation each frame.
		turret.rotation = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
		
	}
	
	
	public override void ShootMissile (int intensity)
	{
		
		Vector3 tpos = new Vector3(turret.position.x, turret.position.y + 0.4f, turret.position.z);
		Instantiate(missile, tpos ,turret.rotation);
		
	}

	public override void ShootBullet (int intensity)
	{	
		ShootMissile(intensity);
	}
	
}
