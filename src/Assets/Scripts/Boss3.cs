/*
 * Boss3 drives one boss's attacks by phase number: shooting phases 7 to 9 fire forward bullet
 * patterns, and special phases 7 to 9 spawn circle shooters, death spawns or bubbles. Each Init
 * method sets the timings and starting state (lastBaseAngle, beamDirection, arrRandomAngles) that
 * the matching Shoot branch then reads and changes. All boss logic runs from FixedUpdate.
 * FixedUpdate also fires fan volleys out of the rear chutes while the player stays behind the
 * boss.
 */
using UnityEngine;
using System.Collections.Generic;

public class Boss3 : BossBehaviour
{
	
	public AudioClip spawnDeathSpawn;
	public AudioClip bubbleSpawn;
	public GameObject circleShooter;
	
	private Transform bulletPos1 = null;
	private Transform bulletPos2 = null;
	private Transform bulletPos3 = null;
	private Transform bulletPos4 = null;
	
	private Transform bulletPos5 = null;
	private Transform bulletPos6 = null;
	
	/// <summary>
	/// Chutes 7 and 8 are used only by the rear volley, which alternates between them through
	/// backInc.
	/// </summary>
	private Transform bulletPos7 = null;
	private Transform bulletPos8 = null;
	
	private bool backInc = false;
	/// <summary>
	/// Seconds the player has been behind the boss without a break; a rear volley fires once this
	/// passes maxTimeBack.
	/// </summary>
	private float timeBack = 0f;
	private float maxTimeBack = 3f;
	
	/// <summary>
	/// Starting at 3 makes the first bubble special play its sound, and after that every fourth
	/// call plays it.
	/// </summary>
	private int bubbleSound = 3;
	
    // Initialization
    protected new void Start()
	{
		// Runs the base setup before the child chutes are looked up.
		base.Start();
		
		bulletPos1 = gameObject.transform.Find("CannonChute1");
		bulletPos2 = gameObject.transform.Find("CannonChute2");
		bulletPos3 = gameObject.transform.Find("CannonChute3");
		bulletPos4 = gameObject.transform.Find("CannonChute4");
		
		bulletPos5 = gameObject.transform.Find("CannonChute5");
		bulletPos6 = gameObject.transform.Find("CannonChute6");	
		
		bulletPos7 = gameObject.transform.Find("CannonChute7");
		bulletPos8 = gameObject.transform.Find("CannonChute8");		
	}
	
	// The boss runs from the fixed update alone
	protected override void Update()
	{
	}
	
	// Fixed update, of course
	private void FixedUpdate()
	{
		// Update is empty, so the base per-frame logic runs here at the fixed step instead.
		base.Update();
		
		if(SpaceShipControl.Current.transform.position.z < transform.position.z)
		{
			timeBack += Time.deltaTime;
			if(timeBack > maxTimeBack)
			{
				ShootBackBullets();
				timeBack = 0f;
			}
		}
		else
		{
			// Any moment spent in front resets the count, so the player must stay behind for a
			// full 3 seconds.
			timeBack = 0f;
		}
	}
	
	private void ShootBackBullets()
	{
		Transform bulletPos = bulletPos7;
		if(backInc)
			bulletPos = bulletPos8;
			
		backInc = !backInc;
		Quaternion quat = new Quaternion();
		
		// Nine bullets fan outward from a start of 125 to 145 degrees, each 8 to 19 degrees past
		// the last; a start of 130 with average steps of 13.5 ends near 238.
		float angle = UnityEngine.Random.Range(125f, 145f);
		for(int i = 0; i < 9; i++)
		{
			quat.eulerAngles = new Vector3(0, angle, 0);
			Instantiate(bullet, bulletPos.position, quat);
			angle += UnityEngine.Random.Range(8f, 19f);
		}
	}
	
