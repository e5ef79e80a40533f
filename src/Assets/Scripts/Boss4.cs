using UnityEngine;
using System.Collections.Generic;

public class Boss4 : BossBehaviour
{
	public AudioClip startLaser;
	public AudioClip threadBareShoot;
	
	public GameObject laserBomb;
	public GameObject limpet;
	public GameObject sweepingLaser;
	
	public float sweepLaserPhase = 0;
	
	// Components stored for easy access
	private Transform limpetChute = null;
	private List<Transform> bulletPoses = new List<Transform>();
	private int shootCount = 0;
	
	// Death special compoents
	private Transform spawnDeath = null;
	private Transform spawnDeathPos1 = null;
	private Transform spawnDeathPos2 = null;
	
	// Laser beam
	private Transform laserTurret = null;
	private Transform laser = null;
		
	private bool sweeping = false;
	private bool sweepingLaserInited = false;
	
	// The rate at which the laser is swept back and forth
	private float sweepTime = 1f;
	
	// For laser sweeping...
	private Vector3 orgLocalLaserPos;
	
	private float startSeekAngle = 0f;
	private float turretLerpToAngel = 0f;
	private float currSeekTime = 0f;
	private float seekTime = 0.85f;
	private float timeSinceLaserBomb = 0f;
	private float postAngAdjustTime = 0f;
	private float currPostAngAdjustTime = 0f;
	
	private bool sweepStarted = false;
	
	private float desiredSweepAngle = 0f;
	private float sweepAngle = 0f;
	private float currSweepTime = 0f;
	
	// Directed phase
	private float directTime = 0.6f;
	private float currDirectTime = 0f;
	
	// Ranom phase
	private bool randing = true; // Randing or sleeping
	
	private float randTime = 0.8f;
	private float currRandTime = 0f;
	
	private float randSleepTime = 0.2f;
	private float currRandSleepTime = 0f;
	
	/// <summary>
	/// Starts at 11, so the first selection gives 12 and the cycle runs 12, 10, 11.
	/// </summary>
	private int specialPhase = 11;
	private float laserTime = 0;
	
	// Our starting
    protected new void Start()
	{
		base.Start();
		
		limpetChute = transform.Find("limpetChute");
		
		bulletPoses.Add(transform.Find("firePos1"));
		bulletPoses.Add(transform.Find("firePos2"));
		bulletPoses.Add(transform.Find("firePos3"));
		bulletPoses.Add(transform.Find("firePos4"));
		bulletPoses.Add(transform.Find("firePos5"));
		bulletPoses.Add(transform.Find("firePos6"));
		bulletPoses.Add(transform.Find("firePos7"));
		bulletPoses.Add(transform.Find("firePos8"));
		bulletPoses.Add(transform.Find("firePos9"));
		bulletPoses.Add(transform.Find("firePos10"));
		bulletPoses.Add(transform.Find("firePos11"));
		bulletPoses.Add(transform.Find("firePos12"));
		
		spawnDeath = transform.Find("SpawnDeathContainer");
		spawnDeathPos1 = spawnDeath.Find("SpawnChute1");
		spawnDeathPos2 = spawnDeath.Find("SpawnChute2");
		
		// Get our laser stuff
		laserTurret = transform.Find("LaserTurret");
		laser = laserTurret.Find("WeaponBossLaser");
		
		// The laser's local position is saved before it is parked far away at 1000, and restored
		// when a sweep starts.
		orgLocalLaserPos = new Vector3(laser.localPosition.x, laser.localPosition.y, laser.localPosition.z);;
		laser.position = new Vector3(1000f, 1000, 1000);
	}
	
	// Fixed update
	private void FixedUpdate()
	{
		// Pretty spin for this one man
		spawnDeath.Rotate(0, 4f, 0);
	}
	
