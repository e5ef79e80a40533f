/*
 * Warp-in enemy whose missile and bullet calls both fire a single bullet, alternating between its
 * two cannon chutes.
 */
using UnityEngine;

public class Enemy_17_2 : EnemyBase {


	public GameObject bullet;

	Transform cannonChute1,cannonChute2;
	
	bool alto=false;
	
	void Start()
	{
		base.Start();
		
		shipClass = 17;
		mass = 40;
		
		shipSpeed = 65f;

		cannonChute1 = transform.Find("CannonChute1");
		cannonChute2 = transform.Find("CannonChute2");
		
		behaviour = new EnemyBehaviourWarpIn(this, 2);

	}


	protected override void Update()
	{

		if(HUDManager.Paused){return;}

		base.Update();
	
		behaviour.ResolveBehaviour();
		
	}
	
	
	public override void ShootMissile (int intensity)
	{
		ShootBullet(intensity);
	}

	public override void ShootBullet (int intensity)
	{	
		// alto starts false, so the first shot comes from chute 2, and every call flips it.
		if(alto)
		{
			Instantiate(bullet, cannonChute1.position ,cannonChute1.rotation);
			alto=false;
		}
		else
		{
			Instantiate(bullet, cannonChute2.position ,cannonChute2.rotation);
			alto=true;
		}
	}
	
}
