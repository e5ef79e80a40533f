using UnityEngine;
using System.Collections.Generic;

public class BossBehaviour : MonoBehaviour, IEnemy
{
	// Where the boss parks, in front of the player (Boss5 keeps its centre here)
	private const float PARK_Z = -160.9758f;
	private const float APPROACH_TIME = 7f;
	private const float LEAVE_ACCELERATION = 400f;
	private const int NUM_MINERALS = 25;
	
	// Phase defaults, set before each Init... since not every phase sets them
	private const float DEFAULT_SECONDS_FOR_SHOOTING_PHASE = 10f;
	private const float DEFAULT_SECONDS_BETWEEN_BULLETS = 0.5f;
	private const float DEFAULT_SECONDS_FOR_SPECIAL_PHASE = 10f;
	private const float DEFAULT_SECONDS_BETWEEN_SPECIAL = 1f;
	
	public GameObject bullet;
	public GameObject weaponBossBubbles;
	public GameObject weaponBossSpawnDeath;
	public GameObject weaponBossTerrorMissile;
	public GameObject weaponBossThreadBare;
	public GameObject explosion;
	
	public float shields = 0f;
	public float hull = 5000f;
	
	protected bool inc = false;
	protected int currShootPhase = 0;
	protected int currSpecialPhase = 0;
	protected float secondsForShootingPhase = DEFAULT_SECONDS_FOR_SHOOTING_PHASE;
	protected float secondsBetweenBullets = DEFAULT_SECONDS_BETWEEN_BULLETS;
	protected float secondsBetweenSpecial = DEFAULT_SECONDS_BETWEEN_SPECIAL;
	protected float secondsForSpecialPhase = DEFAULT_SECONDS_FOR_SPECIAL_PHASE;
	protected float lastBaseAngle = 0f;
	protected float lastSpecialBaseAngle = 0f;
	protected float beamDirection = 1f;
	protected List<float> arrRandomAngles = new List<float>();
	protected List<BossCircleShooter> circleShooters = new List<BossCircleShooter>();
	protected bool parked = false;
	protected bool iWon = false;
	protected PhaseType phaseType = PhaseType.Both;
	
	// Boss N owns the shooting and special phases 3N-2..3N
	private int bossNumber;
	private int firstPhase;
	
	private Vector3 spawnPos;
	private Vector3 parkPos;
	private float currApproachTime = 0f;
	private float leaveSpeed = 0f;
	
	private float currPhaseTime = 0f;
	private float currBulletTime = 0f;
	private float currSpecialTime = 0f;
	
	private bool dead = false;
	
	// Initialization
	protected void Start()
	{
		bossNumber = GameController.Current.CurrLevel;
		// Level 2 gives firstPhase 4, so the Random.Range(firstPhase, firstPhase + 3) calls below
		// pick 4, 5 or 6.
		firstPhase = 3 * bossNumber - 2;
		
		spawnPos = transform.position;
		// Only z changes on the way in; the boss keeps the x and y it spawned at.
		parkPos = new Vector3(spawnPos.x, spawnPos.y, PARK_Z);
	}
	
	// Flies in, runs the phases, or leaves when the player is beaten
	protected virtual void Update()
	{
		if(HUDManager.Paused) return;
		
		if(iWon)
		{
			Leave();
			return;
		}
		
		if(!parked)
		{
			FlyIn();
			return;
		}
		
		RunPhases();
	}
	
	private void FlyIn()
	{
		currApproachTime += Time.deltaTime;
		// The fraction passes 1 on the last frame; the snap to parkPos below hides any overshoot.
		float z = Mathfx.Hermite(spawnPos.z, parkPos.z, currApproachTime / APPROACH_TIME);
		transform.position = new Vector3(parkPos.x, parkPos.y, z);
		
		if(currApproachTime >= APPROACH_TIME)
		{
			transform.position = parkPos;
			parked = true;
			// The first phase is picked only once parked, so no shooting happens while flying in.
			NextPhase();
		}
	}
	