	// Update, done outside of Bosss own since it muddles the logic there
    protected override void Update()
	{
		// Returns before base.Update, so pausing freezes every timer here.
		if(HUDManager.Paused) return;
		
		base.Update();
		
		// If we're trying to shoot our sweeping laser, let her rip
		if(sweeping)
		{
			// Check if game has been won, if so, call off lasaring
			if(iWon && sweeping)
			{
				sweeping = false;
				laser.position = new Vector3(1000f, 1000f, 1000f);
				return;
			}
			
			// The first Update after sweeping is set starts the seek cycle.
			if(!sweepingLaserInited)
			{
				sweepingLaserInited = true;
				StartSweepCycle();
			}
			
			// laserTime spans cycles and is checked only when a sweep ends. Sweeping stops at the
			// first sweep end after 15 seconds.
			laserTime += Time.deltaTime;
			
			// What we do here is we seek to a position
			if(sweepLaserPhase == 1f)
			{
				// Use slather sinewavery to seel ot our sweet postion
				float currAngle = Mathfx.Shermite(startSeekAngle, turretLerpToAngel, currSeekTime / seekTime);
				laserTurret.rotation = Quaternion.Euler(laserTurret.rotation.eulerAngles.x, currAngle, laserTurret.rotation.eulerAngles.z);
				currSeekTime += Time.deltaTime;
				
				if(currSeekTime > seekTime)
				{
					currSeekTime = 0f;
					currPostAngAdjustTime = 0f;
					// With postAngAdjustTime at 0, phase 2 lasts until the first frame with a
					// nonzero delta.
					postAngAdjustTime = 0f;
					sweepLaserPhase++;
				}
			}
			
			// We allow a pause to be made, in seconds, after going to the post seek...
			else if(sweepLaserPhase == 2f)
			{
				currPostAngAdjustTime += Time.deltaTime;
				
				if(currPostAngAdjustTime > postAngAdjustTime)
				{
					currPostAngAdjustTime = 0f;
					sweepLaserPhase++;
				}
			}
			
			// Start sweep of evil laser of doom					// THis means apocalypse in laser speak btw...
			// Sweep using very nice swerpy noisey sine functions
			// Speed is determined by desired sweep angle and sweep time
			// This allows us to not have problems with sweeps being too close to the body and so on
			else if(sweepLaserPhase == 3f)
			{
				if(!sweepStarted)
				{
					GameController.Current.audio.PlayOneShot(startLaser);
					
					laser.localPosition = orgLocalLaserPos;
					sweepStarted = true;
					// GetComplementAngle also sets sweepTime for this sweep.
					desiredSweepAngle = GetComplementAngle(laserTurret.rotation.eulerAngles.y);
					sweepAngle = laserTurret.rotation.eulerAngles.y;
				}
				
				// Do the rotating thing...
				float currAngle = Mathfx.Shermite(sweepAngle, desiredSweepAngle, currSweepTime / sweepTime);
				laserTurret.rotation = Quaternion.Euler(laserTurret.rotation.eulerAngles.x, currAngle, laserTurret.rotation.eulerAngles.z);
				
				currSweepTime += Time.deltaTime;
				if(currSweepTime > sweepTime)
				{
					// Revert sweeping so we can re-allow a special attack
					currSweepTime = 0f;
					sweepStarted = false;
					
					// Start a new cycle
					StartSweepCycle();
					
					// Hide it to keep things sane
					laser.position = new Vector3(1000f, 1000f, 1000f);
					
					// Start a new sweep cycle
					sweepLaserPhase = 1;
					
					// Allow another re-special by trying to sweep
					if(laserTime > 15f)
					{
						sweeping = false;
						laserTime = 0;
					}
				}
			}
		}
	}
	
