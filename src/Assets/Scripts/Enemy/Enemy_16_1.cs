/*
 * Runs a barrier-shield enemy. Start picks a random stoop limit between -250 and -50 that is at
 * least 30 away from every already started Enemy_16_1, then hands movement to a barrier-shield
 * behaviour. Each unpaused frame, Update resolves that behaviour, turns the shield toward the
 * player within a limited arc, and destroys the ship once it is past z = -1200. Missiles alternate
 * between the two cannon chutes.
 */
using UnityEngine;
using System;

public class Enemy_16_1 : EnemyBase {


	public GameObject missile1;
	public GameObject missile2;
	
	float speed=57f;
	Transform barrierShield;
	Transform cannonChute1,cannonChute2;
	int shootBall=0;
	ParticleEmitter emitter;
	

	void Start()
	{
		base.Start();
		
		shipClass = 16;
		mass = 60;
		
		barrierShield = transform.Find("BarrierShield");
		cannonChute1 = transform.Find("CannonChute1");
		cannonChute2 = transform.Find("CannonChute2");
		emitter = (ParticleEmitter)gameObject.GetComponent(typeof(ParticleEmitter));
		
		shipSpeed = speed;
		
		int i = 0;
		float stoopLimit = 0;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy_16_1");
		
		bool notDone = true;
		// Redraws until no started neighbour is within 30. The i counter stops this after about
		// 200 draws, keeping the last draw even if it clashes.
		while(notDone)
		{
			stoopLimit = -(UnityEngine.Random.Range(0f,1f)*200f + 50f);
			notDone = false;
			foreach(GameObject go in enemies)
			{
				// Skips this ship's own entry in the tagged list.
				if(go.GetHashCode() == gameObject.GetHashCode()){continue;}
				
				Enemy_16_1 behv = (Enemy_16_1) go.GetComponent(typeof(Enemy_16_1));
				if(behv.behaviour == null){continue;} // not started yet, it keeps clear of this one itself
				float diff = Mathf.Abs(behv.GetStoopLimit() - stoopLimit);
				if(diff < 30)
				{
					notDone = true;
					break;
				}
			}
			i++;
		
			if(i > 200){break;}
			
		}
		
		
		
		behaviour = new EnemyBehaviourBarrierShieldShip(this, stoopLimit, 1.8f);

	}
	
	public float GetStoopLimit()
	{
		return((EnemyBehaviourBarrierShieldShip) behaviour).GetStoopLimit();
	}
	

	protected override void Update()
	{
		
		if(HUDManager.Paused){return;}
		
		base.Update();
	
		behaviour.ResolveBehaviour();
		
		if(barrierShield != null)
		{
			Quaternion newDesired = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
			Quaternion rot = Quaternion.Slerp(barrierShield.rotation, newDesired, Time.deltaTime*0.7f);
			
			// The shield turns only while the eased yaw stays in 0–50 or 310–360, i.e. within 50
			// degrees of zero. A step past that is dropped, and the shield keeps its old rotation.
			if(rot.eulerAngles.y <= 50f)
			{
				barrierShield.rotation = rot;
			}
			else if(rot.eulerAngles.y >= 310f)
			{
				barrierShield.rotation = rot;
			}
		}
		
		if(transform.position.z < -1200f)
		{
			Destroy(gameObject);
		}
		
	}
	
	public override void ShowVisualEffect ()
	{
		
		if(!emitter.emit){emitter.emit = true;}
		
	}
	
	public override void ShootMissile (int intensity)
	{
		// shootBall cycles 0, 1, 0, and so on: 0 fires missile1 from chute 1, and 1 fires missile2
		// from chute 2 and sets -1, so the increment lands back on 0.
		if(shootBall == 0)
		{
			Instantiate(missile1, cannonChute1.position ,cannonChute1.rotation);
		}
		else
		{
			Instantiate(missile2, cannonChute2.position ,cannonChute2.rotation);
			shootBall = -1;
		}
		shootBall++;
	}

	public override void ShootBullet (int intensity)
	{	
		
	}
	
}