	// Implements the shooting mechanism
    protected override void ShootBullets()
	{
		inc = !inc;
		
		if(currShootPhase == 7)
		{
			Quaternion quat = new Quaternion();
			quat.eulerAngles = new Vector3(0, 350f, 0);
			if(bulletPos1 != null)
				Instantiate(bullet, bulletPos4.position, quat);
			
			quat.eulerAngles = new Vector3(0, 10f, 0);
			if(bulletPos2 != null)				
				Instantiate(bullet, bulletPos2.position, quat);
			
			quat.eulerAngles = new Vector3(0, 330f, 0);
			if(bulletPos1 != null)	
				Instantiate(bullet, bulletPos3.position, quat);
			
			quat.eulerAngles = new Vector3(0, 30f, 0);
			if(bulletPos2 != null)				
				Instantiate(bullet, bulletPos1.position, quat);
		}
		else if(currShootPhase == 8)
		{
			// Gives a 10 percent chance per shot to reverse the beam's sweep direction.
			float chance = Random.Range(0f, 100f);
			if(chance <= 10f)
			{
				beamDirection = -beamDirection;
			}
			
			// Bounces the beam off ±40. From 38 going up, the next shot reaches 46.5, then flips
			// and returns to 38, so the beam can overshoot by up to 8.5.
			if(lastBaseAngle > 40f)
				beamDirection = -beamDirection;
			else if(lastBaseAngle < -40f)
				beamDirection = -beamDirection;
			
			lastBaseAngle += 8.5f * beamDirection;
			
			Quaternion quat = new Quaternion();
			quat.eulerAngles = new Vector3(0, lastBaseAngle, 0);
			
			// eulerAngles.y reads back in 0 to 360, so negative angles wrap: -5 becomes 355 and
			// uses chute 5, -20 becomes 340 and uses chute 4, 5 uses chute 6, 20 uses chute 2 and
			// 40 uses chute 1.
			Transform bulletPos = bulletPos1;
			if(quat.eulerAngles.y < 10f)
				bulletPos = bulletPos6;
			else if(quat.eulerAngles.y <= 25f)
				bulletPos = bulletPos2;
			else if(quat.eulerAngles.y <= 180)
				bulletPos = bulletPos1;
			else if(quat.eulerAngles.y > 350)
				bulletPos = bulletPos5;
			else if(quat.eulerAngles.y < 350f && quat.eulerAngles.y > 180f)
				bulletPos = bulletPos4;
			else
				bulletPos = bulletPos1;
			
			Instantiate(bullet, bulletPos.position, quat);
		}
		else if(currShootPhase == 9)
		{
			float chance = Random.Range(0f, 100f);
			if(chance <= 10f)
			{
				// Each shot has a 10 percent chance to add another fixed stream; streams pile up
				// until InitShootingPhase clears them.
				arrRandomAngles.Add(Random.Range(-70f, 70f));
			}
			
			foreach(float val in arrRandomAngles)
			{
				Quaternion quat = new Quaternion();
				quat.eulerAngles = new Vector3(0, val, 0);
				
				Transform bulletPos = bulletPos1;
				if(quat.eulerAngles.y < 10f)
					bulletPos = bulletPos6;
				else if(quat.eulerAngles.y <= 25f)
					bulletPos = bulletPos2;
				else if(quat.eulerAngles.y <= 180)
					bulletPos = bulletPos1;
				else if(quat.eulerAngles.y > 350)
					bulletPos = bulletPos5;
				else if(quat.eulerAngles.y < 350f && quat.eulerAngles.y > 180f)
					bulletPos = bulletPos4;
				else
					bulletPos = bulletPos1;
					
				if(inc)
					Instantiate(bullet, bulletPos.position, quat);
				else
					Instantiate(bullet, bulletPos.position, quat);
			}
		}
	}
	
	// Sets up a new shooting phase
	protected override void InitShootingPhase()
	{
		if(currShootPhase == 7)
		{
			secondsForShootingPhase = 5f;
			secondsBetweenBullets = 0.95f;
		}
		else if(currShootPhase == 8)
		{
			secondsForShootingPhase = UnityEngine.Random.Range(12f, 18f);
			secondsBetweenBullets = 0.2f;
			// The beam starts inside the ±40 bounce limits that ShootBullets enforces.
			lastBaseAngle = UnityEngine.Random.Range(-40f, 40f);
			beamDirection = 1f;
		}
		else if(currShootPhase == 9)
		{
			secondsForShootingPhase = 10f;
			secondsBetweenBullets = 0.75f;
			
			arrRandomAngles.Clear();
			// Seeds one stream so phase 9 fires from its first shot.
			arrRandomAngles.Add(Random.Range(-70f, 70f));
		}
	}
	