	// Implements the shooting mechanism
    protected override void ShootBullets()
	{
		inc = !inc;
		
		if(currShootPhase == 10)
		{
			Instantiate(bullet, GetBulletPos(lastBaseAngle), Quaternion.Euler(0, lastBaseAngle, 0));
			Instantiate(bullet, GetBulletPos(-lastBaseAngle), Quaternion.Euler(0, -lastBaseAngle, 0));
			
			// Counts in shot intervals. At 0.18 a new angle comes after the 4th pair, since 0.72 >
			// 0.6.
			currDirectTime += secondsBetweenBullets;
			if(currDirectTime > directTime)
			{
				currDirectTime = 0f;
				lastBaseAngle = UnityEngine.Random.Range(0, 360f);
			}
		}
		else if(currShootPhase == 11)
		{
			if(randing)
			{
				float sign = 1;
				if(UnityEngine.Random.Range(0f, 1f) > 0.5f)
				{
					sign = -1;
				}
				
				// Random offset of 0 to 25 degrees on either side of the base angle.
				float angleOffset = UnityEngine.Random.Range(0, 25f) * sign;
				
				Instantiate(bullet, GetBulletPos(lastBaseAngle + angleOffset), Quaternion.Euler(0, lastBaseAngle + angleOffset, 0));	
				
				currRandTime += secondsBetweenBullets;
				// At 0.18 per shot, a burst lasts 5 shots (0.9 > 0.8). The pause after it covers 2
				// intervals (0.36 > 0.2).
				if(currRandTime > randTime)
				{
					randing = false;
					currRandTime = 0f;
				}
			}
			else
			{
				currRandSleepTime += secondsBetweenBullets;
				if(currRandSleepTime > randSleepTime)
				{
					currRandSleepTime = 0f;
					lastBaseAngle = UnityEngine.Random.Range(0, 360f);
					randing = true;
				}
			}
		}
		else if(currShootPhase == 12)
		{
			// Pick a random angle until it sufficiently moves away from base
			float randomAngle = UnityEngine.Random.Range(0f, 360f);
			// Compares the raw difference with no wrap-around, so 355 and 5 count as 350 apart.
			while(Mathf.Abs(randomAngle - lastBaseAngle) < 90f)
			{
				randomAngle = UnityEngine.Random.Range(0f, 360f);
			}
			
			lastBaseAngle = randomAngle;
			
			// Two bullets, at lastBaseAngle - 18 and lastBaseAngle - 13.5.
			float baseAngle = 18f;
			for(int i = 0; i < 2; i++)
			{
				Quaternion quat = new Quaternion();
				quat.eulerAngles = new Vector3(0, lastBaseAngle - baseAngle, 0);
				
				if(inc)
					Instantiate(bullet, GetBulletPos(lastBaseAngle - baseAngle), quat);
				else
					Instantiate(bullet, GetBulletPos(lastBaseAngle - baseAngle), quat);
				
				baseAngle -= 4.5f;
			}
		}
	}
	
	// Sets up a new shooting phase
	protected override void InitShootingPhase()
	{
		if(currShootPhase == 10)
		{
			lastBaseAngle = UnityEngine.Random.Range(0, 360f);
			secondsBetweenBullets = 0.18f;
			currDirectTime = 0f;
		}
		else if(currShootPhase == 11)
		{
			secondsForShootingPhase = UnityEngine.Random.Range(8f, 12f);
			secondsBetweenBullets = 0.18f;	
			
			lastBaseAngle = UnityEngine.Random.Range(0, 360f);
			currRandTime = 0f;
			currRandSleepTime = 0f;
			randing = true;
		}
		else if(currShootPhase == 12)
		{
			secondsForShootingPhase = UnityEngine.Random.Range(10f, 11f);
			secondsBetweenBullets = 0.18f;
		}
	}
	
