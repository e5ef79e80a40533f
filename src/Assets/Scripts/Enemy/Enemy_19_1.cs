/*
 * Runs a four-part enemy that breaks apart. Start gathers the structure parts, their turrets and
 * chutes, and the joint points between parts, then gives the parts to a break-apart behaviour.
 * Each unpaused frame, Update recounts surviving parts about once a second and destroys the ship
 * when none remain. Every 0.3 seconds it picks a front turret, aims that turret at the player and
 * eases the others back to the ship's start rotation. ShowVisualEffect records turret z positions
 * and sets off joint explosions; until it has run there is no front turret, so front-turret shots
 * fire nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Enemy_19_1 : EnemyBase {


	public GameObject missile;
	public GameObject bullet;
	public GameObject breakApartExplosion;
	public int partsLeft;
	
	/// <summary>
	/// Starts above the 0.3 s interval, so the first Update picks a front turret at once.
	/// </summary>
	float checkFrontTurret=999f;
	float checkFrontTurretTime=0.3f;
	float checkDeadTime=1f;
	
	Transform currFrontTurret;
	Quaternion turrPointDown;
	List<Transform> parts,turrets,conns1,conns2,conns3;

	Dictionary<Transform,float> turretInitPositions;
	
	Dictionary<Transform,Transform> turretToChute;
	
	float currCheckDeadTime;

	void Start()
	{
		base.Start();
		
		shipClass = 19;
		mass = 160;

		shipSpeed = 120f;
		// Set to one billion each; Update destroys the ship itself once its part count reaches
		// zero.
		shields = 1000000000;
		hull = 1000000000;
		bigShip = true;
		
		// The start rotation is where turrets other than the front one ease back to.
		turrPointDown = transform.rotation;

		parts = new List<Transform>();
		parts.Add(transform.Find("StructurePart1"));
		parts.Add(transform.Find("StructurePart2"));
		parts.Add(transform.Find("StructurePart3"));
		parts.Add(transform.Find("StructurePart4"));
		
		partsLeft = parts.Count;
		
		conns1 = new List<Transform>();
		conns2 = new List<Transform>();
		conns3 = new List<Transform>();
		
		// Parts 1, 2 and 4 each need children Conn1 and Conn2; part 3's joints are not read.
		for(int i=1; i<3; i++)
		{
			conns1.Add(parts[0].Find("Conn" + i));
		}
		for(int i=1; i<3; i++)
		{
			conns2.Add(parts[1].Find("Conn" + i));
		}
		for(int i=1; i<3; i++)
		{
			conns3.Add(parts[3].Find("Conn" + i));
		}

		turrets = new List<Transform>();
		foreach(Transform part in parts)
		{
			turrets.Add(part.Find("Turret"));
		}
		
		
		turretToChute = new Dictionary<Transform, Transform>();
		foreach(Transform trans in turrets)
		{
			turretToChute[trans] = trans.Find("Chute");
		}
	
		behaviour = new EnemyBehaviourBreakApart(this, parts);

	}


	protected override void Update()
	{

		if(HUDManager.Paused){return;}

		base.Update();
	
		behaviour.ResolveBehaviour();
		
		// Counts the parts that still exist once more than a second has built up, then restarts
		// the timer.
		if(currCheckDeadTime > checkDeadTime)
		{
			partsLeft=0;
			foreach(Transform part in parts)
			{
				
				if(part != null)
				{
					partsLeft++;
				}
			}
			
			if(partsLeft <= 0)
			{
				Destroy(gameObject);
				return;
			}
			currCheckDeadTime = 0;
		}
		currCheckDeadTime+=Time.deltaTime;
		
		if(checkFrontTurret > checkFrontTurretTime)
		{
			Transform ft = GetFrontTurret();
			if(currFrontTurret != ft)
			{
				currFrontTurret = ft;
			}
			checkFrontTurret = 0;
		}
		checkFrontTurret+=Time.deltaTime;
		
		if(currFrontTurret != null)
		{
			Quaternion intendedRotation = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - currFrontTurret.position);

			currFrontTurret.rotation = Quaternion.Slerp(currFrontTurret.rotation, intendedRotation, Time.deltaTime*2);

		}
		foreach(Transform trans in turrets)
		{

			// Every other surviving turret eases back to the start rotation at rate 4.
			if(trans == null || trans == currFrontTurret){continue;}

			trans.rotation = Quaternion.Slerp(trans.rotation, turrPointDown, Time.deltaTime*4);

		}
		
		
	}
	
	public override void ShowVisualEffect ()
	{
		
		turretInitPositions = new Dictionary<Transform, float>();
		foreach(Transform turret in turrets)
		{
			if(turret == null){continue;}
			turretInitPositions[turret] = turret.position.z;
		}

		
		int stayTime=7;
		
		// Joint explosions for parts 1–2, 2–3 and 4–3, each only while both parts of the pair
		// still exist; each explosion is removed after 7 seconds.
		if(parts[0] != null && parts[1] != null)
		{
			foreach(Transform conn in conns1)
			{
				GameObject instance = (GameObject) Instantiate(breakApartExplosion, conn.position, conn.rotation);
				Destroy(instance,stayTime);
			}
		}
		if(parts[1] != null && parts[2] != null)
		{
			foreach(Transform conn in conns2)
			{
				GameObject instance = (GameObject) Instantiate(breakApartExplosion, conn.position, conn.rotation);
				Destroy(instance,stayTime);
			}
		}
		if(parts[3] != null && parts[2] != null)
		{
			foreach(Transform conn in conns3)
			{
				GameObject instance = (GameObject) Instantiate(breakApartExplosion, conn.position, conn.rotation);
				Destroy(instance,stayTime);
			}
		}
		
	}
	
	public override void OnElementBlowUp (Transform part)
	{
		// Each wreckage gets an even share of the ship's mass: 160 over 4 parts gives 40.
		WreckageParticleBehaviour.SpreadWreckage(part.gameObject, mass / parts.Count);
	}
	
	/// <summary>
	/// Picks the surviving turret with the largest z. Returns null before ShowVisualEffect has
	/// recorded positions, or while that turret is within 0.1 of its recorded z, so a turret counts
	/// as front only after its part has moved.
	/// </summary>
	Transform GetFrontTurret()
	{
		float z=-999;
		Transform ret = null;
		foreach(Transform trans in turrets)
		{
			if(trans == null){continue;}
			
			if(trans.position.z > z)
			{
				z = trans.position.z;
				ret = trans;
			}
		}
		
		if(turretInitPositions == null){return null;}
		
		if(ret!=null)
		{
			if(Mathf.Abs(turretInitPositions[ret]-ret.position.z) < 0.1f)
			{
				return null;
			}
		}
		
		return ret;
	}
	
	
	
	public override void ShootMissile (int intensity)
	{
		if(currFrontTurret!=null)
		{
			Instantiate(missile, turretToChute[currFrontTurret].position,currFrontTurret.rotation);
		}
	}

	public override void ShootBullet (int intensity)
	{	
		// Intensity 1 fires from each surviving turret except the front one; any other intensity
		// fires only from the front turret, if there is one.
		if(intensity == 1)
		{
			foreach(Transform trans in turrets)
			{
				if(trans != currFrontTurret && trans != null)
				{
					Instantiate(bullet, turretToChute[trans].position, trans.rotation);
				}
			}
		}
		else if(currFrontTurret!=null)
		{
			Instantiate(bullet, turretToChute[currFrontTurret].position,currFrontTurret.rotation);
		}
	}
	
	
	/// <summary>
	/// Left empty, so trigger contacts do nothing for this ship and the base handling is not run.
	/// </summary>
	protected override void OnTriggerEnter(Collider coll)
	{

	}

	
	
}
