/*
 * Swivel-behaviour enemy: each ShootBullet fires one bullet from each of its two cannon chutes,
 * missile calls do nothing, and ShowVisualEffect switches on its particle emitter.
 */
using UnityEngine;

public class Enemy_16_2 : EnemyBase {

	public GameObject bullet;

	Transform barrierShield;
	Transform cannonChute1,cannonChute2;
	ParticleEmitter emitter;
	
	void Start()
	{
		base.Start();
		
		shipClass = 16;
		mass = 40;
		
		shipSpeed = 55f;

		cannonChute1 = transform.Find("CannonChute1");
		cannonChute2 = transform.Find("CannonChute2");
		emitter = (ParticleEmitter)gameObject.GetComponent(typeof(ParticleEmitter));
		
		behaviour = new EnemyBehaviourSwivel(this, 1.16f);

	}

	protected override void Update()
	{

		if(HUDManager.Paused){return;}

		base.Update();
	
		behaviour.ResolveBehaviour();
		
	}
	
	public override void ShowVisualEffect ()
	{
		
		// Only ever turns emission on; nothing here switches it off again.
		if(!emitter.emit){emitter.emit = true;}
		
	}
	
	public override void ShootMissile (int intensity)
	{

	}

	public override void ShootBullet (int intensity)
	{	
		
		Instantiate(bullet, cannonChute1.position ,cannonChute1.rotation);
		Instantiate(bullet, cannonChute2.position ,cannonChute2.rotation);
		
	}
	
}