	// Shoots the specials
    protected override void ShootSpecial()
	{
		// No specials during the post phase of shooting phase 12.
		if(currShootPhase == 12 && phaseType == PhaseType.PostPhase) return;
		
		if(currSpecialPhase == 12)
		{
			// Start sweeping
			sweeping = true;
		}
		else if(currSpecialPhase == 11)
		{
			// Always spawn limpets
			Instantiate(limpet, 
				new Vector3(limpetChute.position.x, limpetChute.position.y, limpetChute.position.z + Random.Range(-10, 10)),
				Quaternion.Euler(0, 180, 0));
			
			// Counts in 0.2-second intervals, so a bomb drops with every 12th limpet (2.4 > 2.25).
			timeSinceLaserBomb += secondsBetweenSpecial;
			
			// Spawn laser bombs every other shot to allow for safe passage between falling incendiaries
			if(timeSinceLaserBomb > 2.25f)
			{
				timeSinceLaserBomb = 0f;
				Instantiate(laserBomb, new Vector3(transform.position.x, 300f, transform.position.z), transform.rotation);
			}
		}
		else if(currSpecialPhase == 10)
		{
			// We do double laser barrel blasts
			
			// Do so by handling a shoot count, make sure we don't muddle with special shooting
			if(shootCount == 0)
			{
				GameController.Current.audio.PlayOneShot(threadBareShoot);
			}
			
			// shootCount cycles 0, 1, 2, so the sound plays on every third volley.
			shootCount++;
			if(shootCount > 2)
			{
				shootCount = 0;
			}
			
			// Always shoot two
			Quaternion quat = Quaternion.Euler(0, spawnDeath.rotation.eulerAngles.y + 90f, 0);
			Instantiate(weaponBossThreadBare, spawnDeathPos1.position, quat);
			
			Quaternion quat2 = Quaternion.Euler(0, quat.eulerAngles.y + 180f, 0);
			Instantiate(weaponBossThreadBare, spawnDeathPos2.position, quat2);
			
			// Continually go from 0 to 360 and cycle
			lastSpecialBaseAngle += 8f;
			
			if(lastSpecialBaseAngle > 360f)
			{
				lastSpecialBaseAngle -= 360f;
			}
		}
	}
	
	// Inits the stuff for special phases
	protected override void InitSpecialPhase()
	{
		if(currSpecialPhase == 10)
		{
			// Init this to 0 always...
			lastSpecialBaseAngle = 0f;
			secondsBetweenSpecial = 0.12f;
		}
		else if(currSpecialPhase == 11)
		{
			secondsBetweenSpecial = 0.2f;
		}
		else if(currSpecialPhase == 12)
		{
			secondsBetweenSpecial = 0.0f;	
		}
	}
	
	// Selects the next special behaviour
    protected override void SelectNextSpecialBehaviour()
	{
		specialPhase++;
		if(specialPhase > 12)
		{
			specialPhase = 10;
		}
		
		currSpecialPhase = specialPhase;
		InitSpecialPhase();
	}
	
	// Gets the angle based on which bullets to fire, based off of firePositions
	private Vector3 GetBulletPos(float angle)
	{
		// Get into 0-360
		if(angle < 0) angle = 360f + angle;
		// Handles a single wrap only. For example, -30 becomes 330.
		if(angle > 360f) angle -= 360f;
		
		// Each 30-degree sector picks the next fire position. For example, 95 stops at index 3.
		int index = 0;
		float baseAngle = 30f;
		
		while(angle > baseAngle && index < 13)
		{
			baseAngle += 30f;
			index++;
		}
		
		// Keeps the index inside bulletPoses whatever the loop reached.
		if(index >= bulletPoses.Count)
			index = bulletPoses.Count - 1;
			
		return bulletPoses[index].position;
	}
	
	// Gets the complement angle used for rotations, randomly adds 65-120 angle
	private float GetComplementAngle(float ang)
	{
		// The int overload excludes the upper bound, so rand is 65 to 119.
		float rand = UnityEngine.Random.Range(65, 120);
		sweepTime = Mathf.Max(0.6f, ((rand - 65) / 55) * 1.2f);
		
		return (ang + rand);	
	}
	
	// Sets up a new sweep cycle
	private void StartSweepCycle()
	{
		// Get range of 65-120
		float rand = UnityEngine.Random.Range(65, 120);
		// Wider sweeps take longer. rand 65 gives 0, raised to 0.6; 100 gives 0.76; 119 gives
		// about 1.18.
		sweepTime = Mathf.Max(0.6f, ((rand - 65) / 55) * 1.2f);
		
		startSeekAngle = laserTurret.rotation.eulerAngles.y;
		turretLerpToAngel = startSeekAngle + rand;
		
		sweepLaserPhase = 1;
	}
	
	// Cubic easing... not used atm..
	private float CubicEaseInOut(float start, float end, float t)
	{
		t = t * 2;
		
		if(t < 1)
		{
			return (end/2 * t * t * t + start);
		}
		
		t = t - 2;
		return end/2 * (t * t * t + 2) + start;
	}
}