	// Shoots the specials
    protected override void ShootSpecial()
	{
		if(currSpecialPhase == 7)
		{
			// Spawns a new row only when no CircleShooter-tagged object is left; with
			// secondsBetweenSpecial at 0 this check repeats often.
			int length = GameObject.FindGameObjectsWithTag("CircleShooter").Length;
			if(length == 0)
			{
				// Twenty shooters run from x = -200 to -580 in steps of 20, or mirror to 200
				// through 580. Their CurrShootTime drops by 0.15 each, from 0 down to -2.85.
				float currX = -200f;
				float incX = -20f;
				float currShootTime = 0f;
				
				if(Random.Range(0f, 1f) > 0.5f)
				{
					currX = -currX;
					incX = -incX;
				}
				
				circleShooters.Clear();
				
				for(int i = 0; i < 20; i++)
				{
					GameObject gObj = (GameObject)Instantiate(circleShooter, new Vector3(currX, 0f, -322f), Quaternion.Euler(0, 0, 0));
					BossCircleShooter script = gObj.GetComponent<BossCircleShooter>();
					script.CurrShootTime = currShootTime;
					circleShooters.Add (script);
					
					currX += incX;
					currShootTime -= 0.15f;
				}
			}
		}
		else if(currSpecialPhase == 8)
		{
			List<Vector2> arrPositions = new List<Vector2>();
			GameController.Current.audio.PlayOneShot(spawnDeathSpawn);
			for(int i = 0; i < 10; i++)
			{
				float currX = Random.Range(transform.position.x - 100f, transform.position.x + 100f);
				float currZ = Random.Range(transform.position.z + 40f, transform.position.z + 60f);
				
				// Random.Range with equal bounds returns that bound, so central x bands get a
				// fixed z of 90 or 80 ahead of the boss; the narrower band is tested first.
				if(currX >= -25.7f && currX <= 12f)
				{
					currZ = Random.Range(transform.position.z + 90f, transform.position.z + 90f);
				}
				else if(currX >= -43.6f && currX <= 28.6f)
				{
					currZ = Random.Range(transform.position.z + 80f, transform.position.z + 80f);
				}
				
				// Rerolls while GetMinDist for the candidate against earlier spots is under 15; in
				// this retry the innermost band draws z from 95 to 100 instead of 90.
				while(GetMinDist(arrPositions, new Vector2(currX, currZ)) < 15f)
				{
					currX = Random.Range(transform.position.x - 100f, transform.position.x + 100f);
					currZ = Random.Range(transform.position.z + 40f, transform.position.z + 60f);				
					
					if(currX >= -25.7f && currX <= 12f)
					{
						currZ = Random.Range(transform.position.z + 95f, transform.position.z + 100f);
					}
					else if(currX >= -43.6f && currX <= 28.6f)
					{
						currZ = Random.Range(transform.position.z + 80f, transform.position.z + 80f);
					}					
				}
				
				Vector3 vecSpawn = new Vector3(currX, transform.position.y, currZ);
				Instantiate(weaponBossSpawnDeath, vecSpawn, transform.rotation);
				
				arrPositions.Add (new Vector2(currX, currZ));
			}
		}
		else if(currSpecialPhase == 9)
		{
			if(bubbleSound == 3)
			{
				GameController.Current.audio.PlayOneShot(bubbleSpawn);
				bubbleSound = 0;
			}
			else
			{
				bubbleSound++;
			}
			
			float currX = Random.Range(transform.position.x - 100f, transform.position.x + 100f);
			float currZ = Random.Range(transform.position.z + 40f, transform.position.z + 200f);
			
			// Bubbles can land up to 200 ahead, and central x bands raise the minimum z to 90 or
			// 80.
			if(currX >= -25.7f && currX <= 12f)
			{
				currZ = Random.Range(transform.position.z + 90f, transform.position.z + 200f);
			}
			else if(currX >= -43.6f && currX <= 28.6f)
			{
				currZ = Random.Range(transform.position.z + 80f, transform.position.z + 200f);
			}
			
			Vector3 vecSpawn = new Vector3(currX, transform.position.y, currZ);
			Instantiate(weaponBossBubbles, vecSpawn, transform.rotation);
		}
	}
	
	// Inits the stuff for special phases
	protected override void InitSpecialPhase()
	{
		if(currSpecialPhase == 7)
		{
			secondsBetweenSpecial = 0f;
		}
		else if(currSpecialPhase == 8)
		{
			secondsBetweenSpecial = 2f;
		}
		else if(currSpecialPhase == 9)
		{
			secondsBetweenSpecial = 0.4f;
		}
	}
}