	// Back up the screen the way we came, then let the ship end the game
	private void Leave()
	{
		// Speed grows by 400 per second each second, so after 1 s the boss moves at 400 units per
		// second.
		leaveSpeed += LEAVE_ACCELERATION * Time.deltaTime;
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - leaveSpeed * Time.deltaTime);
		
		if(transform.position.z < spawnPos.z)
		{
			// The flag is set before Destroy so the ship sees the boss gone in the same frame.
			SpaceShipControl.Current.bossHasLeftScene = true;
			Destroy(gameObject);
		}
	}
	
	private void RunPhases()
	{
		currPhaseTime += Time.deltaTime;
		
		if(phaseType == PhaseType.Bullets || phaseType == PhaseType.Both)
		{
			currBulletTime += Time.deltaTime;
			if(currBulletTime >= secondsBetweenBullets)
			{
				// Reset to 0 rather than reduced by the interval, so leftover time is dropped and
				// at most one volley fires per frame.
				currBulletTime = 0f;
				ShootBullets();
			}
		}
		
		if(phaseType == PhaseType.Special || phaseType == PhaseType.Both || phaseType == PhaseType.PostPhase)
		{
			currSpecialTime += Time.deltaTime;
			if(currSpecialTime >= secondsBetweenSpecial)
			{
				currSpecialTime = 0f;
				ShootSpecial();
			}
		}
		
		if(phaseType == PhaseType.Bullets && currPhaseTime > secondsForShootingPhase)
		{
			NextPhase();
		}
		else if(phaseType == PhaseType.Both && currPhaseTime > secondsForShootingPhase)
		{
			// The special goes on after the shooting phase if it has time left
			if(currPhaseTime < secondsForSpecialPhase)
				phaseType = PhaseType.PostPhase;
			else
				NextPhase();
		}
		else if((phaseType == PhaseType.Special || phaseType == PhaseType.PostPhase) && currPhaseTime > secondsForSpecialPhase)
		{
			NextPhase();
		}
	}
	
	// Picks bullets only, special only or both, and the phases for them
	private void NextPhase()
	{
		currPhaseTime = 0f;
		currBulletTime = 0f;
		currSpecialTime = 0f;
		
		secondsForShootingPhase = DEFAULT_SECONDS_FOR_SHOOTING_PHASE;
		secondsBetweenBullets = DEFAULT_SECONDS_BETWEEN_BULLETS;
		secondsForSpecialPhase = DEFAULT_SECONDS_FOR_SPECIAL_PHASE;
		secondsBetweenSpecial = DEFAULT_SECONDS_BETWEEN_SPECIAL;
		
		// The int overload of Random.Range excludes the upper bound, so only enum values 0, 1 and
		// 2 are picked here.
		phaseType = (PhaseType)Random.Range(0, 3);
		
		if(phaseType != PhaseType.Special)
		{
			currShootPhase = Random.Range(firstPhase, firstPhase + 3);
			InitShootingPhase();
		}
		
		if(phaseType != PhaseType.Bullets)
		{
			SelectNextSpecialBehaviour();
		}
	}
	
	// Implements the shooting mechanism: a fan down the screen, every other one aimed between the last one's bullets
	protected virtual void ShootBullets()
	{
		// inc flips each volley: true fires at -20, 0 and 20 degrees, false at -10 and 10, so the
		// two-bullet volley lands between the three-bullet one.
		inc = !inc;
		
		for(float angle = inc ? -20f : -10f; angle <= 20f; angle += 20f)
		{
			Instantiate(bullet, transform.position, Quaternion.Euler(0, angle, 0));
		}
	}
	
	// Sets up a new shooting phase
	protected virtual void InitShootingPhase()
	{
	}
	
	// Shoots the specials: a bullet that sweeps from side to side
	protected virtual void ShootSpecial()
	{
		// The turn is checked before the step, so the sweep runs 0, 8.5 ... 42.5 and back,
		// reaching ±42.5 degrees.
		if(lastBaseAngle > 40f)
			beamDirection = -1f;
		else if(lastBaseAngle < -40f)
			beamDirection = 1f;
		
		lastBaseAngle += 8.5f * beamDirection;
		Instantiate(bullet, transform.position, Quaternion.Euler(0, lastBaseAngle, 0));
	}
	
	// Inits the stuff for special phases
	protected virtual void InitSpecialPhase()
	{
	}
	
	// Selects the next special behaviour
	protected virtual void SelectNextSpecialBehaviour()
	{
		currSpecialPhase = Random.Range(firstPhase, firstPhase + 3);
		InitSpecialPhase();
	}
	
	// Player weapons have no hit code of their own
	private void OnTriggerEnter(Collider coll)
	{
		if(HUDManager.Paused) return;
		
		// The boss's own weapons are named "WeaponBoss..." and must not hurt it.
		if(coll.gameObject.name.StartsWith("Weapon") && !coll.gameObject.name.StartsWith("WeaponBoss"))
		{
			WeaponBase wep = coll.gameObject.GetComponent<WeaponBase>();
			bool derailLeft = coll.transform.position.x < transform.position.x;
			// Shields are read before TakeDamage lowers them, so the shot that breaks the shields
			// still counts as deflected.
			bool deflected = shields > 0f && !wep.blockDerail; // Shields make the shot ricochet
			float damage = wep.hpDamage;
			TakeDamage(damage);
			// A deflected shot is told it did 0 damage, even though TakeDamage above took the full
			// amount.
			wep.ApplyDamage(gameObject, deflected ? 0f : damage, derailLeft, 0f);
		}
	}
	
	public Transform GetTransform()
	{
		// Unity's overloaded == makes this true after Destroy, so callers get null instead of
		// touching a destroyed transform.
		return this == null ? null : transform;
	}
	
	public void ApplyDamage(float hp, Vector3 pos)
	{
		TakeDamage(hp);
	}
	
	private void TakeDamage(float damage)
	{
		// Stops a second Die once dead and any damage while leaving.
		if(dead || iWon) return;
		
		if(shields > 0f)
		{
			shields -= damage;
			if(shields >= 0f) return;
			// Overflow carries into the hull: shields 30 hit for 50 end at -20, so the hull takes
			// 20.
			damage = -shields;
			shields = 0f;
		}
		
		hull -= damage;
		if(hull <= 0f)
		{
			Die();
		}
	}
	
	private void Die()
	{
		dead = true;
		
		foreach(BossCircleShooter shooter in circleShooters)
		{
			// Each circle shooter gets its own random fuse of 0.1 to 1.5 s, so they blow up
			// staggered.
			shooter.SetTimeBomb(Random.Range(0.1f, 1.5f));
		}
		
		// A MineralsController must be in the scene; FindObjectOfType returns null otherwise and
		// the loop below throws.
		MineralsController minerals = (MineralsController)FindObjectOfType(typeof(MineralsController));
		for(int i = 0; i < NUM_MINERALS; i++)
		{
			// Each of the 25 drops lands up to 40 units off the boss in x and z, at y 0.
			Vector3 pos = new Vector3(transform.position.x + Random.Range(-40f, 40f), 0f, transform.position.z + Random.Range(-40f, 40f));
			// Level 2 passes 7 as the first argument.
			minerals.SpawnMinerals(3 * bossNumber + 1, 400f, Vector3.zero, transform.position, pos);
		}
		
		BlowUp();
		// Destroy in BlowUp takes effect at the end of the frame, so this call still runs.
		GameController.Current.BossDestroyed();
	}
	
	public virtual void BlowUp()
	{
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(gameObject);
	}
	
	// The player lost his last life: stop attacking and leave
	public void BossWon()
	{
		iWon = true;
	}
	
	// Smallest distance from p to the points, large when there are none
	protected float GetMinDist(List<Vector2> points, Vector2 p)
	{
		float minDist = float.MaxValue;
		foreach(Vector2 point in points)
		{
			float dist = (point - p).magnitude;
			if(dist < minDist)
				minDist = dist;
		}
		return minDist;
	}
}
