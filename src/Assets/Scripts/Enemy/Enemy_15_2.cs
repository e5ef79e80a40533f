/*
 * Drives a large five-turret enemy ship. Start fixes it at x = -27 facing yaw 270, looks up the
 * five turrets, each turret's two chutes and two superstructure pieces, then hands movement to a
 * juggernaut behaviour. Each unpaused frame, Update runs the behaviour, swings the surviving
 * turrets toward the player, and blows up a superstructure piece once both turrets it pairs with
 * are gone (1 and 4, or 3 and 5). When no turret is left, Update reports the juggernaut beaten and
 * sets fading. BlowUp does the same, and setting fading stops all later turret work. Bullets come
 * from turrets 1 and 2 and missiles from 3, 4 and 5, each alternating between that turret's two
 * chutes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Enemy_15_2 : EnemyBase {


	public GameObject dyingExplosions;
	public GameObject missile;
	public GameObject bullet;


	float speed=47f;
	Transform turret1,turret2,turret3,turret4,turret5,superstruct1,superstruct2;
	/// <summary>
	/// Per turret: key says which chute fires next (false means Chute1), and val holds Chute1 and
	/// Chute2 in that order.
	/// </summary>
	Dictionary<Transform,Pair> turretToChute = new Dictionary<Transform, Pair>();

	float rotDamp;

	/// <summary>
	/// Once set, Update still resolves the behaviour but skips aiming, superstructure checks and
	/// the beaten report, so Update reports the win only once.
	/// </summary>
	bool fading;

	void Start()
	{
		base.Start();
		
		shipClass = 15;
		mass = 165;
        bigShip = true;
		// Spawn pose is fixed: yaw 270 and x forced to -27, keeping the y and z the ship was
		// placed at.
		transform.rotation = Quaternion.Euler(0,270,0);
		
		transform.position = new Vector3(-27f,transform.position.y,transform.position.z);
		
		turret1 = transform.Find("EnemySuperstructureContainer/EnemyTurret1");
		turret2 = transform.Find("EnemySuperstructureContainer/EnemyTurret2");
		turret3 = transform.Find("EnemySuperstructureContainer/EnemyTurret3");
		turret4 = transform.Find("EnemySuperstructureContainer/EnemyTurret4");
		turret5 = transform.Find("EnemySuperstructureContainer/EnemyTurret5");
		
		// Every turret starts on Chute1 because key begins false.
		turretToChute[turret1] = new Pair(false,new Transform[]{turret1.Find("Chute1"),turret1.Find("Chute2")});
		turretToChute[turret2] = new Pair(false,new Transform[]{turret2.Find("Chute1"),turret2.Find("Chute2")});
		turretToChute[turret3] = new Pair(false,new Transform[]{turret3.Find("Chute1"),turret3.Find("Chute2")});
		turretToChute[turret4] = new Pair(false,new Transform[]{turret4.Find("Chute1"),turret4.Find("Chute2")});
		turretToChute[turret5] = new Pair(false,new Transform[]{turret5.Find("Chute1"),turret5.Find("Chute2")});
	
		superstruct1 = transform.Find("EnemySuperstructureContainer/EnemySuperstructure2");
		superstruct2 = transform.Find("EnemySuperstructureContainer/EnemySuperstructure3");
		
		shipSpeed = speed;
		
		behaviour = new EnemyBehaviourJuggernaut(this,true);

	}
	
	protected override void Update()
	{

		if(HUDManager.Paused){return;}

		base.Update();
	
		behaviour.ResolveBehaviour();
		
		if(fading){return;}
		
		if(GetAvailableTurret() == null)
		{
			((EnemyBehaviourJuggernaut) behaviour).JuggernautBeaten();
			fading = true;
			return;
		}
			
		Quaternion intendedRotation = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
	
		// Every turret except turret2 takes the rotation of the last surviving turret
		// (GetAvailableTurret prefers turret5), eased toward the player at rate 4. Turret2 eases
		// from its own rotation at rate 1, so it lags behind.
		Quaternion rot = Quaternion.Slerp(GetAvailableTurret().rotation, intendedRotation, Time.deltaTime*4);
		Quaternion rot2 = rot;
		
		if(turret2 != null){rot2 = Quaternion.Slerp(turret2.rotation, intendedRotation, Time.deltaTime);}
		
		if(turret1 != null){turret1.rotation = rot;}
		if(turret2 != null){turret2.rotation = rot2;}
		if(turret3 != null){turret3.rotation = rot;}
		if(turret4 != null){turret4.rotation = rot;}
		if(turret5 != null){turret5.rotation = rot;}
		
		// With turrets 1 and 4 both destroyed, this piece gets three explosions along z (centre,
		// -25 and +25) and is removed. Its null check then keeps this from repeating.
		if(turret1 == null && turret4 == null)
		{
			if(superstruct1 != null)
			{
				Vector3 pos = superstruct1.position;
				Vector3 pos2 = new Vector3(pos.x,pos.y,pos.z-25);
				Vector3 pos3 = new Vector3(pos.x,pos.y,pos.z+25);
				Instantiate(dyingExplosions, pos, superstruct1.rotation);
				Instantiate(dyingExplosions, pos2, superstruct1.rotation);
				Instantiate(dyingExplosions, pos3, superstruct1.rotation);
				Destroy(superstruct1.gameObject);
			}
		}
		
		if(turret3 == null && turret5 == null)
		{
			if(superstruct2 != null)
			{
				Vector3 pos = superstruct2.position;
				Vector3 pos2 = new Vector3(pos.x,pos.y,pos.z-25);
				Vector3 pos3 = new Vector3(pos.x,pos.y,pos.z+25);
				Instantiate(dyingExplosions, pos, superstruct2.rotation);
				Instantiate(dyingExplosions, pos2, superstruct2.rotation);
				Instantiate(dyingExplosions, pos3, superstruct2.rotation);
				Destroy(superstruct2.gameObject);
			}
		}
		
	}
	
	public override void ShowVisualEffect ()
	{
		
		// Random spot within ±50 on x and ±100 on z of the hull centre, at hull height.
		Vector3 pos = new Vector3(transform.position.x+UnityEngine.Random.Range(-50f,50f), transform.position.y,transform.position.z+UnityEngine.Random.Range(-100f,100f));
		Instantiate(dyingExplosions, pos, transform.rotation);
		
	}
	
	/// <summary>
	/// Returns the highest-numbered turret still alive, or null once all five are gone, which
	/// Update takes as the ship being beaten.
	/// </summary>
	Transform GetAvailableTurret()
	{
		
		Transform ret = null;
		if(turret1 != null){ret = turret1;}
		if(turret2 != null){ret = turret2;}
		if(turret3 != null){ret = turret3;}
		if(turret4 != null){ret = turret4;}
		if(turret5 != null){ret = turret5;}
		
		return ret;
		
	}
	
	
	public override void ShootMissile (int intensity)
	{
		if(turret3 != null){Instantiate(missile, GetShootPos(turret3),turret3.rotation);}
		if(turret4 != null){Instantiate(missile, GetShootPos(turret4),turret4.rotation);}
		if(turret5 != null){Instantiate(missile, GetShootPos(turret5),turret5.rotation);}
	}

	public override void ShootBullet (int intensity)
	{	
		if(turret1 != null){Instantiate(bullet, GetShootPos(turret1),turret1.rotation);}
		if(turret2 != null){Instantiate(bullet, GetShootPos(turret2),turret2.rotation);}

	}
	
	Vector3 GetShootPos(Transform trans)
	{
		// Alternates chutes: with key false, this shot leaves Chute1 and key flips to true, so the
		// next shot leaves Chute2. The turret passed in must be one registered in Start.
		Transform tr = turretToChute[trans].val[0];
		if(turretToChute[trans].key)
		{
			tr = turretToChute[trans].val[1];
		}
		
		turretToChute[trans].key = !turretToChute[trans].key;
		
		return tr.position;
	}
	
	
	public override void BlowUp ()
	{
		((EnemyBehaviourJuggernaut) behaviour).JuggernautBeaten();
		fading = true;
	}
	
	void OnDestroy()
	{
		turretToChute=null;
	}
	
}
