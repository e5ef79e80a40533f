using UnityEngine;

/**
 * Base of every enemy ship: shields and hull, damage from the player's weapons, collisions and blowing up.
 */
public class EnemyBase : MonoBehaviour, IEnemy {
	
	public enum CollisionDirection {
		Left,
		Right
	}
	
	private const float BASE_SHIELDS = 30f;
	private const float BASE_HULL = 50f;
	private const float MAX_X = 400f; // Out of the play area sideways
	private const float MAX_Z = 250f; // Below the bottom of the screen
	private const float WEAPON_POWERUP_CHANCE = 0.3f; // Engine core
	private const float SHIELD_POWERUP_CHANCE = 0.08f; // Tzo crystal
	
	// Assigned objects
	public GameObject explosion;
	public AudioClip[] blowUpSounds;
	public GameObject powerupWeapon;
	public GameObject powerupShield;
	
	public bool collisionAvoidance;
	public EnemyBase collidingShip;
	
	protected int shipClass;
	protected float mass;
	protected float shipSpeed;
	protected float minZ = -1700f; // Lower z bound, above the top of the screen
	protected float currLevelPerc;
	protected float shields;
	protected float hull;
	protected bool bigShip;
	protected EnemyBehaviourBase behaviour;
	
	private CollisionDirection collisionDirection;
	private bool underAttack;
	private float timeSinceLastAttack;
	private bool leftSlant;
	private bool leftSlantPending; // SetLeftSlant called before behaviour exists
	private Vector3 lastHitPos;
	private bool blownUp;
	
	protected void Start() {
		currLevelPerc = (float)(GameController.Current.CurrLevel - 1) / (float)GameController.Current.NumLevels;
		shields = BASE_SHIELDS + BASE_SHIELDS * currLevelPerc;
		hull = BASE_HULL + BASE_HULL * currLevelPerc;
		lastHitPos = transform.position;
	}
	
	protected virtual void Update() {
		timeSinceLastAttack += Time.deltaTime;
		
		if (leftSlantPending && behaviour != null) {
			behaviour.SetLeftSlant(leftSlant);
			leftSlantPending = false;
		}
		
		// Left the play area
		Vector3 pos = transform.position;
		if (pos.z < minZ || pos.z > MAX_Z || pos.x < -MAX_X || pos.x > MAX_X) {
			Destroy(gameObject);
		}
	}
	
	protected virtual void OnTriggerEnter(Collider coll) {
		if (HUDManager.Paused) {
			return;
		}
		if (coll.gameObject.name.StartsWith("Weapon") && !coll.gameObject.name.StartsWith("WeaponBoss") && !GameController.OutsideScreen(transform.position)) { // The player's weapons, once I am on the screen
			WeaponBase wep = (WeaponBase)coll.gameObject.GetComponent(typeof(WeaponBase));
			bool derailLeft = coll.transform.position.x < transform.position.x;
			bool deflected = shields > 0f && !wep.blockDerail; // Shields make the shot ricochet
			float damage = wep.hpDamage;
			ApplyDamage(damage, coll.transform.position);
			if (deflected) {
				damage = 0f;
			}
			wep.ApplyDamage(gameObject, damage, derailLeft, shipSpeed);
		}
		else if (coll.gameObject.name.StartsWith("Enemy_")) { // Collision with another enemy ship
			EnemyBase other = (EnemyBase)coll.gameObject.GetComponent(typeof(EnemyBase));
			if (other != null && !bigShip && !collisionAvoidance) {
				collidingShip = other;
				collisionAvoidance = true;
				if (transform.position.x < other.transform.position.x) {
					collisionDirection = CollisionDirection.Left;
				}
				else {
					collisionDirection = CollisionDirection.Right;
				}
			}
		}
		else if (coll.gameObject.name.StartsWith("Rotor")) { // Rammed the player; the ship blows me up itself
			SpaceShipControl.Current.ApplyDamage(mass, transform.position);
		}
	}
	
	public virtual void ShootBullet(int intensity) { }
	
	public virtual void ShootMissile(int intensity) { }
	
	public virtual void ShowVisualEffect() { }
	
	public virtual void OnElementBlowUp(Transform part) { }
	
	public virtual void BlowUp() {
		if (blownUp) {
			return;
		}
		blownUp = true;
		
		Instantiate(explosion, transform.position, transform.rotation);
		GameController.Current.audio.PlayOneShot(PickBlowUpSound());
		JettisonParts();
		Destroy(gameObject);
	}
	
	/**
	 * The ship jettisons a dynamo (mineral), sometimes an engine core and occasionally a tzo crystal
	 */
	private void JettisonParts() {
		Vector3 movement = transform.forward * shipSpeed;
		
		MineralsController minerals = (MineralsController)FindObjectOfType(typeof(MineralsController));
		minerals.SpawnMinerals(shipClass, mass, movement, lastHitPos, transform.position);
		
		if (Random.Range(0f, 1f) < WEAPON_POWERUP_CHANCE) {
			JettisonPowerup(powerupWeapon, movement);
		}
		if (Random.Range(0f, 1f) < SHIELD_POWERUP_CHANCE) {
			JettisonPowerup(powerupShield, movement);
		}
	}
	
	private void JettisonPowerup(GameObject prefab, Vector3 movement) {
		Vector3 deflection = new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f));
		deflection.Normalize();
		GameObject powerup = (GameObject)Instantiate(prefab, transform.position, new Quaternion());
		MineralBehaviour mb = (MineralBehaviour)powerup.GetComponent(typeof(MineralBehaviour));
		mb.Init(null, deflection, movement);
	}
	
	public AudioClip PickBlowUpSound() {
		return blowUpSounds[Random.Range(0, blowUpSounds.Length)];
	}
	
	public float GetShipSpeed() {
		return shipSpeed;
	}
	
	public void SetShipSpeed(float speed) {
		shipSpeed = speed;
	}
	
	public float GetShipMass() {
		return mass;
	}
	
	public bool IsInCollisionAvoidanceMode() {
		return collisionAvoidance && collidingShip != null;
	}
	
	public CollisionDirection GetCollisionDirection() {
		return collisionDirection;
	}
	
	public bool IsUnderAttack() {
		return underAttack;
	}
	
	public void SetIsUnderAttack(bool underAttack) {
		this.underAttack = underAttack;
	}
	
	public float GetTimeSinceLastAttack() {
		return timeSinceLastAttack;
	}
	
	/**
	 * Called on a fresh clone right after Instantiate, before its Start has made the behaviour
	 */
	public void SetLeftSlant(bool slant) {
		leftSlant = slant;
		leftSlantPending = true;
		if (behaviour != null) {
			behaviour.SetLeftSlant(slant);
			leftSlantPending = false;
		}
	}
	
	public Transform GetTransform() {
		if (this == null) {
			return null;
		}
		return transform;
	}
	
	/**
	 * Damage drains the shields first, then the hull
	 */
	public void ApplyDamage(float hp, Vector3 pos) {
		if (hull <= 0f) {
			return;
		}
		lastHitPos = pos;
		underAttack = true;
		timeSinceLastAttack = 0f;
		
		if (shields > 0f) {
			shields -= hp;
			if (shields <= 0f) {
				hull += shields; // What the shields did not take
				shields = 0f;
				if (behaviour is EnemyBehaviourBarrierShieldShip) {
					((EnemyBehaviourBarrierShieldShip)behaviour).ShieldsGone(gameObject);
				}
			}
		}
		else {
			hull -= hp;
		}
		
		if (hull <= 0f) {
			BlowUp();
		}
	}
}
