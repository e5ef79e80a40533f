/*
 * Conga-line enemy that fires missiles alternately from its two missile bays, each turned 180
 * degrees of yaw from the bay's own facing; it fires no bullets.
 */
using UnityEngine;

public class Enemy_17_1 : EnemyBase {


	public GameObject missile;

	Transform missileBay1,missileBay2;
	
	bool alto=false;
	
	void Start()
	{
		base.Start();
		
		shipClass = 17;
		mass = 40;
		
		shipSpeed = 60f;

		missileBay1 = transform.Find("MissileBay1");
		missileBay2 = transform.Find("MissileBay2");
		
		behaviour = new EnemyBehaviourCongaLine(this);

	}


	protected override void Update()
	{

		if(HUDManager.Paused){return;}

		base.Update();
	
		behaviour.ResolveBehaviour();
		
	}
	
	
	public override void ShootMissile (int intensity)
	{
		// alto starts false, so the first missile leaves bay 2, the next bay 1, and so on.
		if(alto)
		{
			Quaternion newRot;
			newRot = new Quaternion();
			// Adds 180 to the bay's yaw while keeping its pitch and roll, so the missile heads
			// opposite to the bay's facing.
			newRot.eulerAngles = new Vector3(missileBay1.rotation.eulerAngles.x, missileBay1.rotation.eulerAngles.y + 180, missileBay1.rotation.eulerAngles.z);
			Instantiate(missile, missileBay1.position ,newRot);
			alto=false;
		}
		else
		{
			Quaternion newRot;
			newRot = new Quaternion();
			newRot.eulerAngles = new Vector3(missileBay2.rotation.eulerAngles.x, missileBay2.rotation.eulerAngles.y + 180, missileBay2.rotation.eulerAngles.z);
			Instantiate(missile, missileBay2.position ,newRot);
			alto=true;
		}
	}

	public override void ShootBullet (int intensity)
	{	
		
	}
	
}
