/*
 * Drives the player's ship as a Unity component. Each frame, Update reads touch or mouse input,
 * moves the ship toward desiredPosition, and fires primary bullets and the selected secondary
 * weapon on separate cooldowns. Hits arrive through OnTriggerEnter, which sorts colliders by name
 * prefix into ApplyDamage (shields first, then hull, then BlowUp) or ConsumeResource (shield,
 * weapon-point and credit rewards). Upgrade progress lives in PlayerPrefs and is read back in
 * Start and StartUp: main weapon level, an ordered chain of nine secondary-weapon unlock flags, a
 * stored bonus-shield buffer, weapon points and credits. Start must run before StartUp, shooting
 * or CalculatePosition, because it builds the lookup tables and finds the child transforms they
 * use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * Sá um um hreyfingu geimskipsins og skot.
 */
public class SpaceShipControl : MonoBehaviour {
	
	/// <summary>
	/// Set in Awake, so it points at the most recently awakened ship; other code reaches the ship
	/// through it.
	/// </summary>
	public static SpaceShipControl Current;
	
#region public constants
	public const float										BASE_SHIELDS = 100;
	public const float										BASE_HULL = 100;
	public const int										MAX_PLAYER_LIVES = 3;
	/// <summary>
	/// Weapon powerups needed for one main-weapon upgrade; ConsumeResource sets weaponsPoints back
	/// to 0 on reaching it.
	/// </summary>
	public const int										NUM_POINTS_TO_MAIN_WEAPON_UPGRADE = 6;
	/// <summary>
	/// Highest secondary-weapon index. It is also the key of the last cost in
	/// secondaryWeaponUpgradePoints, and ShootMissile's final else branch fires for any value
	/// outside 1 to 9.
	/// </summary>
	public const int										MAX_SECONDARY_WEAPON = 10;
	/// <summary>
	/// Used only to decide whether the main-weapon progress label is shown; ShootBullet treats
	/// every level of 8 or above like 8.
	/// </summary>
	public const int										MAX_MAIN_WEAPON = 8;
	/// <summary>
	/// Scales the per-frame distance of the respawn fly-in and of the level-exit flight.
	/// </summary>
	public float											speed = 200f;
#endregion
#region private constants
	/// <summary>
	/// Lerp rate per second used by HandleDesiredPosition; latched limpets lower the working copy
	/// in seekUserFingerSpeed.
	/// </summary>
	private const float										SEEK_USER_FINGER_SPEED = 8.5f;
#endregion
#region private variables
	/// <summary>
	/// When true, Fire1 and Fire2 and the mouse position replace touch count and touch position as
	/// input.
	/// </summary>
	private bool											mouseControlled = false;
	private int												lives = MAX_PLAYER_LIVES;
	/// <summary>
	/// ShootBullet overwrites this for the current main-weapon level, so the inspector value
	/// matters only until the first shot.
	/// </summary>
	public float											secondsBetweenBullets = 0.3f;
	public float											secondsBetweenMissiles = 3;
	/// <summary>
	/// Seconds for the blood overlay to fade in, and again to fade out.
	/// </summary>
	private	float											bloodTime = 5;
	/// <summary>
	/// Minimum seconds the overlay stays fully opaque between the fade-in and the fade-out.
	/// </summary>
	private float											waitBloodTime = 4;
	/// <summary>
	/// Starts high so the first secondary shot is available at once.
	/// </summary>
	private float											timeSinceLastMissile = 999;
	/// <summary>
	/// One-based level. It indexes primaryWeaponShoot[level - 1], picks the firing pattern and
	/// multiplies shield regeneration.
	/// </summary>
	public int												currMainWeaponLevel = 1;
	/// <summary>
	/// Selected secondary weapon, 1 to 10, matching the branches in ShootMissile; loaded from
	/// validAukavopn in Start.
	/// </summary>
	private int												currSecondaryWeapon = 1;
	/// <summary>
	/// Shields regained per second, multiplied by the main-weapon level, so level 3 gives 0.6 per
	/// second.
	/// </summary>
	public float											shieldRegeneration = 0.2f;
	/// <summary>
	/// Touches move and fire only while this is above 0.2. At or below 0.2, each Update adds the
	/// frame time, so setting it to 0 suppresses touch input for about 0.2 seconds.
	/// </summary>
	public float											ignoreNextMovement = 10;
	public Texture2D										blood;
	/// <summary>
	/// Shared timer for the three blood-overlay phases; each phase resets it to 0 when it ends.
	/// </summary>
	private float											currBloodTime = 0;
	private bool											drawBlood = false;
	private bool											waitBlood = false;
	private bool											removeBlood = false;
	public AudioClip[]										shieldHitSounds;
	public AudioClip[]										hitSounds;
	public AudioClip[]										primaryWeaponShoot;
	public AudioClip										audioPrimaryLevelUp;
	public AudioClip										audioSecondaryLevelUp;
	public AudioClip										shieldDown;
	public AudioClip										mineralScoopUp;
	public AudioClip										upgradeScoopUp;
	public AudioClip										shieldScoopUp;
	/// <summary>
	/// Grows by 0.01 every exit-flight frame, so the flight speeds up; Reset puts it back to 0.3.
	/// </summary>
	private float											acceleration = 0.3f; // Hversu hratt geimskipið flýtir sér á brott
	public GameObject										weaponMainBulletPlain;
	public GameObject										weaponMainBulletMedium;
	public GameObject										weaponMainBulletBig;
	public GameObject										weaponSecondMorningStar;
	public GameObject										weaponSecondFireCone;
	public GameObject										weaponSecondFireRing;
	public GameObject										weaponSecondLaser;
	public GameObject										weaponSecondMissileNucular;
	public GameObject										weaponSecondMissilePlain;
	public GameObject										weaponSecondMissileDouble;
	public GameObject										weaponSecondMissileTracking;
	public GameObject										weaponSecondPlasmaTorpedo;
	public GameObject										weaponSecondShatterBall;
	public GameObject										floatUpTextPrototype;
    /// <summary>
    /// Where the ship is placed on reset and on each death, before it flies in.
    /// </summary>
    private Vector3											spawnPos = new Vector3(1.2f, 0, 120);
	/// <summary>
	/// The target position after Start, Reset and the end of the respawn fly-in.
	/// </summary>
	private Vector3											startPos = new Vector3(1.238137f, 0.3565292f, 60.99804f);
    /// <summary>
    /// Child transforms found by name in Start; ShootBullet spawns bullets at their positions.
    /// </summary>
    private Transform										cannonChute1;
    private Transform										cannonChute2;
    private Transform										cannonChute3;
    private Transform										cannonChute4;
    private Transform										cannonChute5;
    private Transform										cannonChute6;
    private Transform										cannonChute1Rear;
    public GameObject										explosion;
	public GameObject										testExplosion;
	/// <summary>
	/// True from BlowUp until the fly-in ends; damage and triggers are ignored meanwhile.
	/// </summary>
	private bool											respawning = false; // Er í respawn cycle
	public LayerMask										bossesMask;
    /// <summary>
    /// After the fly-in ends, the ship stays invulnerable while currRespawnCooldownTime counts up
    /// to this value.
    /// </summary>
    private float											respawnCooldownTime = 3f; // Hversu lengi ég er ónæmur eftir respawn
	public float											showLastResourceTimeLimit = 5.0f; // Hversu lengi ég sýni síðast tekna resource
	/// <summary>
	/// Set on level victory. Update then runs only the exit flight, so no input, damage checks or
	/// regeneration happen.
	/// </summary>
	private bool											exitScene = false; // Til að flýjandi leikmaður verði ekki drepinn
	/// <summary>
	/// Set once the exiting ship's z drops below -925; it gates the NextLevel call.
	/// </summary>
	private bool											hasPassedEndpoint = false;
	/// <summary>
	/// Makes sure NextLevel is called only once per exit.
	/// </summary>
	private bool											betweenLevelCutScene = false;
	private float											waitForExitTimer = 0.0f;
    private bool											gameOver = false;
	/// <summary>
	/// Toggled by the alternating firing patterns to switch between left and right chutes.
	/// </summary>
	private bool											alternateChute = false;
	/// <summary>
	/// Counts 0, 1, 2 for weapon levels 4 to 6 (left, right, rear) and is shared by those levels.
	/// </summary>
	private int												chuteCycle = 0;
	private float											timeSinceLastBullet = 0f;
	/// <summary>
	/// Set from outside. It ends the game-over wait and lets the blood overlay begin fading out.
	/// </summary>
	public bool												bossHasLeftScene = false;
	/// <summary>
	/// Set when no Boss-tagged object remains during game over; exLostTime then counts toward the
	/// 5-second limit.
	/// </summary>
	private bool											lostBeforeBoss = false;
	public float											exLostTime = 0;
	private bool											activated = false;
    /// <summary>
    /// Can exceed BASE_SHIELDS through bonuses and pickups; regeneration only applies below the
    /// base.
    /// </summary>
    private float											shields = 0;
    public  float											hull = 0;
	/// <summary>
	/// Weapon powerups collected toward the next main upgrade; stored under gra_vopnastig.
	/// </summary>
	public int												weaponsPoints = 0;
    /// <summary>
    /// Credits toward the next secondary weapon; stored under graen_peningar and reset to 0
    /// whenever the cost is exceeded.
    /// </summary>
    public  int												credits = 0;
    /// <summary>
    /// Credit cost keyed by the index of the weapon that would be unlocked next; built in Start.
    /// </summary>
    public  Dictionary<int, int>							secondaryWeaponUpgradePoints = null;
	/// <summary>
	/// Rotation saved in Start and reapplied every frame of the respawn fly-in.
	/// </summary>
	private Quaternion										orgRotation;
	private Transform										rotor = null;
	private float											rotorBladeSpeed = 362f;
	private bool											scoopingUpMinerals = false;
	private ShieldEffectModule								shieldBubble = null;
	private NoShieldsHitEffect								noShields = null;
	private float											currRespawnCooldownTime = 0f;
	private bool											invulnerable = false; // Er ónæmur eftir respawn
	/// <summary>
	/// Target the ship eases toward in HandleDesiredPosition; written by input, resets, respawn and
	/// deactivation.
	/// </summary>
	private Vector3											desiredPosition;
	/// <summary>
	/// Every live entry slows the ship by a factor of 0.8 through CalcLimpetsSpeed.
	/// </summary>
	private List<GameObject>								limpets		= new List<GameObject>(); // Limpets that are latched onto me
	private float											seekUserFingerSpeed = SEEK_USER_FINGER_SPEED;
	/// <summary>
	/// Maps screen-height percentages 0, 5, ..., 100 to depths that CalculatePosition interpolates
	/// and passes to ScreenToWorldPoint.
	/// </summary>
	private Dictionary<int, float>							gridPoints = null;
	/// <summary>
	/// Set only on level 4 and cleared again when Update stops it.
	/// </summary>
	private ParticleSystem									gravityEngine = null;
	private bool											demoMode = false; // True þegar leikur er í demo mode
	private bool											demoOverrideShoot = false; // True til að ýta á hleðja hnappinn í demo mode
	/// <summary>
	/// Each full-version prompt is shown at most once in the lifetime of this component.
	/// </summary>
	private bool											hasAskedToBuyFullVersionPrimary = false;
	private bool											hasAskedToBuyFullVersionSecondary = false;
	private bool											mobile = true;
	private long											triggerCount = 0;
	/// <summary>
	/// Hash of the last consumed object, so a second trigger from the same object gives no second
	/// reward.
	/// </summary>
	private int												lastConsumableHashCode = 0;
#endregion
#region public properties...
	/// <summary>
	/// Returns the highest secondary unlocked in chain order, not the selected one (see
	/// GetWeaponInUse). With flags 2 and 3 set and 4 unset, it returns 4 - 1 = 3; with all set, 11
	/// - 1 = 10.
	/// </summary>
	public int CurrSecondaryWeapon {
		get {
			return GetNextSecondaryWeaponInLine() - 1;
		}
	}
	/// <summary>
	/// The setter does not clamp, so callers can push shields above or below the base.
	/// </summary>
	public float Shields {
		get { return shields; }
		set { shields = value; }
	}
	public float Hull {
		get { return hull; }
	}
	public bool Invulnerable {
		set { invulnerable = value; }
	}
	public bool ExitScene {
		get { return exitScene; }
	}
	public int Lives {
		get { return lives; }
		set { lives = value; }
	}
	/// <summary>
	/// Together with TimeBetweenSecondary, lets other code show the secondary-weapon cooldown.
	/// </summary>
	public float TimeSinceSecondary {
		get { return timeSinceLastMissile; }
	}
	public float TimeBetweenSecondary {
		get { return secondsBetweenMissiles; }
	}
	public bool DemoMode {
		get { return demoMode; }
		set { demoMode = value; }
	}
	public bool DemoOverrideShoot {
		set { demoOverrideShoot = value; }
	}
	/**
	 * Skipið er bara virkt þegar texti hverfur þegar nýtt level byrjar
	 */
	public bool Activated {
		// The ship only reacts to input while this is true.
		get {
			return activated;
		}
		set {
			activated = value;
			if (!value) {
				// Freezing the target at the current position stops the ship where it is instead
				// of letting it glide on.
				desiredPosition = transform.position; // Stöðva skip á miðskjánum
			}
		}
	}
#endregion
	
	private void Awake() {
		// Runs before any Start, so other components can use Current in their own Start.
		Current = this;
	}
	
	/**
	 * Resetta skipið
	 */
	private void Start() {
		mouseControlled = true;
		mouseControlled = false; // Deactivate for now
		mobile = true;
		// In the editor the mouse always drives the ship, whatever the lines above set.
		if (Application.isEditor) {
			mouseControlled = true;
		}
		
		bossHasLeftScene = false;
		lostBeforeBoss = false;
		exLostTime = 0;
		
		// The ship eases from wherever it spawned toward startPos.
		desiredPosition = startPos;
		
		// Update spins this child every frame once the ship is started or activated.
		rotor = gameObject.transform.Find("RotorsRotor");
		
		shieldBubble = (ShieldEffectModule)gameObject.GetComponent(typeof(ShieldEffectModule));
		noShields = (NoShieldsHitEffect)GetComponent(typeof(NoShieldsHitEffect));
		
		orgRotation = transform.rotation;

		// Finds the seven chutes by child name; ShootBullet and ShootMissile read their positions.
		cannonChute1 = transform.Find("CannonChute1");
	  	cannonChute2 = transform.Find("CannonChute2");
	  	cannonChute3 = transform.Find("CannonChute3");
       	cannonChute4 = transform.Find("CannonChute4");
       	cannonChute5 = transform.Find("CannonChute5");
       	cannonChute6 = transform.Find("CannonChute6");
       	cannonChute1Rear = transform.Find("CannonChute1Rear");
		
		// GetNextSecondaryWeaponInLine returns 2 to 11, so the keys looked up are 2 to 10. There
		// is no key 11, which ends the unlock chain. ConsumeResource requires credits to be
		// strictly greater than the cost.
		secondaryWeaponUpgradePoints = new Dictionary<int, int>();
		secondaryWeaponUpgradePoints[1] = 4000;
		secondaryWeaponUpgradePoints[2] = 4500;
		secondaryWeaponUpgradePoints[3] = 5000;
		secondaryWeaponUpgradePoints[4] = 5500;
		secondaryWeaponUpgradePoints[5] = 6000;
		secondaryWeaponUpgradePoints[6] = 6500;
		secondaryWeaponUpgradePoints[7] = 7000;
		secondaryWeaponUpgradePoints[8] = 7500;
		secondaryWeaponUpgradePoints[9] = 8000;
		secondaryWeaponUpgradePoints[MAX_SECONDARY_WEAPON] = 16000;

		// Filled at every fifth percent from 0 to 100; CalculatePosition relies on exactly these
		// keys.
		gridPoints = new Dictionary<int, float>();

		gridPoints[0] = 304.3633f;
		gridPoints[5] = 308.5335f;
		gridPoints[10] = 313.9220f;
		gridPoints[15] = 320.4087f;
		gridPoints[20] = 327.2657f;
		gridPoints[25] = 335.8672f;
		gridPoints[30] = 345.7413f;
		gridPoints[35] = 357.3671f;
		gridPoints[40] = 370.2504f;
		gridPoints[45] = 385.1547f;
		gridPoints[50] = 402.9460f;
		gridPoints[55] = 422.8702f;
		gridPoints[60] = 445.0569f;
		gridPoints[65] = 471.4994f;
		gridPoints[70] = 500.6786f;
		gridPoints[75] = 537.1664f;
		gridPoints[80] = 577.9620f;
		gridPoints[85] = 625.2936f;
		gridPoints[90] = 680.1066f;
		gridPoints[95] = 749.8493f;
		gridPoints[100] = 823.2891f;

		// Seeds the unlock flags on the first run only: the base missile starts unlocked and the
		// other nine locked. Values already stored are kept.
		if (!PlayerPrefs.HasKey("rotorVopnSkeyti")) {
			PlayerPrefs.SetInt("rotorVopnSkeyti", 1);
		}
	 	if (!PlayerPrefs.HasKey("rotorVopnTvofaltSkeyti")) { // Fyrstu level upp´aukavopnið
			PlayerPrefs.SetInt("rotorVopnTvofaltSkeyti", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVopnLeitarskeyti")) {
			PlayerPrefs.SetInt("rotorVopnLeitarskeyti", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVopnEldhringur")) {
			PlayerPrefs.SetInt("rotorVopnEldhringur", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVopnMolbrotsflaug")) {
			PlayerPrefs.SetInt("rotorVopnMolbrotsflaug", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVoptnEldkastari")) {
			PlayerPrefs.SetInt("rotorVoptnEldkastari", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVopnRafefnabolti")) {
			PlayerPrefs.SetInt("rotorVopnRafefnabolti", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVopnJonageisli")) {
			PlayerPrefs.SetInt("rotorVopnJonageisli", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVopnMorgunstjarnan")) {
			PlayerPrefs.SetInt("rotorVopnMorgunstjarnan", 0);
		}
		if (!PlayerPrefs.HasKey("rotorVopnKjarnorkuskeyti")) {
			PlayerPrefs.SetInt("rotorVopnKjarnorkuskeyti", 0);
		}
		// Selects the base missile on the first run.
		if (!PlayerPrefs.HasKey("validAukavopn")) {
			PlayerPrefs.SetInt("validAukavopn", 1);
		}
		// Restores the persisted main-weapon level and the selected secondary weapon.
		currMainWeaponLevel = PlayerPrefs.GetInt("reachedMainWeapon", 1);
		currSecondaryWeapon = PlayerPrefs.GetInt("validAukavopn", 1);
	}
	
	/// <summary>
	/// Writes starting values for reached level, background colour, main-weapon level, selected
	/// secondary, bonus shield and all ten weapon flags. Weapon points and credits are not touched.
	/// </summary>
	private void Purge() {
		PlayerPrefs.SetInt("reachedLevel", 1);
		PlayerPrefs.SetInt("backgroundColor", 0);
		PlayerPrefs.SetInt("reachedMainWeapon", 1);
		PlayerPrefs.SetInt("validAukavopn", 1);
		PlayerPrefs.SetFloat("keypturSkjoldur", 0f);
		PlayerPrefs.SetInt("rotorVopnSkeyti", 1);
		PlayerPrefs.SetInt("rotorVopnTvofaltSkeyti", 0);
		PlayerPrefs.SetInt("rotorVopnLeitarskeyti", 0);
		PlayerPrefs.SetInt("rotorVopnEldhringur", 0);
		PlayerPrefs.SetInt("rotorVopnMolbrotsflaug", 0);
		PlayerPrefs.SetInt("rotorVoptnEldkastari", 0);
		PlayerPrefs.SetInt("rotorVopnRafefnabolti", 0);
		PlayerPrefs.SetInt("rotorVopnJonageisli", 0);
		PlayerPrefs.SetInt("rotorVopnMorgunstjarnan", 0);
		PlayerPrefs.SetInt("rotorVopnKjarnorkuskeyti", 0);
	}
	
    /**
     * Láta skipið byrja ferðina
     */
    public void StartUp() {
        // Starts shields at base plus any stored bonus: with keypturSkjoldur at 25, shields begin
        // at 125. A stored value of 0 or less is deleted instead, so later code sees no bonus.
        activated = true;
		shields = BASE_SHIELDS;
		if (PlayerPrefs.HasKey("keypturSkjoldur")) {
			if (PlayerPrefs.GetFloat("keypturSkjoldur", 0f) <= 0f) {
				PlayerPrefs.DeleteKey("keypturSkjoldur");
			}
			else {
				shields += PlayerPrefs.GetFloat("keypturSkjoldur", 0f);
			}
		}
		hull = BASE_HULL;
		// Carries collected weapon points and credits over from the last save.
		if (PlayerPrefs.HasKey("gra_vopnastig")) {
			weaponsPoints = PlayerPrefs.GetInt("gra_vopnastig", 0);
		}
		if (PlayerPrefs.HasKey("graen_peningar")) {
			credits = PlayerPrefs.GetInt("graen_peningar", 0);
		}
		
		// Activate the gravity beam, if on the correct level
		if (GameController.Current.CurrLevel == 4) { // Gravity Beam
			// Child path lookup; Update stops this effect once 40% of the level time has passed.
			gravityEngine = (ParticleSystem)transform.Find("RotorsRotor/GravityEngine").gameObject.GetComponent(typeof(ParticleSystem));
			gravityEngine.Play();
		}
		else {
			gravityEngine = null;
		}
    }
	
	/// <summary>
	/// Puts the ship back at spawnPos and clears all exit, respawn and game-over flags. With
	/// betweenLevels true, lives and weaponsPoints carry over; otherwise they return to their
	/// starting values.
	/// </summary>
	public void Reset(bool betweenLevels) {
		desiredPosition = startPos;
		exitScene = false;
		hasPassedEndpoint = false;
		betweenLevelCutScene = false;
        activated = false;
		waitForExitTimer = 0.0f;
        acceleration = 0.3f; // reset acceleration
		respawning = false;
		bossHasLeftScene = false;
		lostBeforeBoss = false;
		exLostTime = 0;
        invulnerable = false;
        hull = BASE_HULL;
		// Stores shields above 100 as the bonus for the next StartUp: shields 130 store 30.
		// Shields below 100 store a negative value, which StartUp then deletes.
		if (PlayerPrefs.HasKey("keypturSkjoldur")) { // Bónus skipt út
			PlayerPrefs.SetFloat("keypturSkjoldur", shields - 100f); // Track þennan extra buffer svo að skjöldurinn skili sér alveg fyrir næsta level
		}
		// Runs after the bonus is saved, so topping up to base does not change the stored buffer.
		if (shields < BASE_SHIELDS) {
			shields = BASE_SHIELDS;
		}
        transform.position = spawnPos;
		if (!betweenLevels) {
        	lives = MAX_PLAYER_LIVES;
			weaponsPoints = 0;
		}
	}
	
	/**
	 * Láta skipið hverfa af skjánum þegar borið er að level end
	 */
	public void ExitSceneAfterLevelVictory() {
		// ScoopingUpMinerals makes ApplyDamage ignore all damage, and only this method clears it
		// again.
		scoopingUpMinerals = false;
		exitScene = true;
	}
	
	/// <summary>
	/// From now on ApplyDamage only plays a shield sound until ExitSceneAfterLevelVictory runs.
	/// </summary>
	public void ScoopingUpMinerals() {
		scoopingUpMinerals = true;
	}
	
	/// <summary>
	/// Draws the blood overlay as three phases in order: fade in over bloodTime, hold opaque, fade
	/// out over bloodTime. OnGUI can run several times per frame, so the timer advances only on
	/// Repaint events. Halfway through the fade-in (2.5 of 5 seconds) alpha is 0.5.
	/// </summary>
	private void OnGUI() {
		if (drawBlood) {
			float perc = currBloodTime / bloodTime;
			GUI.color = new Color(1, 1, 1, perc);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
			// Puts GUI.color back to opaque white so later GUI drawing is not tinted.
			GUI.color = new Color(1, 1, 1, 1);
			if (Event.current.type == EventType.Repaint) {
				currBloodTime += Time.deltaTime;
			}
			if (currBloodTime >= bloodTime) {
				drawBlood = false;
				currBloodTime = 0;
				waitBlood = true;
			}
		}
		else if (waitBlood) {
			if (Event.current.type == EventType.Repaint) {
				currBloodTime += Time.deltaTime;
			}
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
			// The hold ends only after waitBloodTime seconds and, in addition, while the level
			// clock is below levelTime or once the boss has left.
			if (currBloodTime >= waitBloodTime && (GameController.Current.currLevelTime < GameController.Current.levelTime || bossHasLeftScene == true)) {
				waitBlood = false;
				currBloodTime = 0;
				removeBlood = true;
			}
		}
		else if (removeBlood) {
			// Alpha runs from 1 down to 0 as the timer climbs toward bloodTime.
			float perc = 1 - (currBloodTime / bloodTime);
			GUI.color = new Color(1, 1, 1, perc);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blood);
			GUI.color = new Color(1, 1, 1, 1);
			if (Event.current.type == EventType.Repaint) {
				currBloodTime += Time.deltaTime;
			}
			if (currBloodTime >= bloodTime) {
				removeBlood = false;
				currBloodTime = 0;
			}
		}
	}
	
	/**
	 * Uppfæra í hverjum frame
	 */
	void Update() {
		
		// If hud is paused
		if (HUDManager.Paused) {
			// While paused, only demo mode keeps moving and firing primary bullets; missiles,
			// regeneration and damage checks wait.
			if (demoMode) {
				HandleDesiredPosition();
				// --- Skjóta skot
				HandleShootBullets();
				timeSinceLastBullet += Time.deltaTime;
			}
			
			return;
		}
		
		// Before activation the ship does not move or fire; the rotor only starts spinning once
		// the game has semi-started.
		if (!activated && !demoMode) {
			if (GameController.Current.SemiStarted) {
				rotor.transform.Rotate(0, (rotorBladeSpeed + (GameController.Current.CurrLevel * 100)) * Time.deltaTime, 0); // Geimskip fer á fullri ferð eftir viss tíma frá fyrst snertingu
			}
			return;
		}
		// Rotor speed rises by 100 degrees per second per level: level 3 spins at 362 + 300 = 662.
		rotor.transform.Rotate(0, (rotorBladeSpeed + (GameController.Current.CurrLevel * 100)) * Time.deltaTime, 0); // Geimskip fer á fullri ferð
		
		// On level 4 the gravity effect stops once more than 40% of the level time has passed;
		// clearing the field makes this run once.
		if (gravityEngine != null && GameController.Current.CurrLevel == 4) {
			float perc = GameController.Current.currLevelTime / GameController.Current.levelTime;
			if (perc > 0.4f) {
				gravityEngine.Stop();
				gravityEngine = null;
			}
		}
		
		// Passing z -925 during the exit marks the endpoint, and finger-seek speed drops back to
		// its unslowed value.
		if (transform.position.z < -925 && exitScene && !hasPassedEndpoint) {
			seekUserFingerSpeed = SEEK_USER_FINGER_SPEED;
			hasPassedEndpoint = true;
        }
		
        // During game over, Update returns here every frame. It waits until either the boss
        // reports leaving, which calls GameOver(false), or no Boss-tagged object remains and then
        // more than 5 seconds pass, which calls GameOver(true).
        if (gameOver && !demoMode) { // Ef lifum er lokið
			if (bossHasLeftScene || exLostTime > 5.0f) { // Ef taphlutinn hefur verið að fara burt en hefur ekki tekið of langan tíma að fara burt
				exLostTime = 0;
				bool showCutScenes = !bossHasLeftScene;
				bossHasLeftScene = false; // Ekki láta GameOver kallið endurtaka sig eftir 5 sekúndur
				respawning = false;
				invulnerable = false;
	            gameOver = false;
				GameOver(showCutScenes);
			}
			else if (lostBeforeBoss) { // Ef hann var kominn fram og tapaði, tíminn byrjar að telja...
				exLostTime += Time.deltaTime;
			}
			else if (GameObject.FindGameObjectsWithTag("Boss").Length == 0) { // Ef hann er farinn...
				lostBeforeBoss = true;
			}
            return;
        }
		
        // The fly-in moves the ship each frame until its world z is at or below 60, then restores
        // full hull and shields and sets the target to startPos.
        if (respawning && !demoMode) { // Eftir respawn hreyfingu er lokið
            if (transform.position.z > 60.0f) { // Ekki fljúga alveg út úr skjánum, hætta þar sem waitAtEndPos er
                float dist = 0.2f * Time.deltaTime * speed;
                transform.Translate(0, 0, dist);
                transform.rotation = orgRotation;
            }
            else {
                respawning = false;
                hull = BASE_HULL;
                shields = BASE_SHIELDS;
				desiredPosition = startPos;
                currRespawnCooldownTime = 0f;
            }
            return;
        }
		
		// Once the post-respawn cooldown has run out, a line is cast from 300 units above the ship
		// down to it against bossesMask. A hit means the ship is inside a boss and takes 2000
		// damage, which destroys it whenever shields are below 1900. invulnerable is cleared
		// first, so the damage lands.
		if (invulnerable && !respawning && currRespawnCooldownTime >= respawnCooldownTime) { // Finna bossa að berjast við eftir respawn
			invulnerable = false;
            currRespawnCooldownTime = 0f;
			
	        RaycastHit hit = new RaycastHit();
            // Level 2 makes this check for each BreakApartModule-tagged object instead of a single
            // Boss-tagged object.
            if (GameController.Current.CurrLevel != 2) { // Ekki Thunderous One sem er í mörgum pörtum í staðinn fyrir einn heilan boss
				
				GameObject boss = GameObject.FindWithTag("Boss"); // tag er líka notað í öðrum bossum
	            if (boss != null) {
	                Vector3 raycastPos = new Vector3(transform.position.x, transform.position.y + 300, transform.position.z);
	                if (Physics.Linecast(raycastPos, transform.position, out hit, bossesMask) == true) { // Consider using a pipe, surrounding the player. Linecast crosses the rays that would otherwise be emitted.
	                    ApplyDamage(2000f, transform.position);
	                }
	            }
			}
			else { // Thunderous One senda út boss merki, en er ekki boss eins og er
				GameObject[] gos = GameObject.FindGameObjectsWithTag("BreakApartModule");
				foreach (GameObject go in gos) {
		            if (go != null) {
		                Vector3 raycastPos = new Vector3(transform.position.x, transform.position.y + 300, transform.position.z);
		                if (Physics.Linecast(raycastPos, transform.position, out hit, bossesMask) == true) { // Consider using a pipe, surrounding the player. Linecast crosses the rays that would otherwise be emitted.
		                    ApplyDamage(2000f, transform.position);
		                }
		            }
				}
			}
        }
		// Counting starts only after the fly-in, because the respawning branch returns earlier;
		// invulnerability therefore lasts about respawnCooldownTime seconds after the ship reaches
		// z 60.
		if (invulnerable) {
	        currRespawnCooldownTime += Time.deltaTime;
		}
		
		// The exit waits 3 seconds, then moves forward faster each frame. The first moving frame
		// covers 0.3 * 200 * deltaTime, which is 60 * deltaTime. NextLevel is called once, after
		// the endpoint is passed.
		if (exitScene) { // Fljúga í burt þar sem level er búið
			waitForExitTimer += Time.deltaTime; // Leyfa því að velta sér yfir endaskipti áður en skipið flýgur á brott
			if (waitForExitTimer > 3.0f) {
				float dist = acceleration * Time.deltaTime * speed;
				acceleration += 0.01f;
				transform.Translate(0, 0, dist);
	            if (hasPassedEndpoint && !betweenLevelCutScene) {
					betweenLevelCutScene = true;
		            GameController.Current.NextLevel();
	            }
			}
            return;
        }
		
        bool shoot = false;
        if (!demoMode) {
	        // Any touch counts as fire; with the mouse, Fire1 decides instead.
	        shoot = Input.touches.Length > 0;
		 	if (mouseControlled) { // To control with mouse in editor
				shoot = Input.GetButton("Fire1");
			}
		}
        // --- activation - first movement
		if (shoot && ignoreNextMovement > 0.2f) { // Ignore the very first touch after the activation
			HandleShootBullets();
			Vector2 pos = (Vector2)Input.mousePosition;
			if (!mouseControlled) {
				pos = Input.touches[0].position;
			}
			CalculatePosition(pos);
		}
		else if (demoOverrideShoot) {
			HandleShootBullets();
		}
		if (ignoreNextMovement <= 0.2f) {
			ignoreNextMovement += Time.deltaTime;
		}

		HandleDesiredPosition();
		
	 	// --- Skjóta flugskeyti
		bool powerButton = Input.touches.Length > 1;
		if (mouseControlled) {
			powerButton = Input.GetButton("Fire2");
		}
	 	// After a missile the timer returns to 0 and must reach secondsBetweenMissiles again
	 	// before the next one.
	 	if (powerButton && timeSinceLastMissile >= secondsBetweenMissiles) {
	 		ShootMissile();
			timeSinceLastMissile = 0;
	 	}
		
		// Timers advance after the shot checks, so a shot taken this frame leaves its timer at one
		// frame's time.
		timeSinceLastBullet += Time.deltaTime;
		timeSinceLastMissile += Time.deltaTime;
		
		// Shield regeneration
		if (shields < BASE_SHIELDS) {
			// At level 2 shields rise by 0.4 per second until they reach 100. Shields already
			// above 100 from bonuses are left as they are.
			shields += Time.deltaTime * (shieldRegeneration * currMainWeaponLevel);
			if (shields > BASE_SHIELDS) {
				shields = BASE_SHIELDS;
			}
		}
	}
	
	/// <summary>
	/// ShootBullet also rewrites secondsBetweenBullets, so an interval change from a level-up takes
	/// effect after the next shot.
	/// </summary>
	private void HandleShootBullets() {
		if (timeSinceLastBullet >= secondsBetweenBullets) {
	        ShootBullet();
			timeSinceLastBullet = 0;
		}
	}
	
	private void HandleDesiredPosition() {
		// Lerp with t = deltaTime * speed closes a fixed share of the remaining gap each frame: at
		// 0.02 s and 8.5, that is 17%. Limpets make the move slower.
		if (Vector3.Distance(transform.position, desiredPosition) > 0.001f) { // Flýta ferðina að fingurnum
			transform.position = Vector3.Lerp(transform.position, desiredPosition, Time.deltaTime * seekUserFingerSpeed); // Færir geimskipið hægt og rólega upp þar sem fingurinn er -- verður að senda vector3 en ekki vector2 sem fæst frá Input.mousePosition, ekki láta Input fallið virka!!!
		}
	}
	
	/**
	 * Reikna stefnuna sem geimskipið á að taka miðað við fingurinn á skjánum
	 */
	public void CalculatePosition(Vector2 pos) {
		// Points outside the screen are ignored and the target keeps its old value.
		if (pos.x >= 0 && pos.x <= Screen.width && pos.y >= 0 && pos.y <= Screen.height) {
			
			// Turns the touch height into a whole percentage from 0 to 100.
			float inByPerc = pos.y / Screen.height;
			int rounded = (int) Mathf.Round(inByPerc * 100);
			
			// gridTop is the percentage rounded down to a multiple of 5, and adjustment is its
			// last digit. For 47, adjustment is 7 and gridTop is 47 - 7 + 5 = 45; for 43, gridTop
			// is 40.
			int adjustment = rounded % 10;
			
			int gridTop = rounded;
			if (adjustment >= 5) {
				gridTop = gridTop - adjustment + 5;
			}
			else {
				gridTop -= adjustment;
			}
			
			float adjustedZ = gridPoints[gridTop];
			
			// Interpolates toward the next grid key by 0.2 per percent past gridTop. For 47 that
			// gives 0.4 * gridPoints[50] + 0.6 * gridPoints[45] = 392.27. The gridTop < 100 check
			// keeps gridTop + 5 a valid key.
			if (adjustment != 0 && gridTop < 100 && gridTop >= 0) {
				if (adjustment == 1) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.2f) + (adjustedZ * 0.8f));
				}
				else if (adjustment == 2) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.4f) + (adjustedZ * 0.6f));
				}
				else if (adjustment == 3) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.6f) + (adjustedZ * 0.4f));
				}
				else if (adjustment == 4) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.8f) + (adjustedZ * 0.2f));
				}

				else if (adjustment == 6) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.2f) + (adjustedZ * 0.8f));
				}
				else if (adjustment == 7) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.4f) + (adjustedZ * 0.6f));
				}
				else if (adjustment == 8) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.6f) + (adjustedZ * 0.4f));
				}
				else if (adjustment == 9) {
					adjustedZ = ((gridPoints[gridTop + 5] * 0.8f) + (adjustedZ * 0.2f));
				}
			}
			
			// The interpolated depth plus 30 becomes the z distance for ScreenToWorldPoint; for
			// 47% that is 422.27.
			Vector3 wolrdPos = GameController.Camera.ScreenToWorldPoint(new Vector3(pos.x, pos.y, (adjustedZ + 30)));
			
			// Only the world x and z are taken; the ship keeps its current height.
			desiredPosition = new Vector3(wolrdPos.x, transform.position.y, wolrdPos.z);
		}
	}
	
	/// <summary>
	/// Horizontal distance still to travel toward the target.
	/// </summary>
	public float GetXDistToDesiredPosition() {
		return Mathf.Abs(transform.position.x - desiredPosition.x);
	}

    /**
     * Skýtur skoti úr geimskipinu.
     */
    void ShootBullet() {
		// primaryWeaponShoot needs a clip for every reachable level, because the level is used as
		// a one-based index.
		GameController.Current.audio.PlayOneShot(primaryWeaponShoot[currMainWeaponLevel - 1]);

		if (currMainWeaponLevel == 1) {
			WeaponBullet.HPDamage = 32.0f;
			secondsBetweenBullets = 0.45f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			if (alternateChute) {
	            Instantiate(weaponMainBulletPlain, cannonChute1.position, forward);
			}
			else {
		        Instantiate(weaponMainBulletPlain, cannonChute2.position, forward);
			}
			alternateChute = !alternateChute; // Toggle
		}
		
		else if (currMainWeaponLevel == 2) {
			WeaponBullet.HPDamage = 32.0f;
			secondsBetweenBullets = 0.4f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			if (alternateChute) {
				GameObject bullet = (GameObject)Instantiate(weaponMainBulletPlain, cannonChute1.position, forward);
				bullet.transform.localScale *= 1.25f;
			}
			else {
		        Quaternion backward = new Quaternion();
		        backward.eulerAngles = new Vector3(0, 180, 0);
				
				GameObject bullet = (GameObject)Instantiate(weaponMainBulletPlain, cannonChute2.position, forward);
				bullet.transform.localScale *= 1.25f;
				
				GameObject bullet2 = (GameObject)Instantiate(weaponMainBulletPlain, cannonChute1Rear.position, backward);
				bullet2.transform.localScale *= 1.25f;
			}
			alternateChute = !alternateChute; // Toggle
		}
		
		else if (currMainWeaponLevel == 3) {
			WeaponBullet.HPDamage = 62.0f;
			secondsBetweenBullets = 0.35f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			
			Quaternion forwardPlus20 = new Quaternion();
	        forwardPlus20.eulerAngles = new Vector3(0, 20, 0);

	        Quaternion forwardMinus20 = new Quaternion();
	        forwardMinus20.eulerAngles = new Vector3(0, -20, 0);
			
			Quaternion backward = new Quaternion();
	        backward.eulerAngles = new Vector3(0, 180, 0);
			
			if (alternateChute) {
				
	            Instantiate(weaponMainBulletMedium, cannonChute1.position, forward);
	            Instantiate(weaponMainBulletMedium, cannonChute3.position, forwardPlus20);
			}
			else {
	            Instantiate(weaponMainBulletMedium, cannonChute2.position, forward);
	            Instantiate(weaponMainBulletMedium, cannonChute4.position, forwardMinus20);
	            Instantiate(weaponMainBulletMedium, cannonChute1Rear.position, backward);
			}
			alternateChute = !alternateChute; // Toggle
		}
		
		else if (currMainWeaponLevel == 4) {
			WeaponBullet.HPDamage = 93.0f;
			secondsBetweenBullets = 0.3f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			
	        Quaternion backward = new Quaternion();
	        backward.eulerAngles = new Vector3(0, 180, 0);
			
			// Each shot uses the next of three chutes in turn: left, right, rear.
			if (chuteCycle == 0) {
				GameObject bullet = (GameObject)Instantiate(weaponMainBulletMedium, cannonChute1.position, forward);
				bullet.transform.localScale *= 1.25f;
			}
			else if (chuteCycle == 1) {
				GameObject bullet = (GameObject)Instantiate(weaponMainBulletMedium, cannonChute2.position, forward);
				bullet.transform.localScale *= 1.25f;
			}
			else {
				GameObject bullet2 = (GameObject)Instantiate(weaponMainBulletMedium, cannonChute1Rear.position, backward);
				bullet2.transform.localScale *= 1.25f;
			}
			// Wraps after 2, giving the cycle 0, 1, 2, 0.
			chuteCycle++;
			if (chuteCycle > 2) {
				chuteCycle = 0;
			}
		}
		else if (currMainWeaponLevel == 5) {
			WeaponBullet.HPDamage = 93.0f;
			secondsBetweenBullets = 0.25f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			
	        Quaternion backward = new Quaternion();
	        backward.eulerAngles = new Vector3(0, 180, 0);
			
			if (chuteCycle == 0) {
				GameObject bullet = (GameObject)Instantiate(weaponMainBulletMedium, cannonChute1.position, forward);
				bullet.transform.localScale *= 1.5f;
			}
			else if (chuteCycle == 1) {
				GameObject bullet = (GameObject)Instantiate(weaponMainBulletMedium, cannonChute2.position, forward);
				bullet.transform.localScale *= 1.5f;
			}
			else {
				GameObject bullet2 = (GameObject)Instantiate(weaponMainBulletMedium, cannonChute1Rear.position, backward);
				bullet2.transform.localScale *= 1.5f;
			}
			chuteCycle++;
			if (chuteCycle > 2) {
				chuteCycle = 0;
			}
		}
		else if (currMainWeaponLevel == 6) {
			WeaponBullet.HPDamage = 93.0f;
			secondsBetweenBullets = 0.11f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			
	        Quaternion backward = new Quaternion();
	        backward.eulerAngles = new Vector3(0, 180, 0);
			
			if (chuteCycle == 0) {
	            Instantiate(weaponMainBulletBig, cannonChute1.position, forward);
			}
			else if (chuteCycle == 1) {
	            Instantiate(weaponMainBulletBig, cannonChute2.position, forward);
			}
			else {
	            Instantiate(weaponMainBulletBig, cannonChute1Rear.position, backward);
			}
			chuteCycle++;
			if (chuteCycle > 2) {
				chuteCycle = 0;
			}
		}
		else if (currMainWeaponLevel == 7) {
			WeaponBullet.HPDamage = 100.0f;
			secondsBetweenBullets = 0.11f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			
			Quaternion forwardPlus20 = new Quaternion();
	        forwardPlus20.eulerAngles = new Vector3(0, 20, 0);

	        Quaternion forwardMinus20 = new Quaternion();
	        forwardMinus20.eulerAngles = new Vector3(0, -20, 0);
			
			Quaternion backward = new Quaternion();
	        backward.eulerAngles = new Vector3(0, 180, 0);
			
			if (alternateChute) {
	            Instantiate(weaponMainBulletBig, cannonChute1.position, forward);
			}
			else {
	            Instantiate(weaponMainBulletBig, cannonChute2.position, forward);
			}
			alternateChute = !alternateChute;
			
			if (alternateChute) {
	            Instantiate(weaponMainBulletBig, cannonChute3.position, forwardPlus20);
			}
			else {
	            Instantiate(weaponMainBulletBig, cannonChute4.position, forwardMinus20);
	            Instantiate(weaponMainBulletBig, cannonChute1Rear.position, backward);
			}
		}
		else if (currMainWeaponLevel >= 8) {
			WeaponBullet.HPDamage = 100.0f;
			secondsBetweenBullets = 0.11f;
			Quaternion forward = new Quaternion();
	        forward.eulerAngles = new Vector3(0, 0, 0);
			
			Quaternion forwardPlus20 = new Quaternion();
	        forwardPlus20.eulerAngles = new Vector3(0, 20, 0);

	        Quaternion forwardMinus20 = new Quaternion();
	        forwardMinus20.eulerAngles = new Vector3(0, -20, 0);
			
			Quaternion backwardMinus20 = new Quaternion();
	        backwardMinus20.eulerAngles = new Vector3(0, 160, 0);
			Quaternion backwardPlus20 = new Quaternion();
	        backwardPlus20.eulerAngles = new Vector3(0, 200, 0);
			
			Quaternion backward = new Quaternion();
	        backward.eulerAngles = new Vector3(0, 180, 0);
			
			if (alternateChute) {
	            Instantiate(weaponMainBulletBig, cannonChute1.position, forward);
	            Instantiate(weaponMainBulletBig, cannonChute2.position, forward);
			}
			else {
	            Instantiate(weaponMainBulletBig, cannonChute5.position, backwardMinus20);
	            Instantiate(weaponMainBulletBig, cannonChute6.position, backwardPlus20);
	            Instantiate(weaponMainBulletBig, cannonChute1Rear.position, backward);
			}
			alternateChute = !alternateChute;
			
	        Instantiate(weaponMainBulletBig, cannonChute3.position, forwardPlus20);
	        Instantiate(weaponMainBulletBig, cannonChute4.position, forwardMinus20);
		}
    }

    /**
     * Skýtur aukavopninu sem er í notkun
     */
    void ShootMissile() {
        if (currSecondaryWeapon == 1) {
            Quaternion rotation = new Quaternion();
            rotation.eulerAngles = new Vector3(0, 0, 0);
            Instantiate(weaponSecondMissilePlain, transform.position, rotation);
        }
        else if (currSecondaryWeapon == 2) {
            Quaternion rotation = new Quaternion();
            rotation.eulerAngles = new Vector3(0, 0, 0);
            Instantiate(weaponSecondMissileDouble, cannonChute1.position, rotation);
            Instantiate(weaponSecondMissileDouble, cannonChute2.position, rotation);
        }
        else if (currSecondaryWeapon == 3) {
            Instantiate(weaponSecondMissileTracking, transform.position, transform.rotation);
        }
        else if (currSecondaryWeapon == 4) {
            // Ten fire-ring pieces 36 degrees apart cover a full circle from a random start angle;
            // only the first plays its sound, so the volley is heard once.
            float rotValue = UnityEngine.Random.Range(0f, 360f);
			bool playSound = true;
            for (int i = 0; i < 10; i++) {
                Quaternion rotation = new Quaternion();
                rotation.eulerAngles = new Vector3(0, rotValue, 0);
                rotValue += 36;
                GameObject inst = (GameObject)Instantiate(weaponSecondFireRing, transform.position, rotation);
				if (playSound) {
					playSound = false;
					WeaponFireRing ring = (WeaponFireRing)inst.GetComponent(typeof(WeaponFireRing));
					ring.PlaySound = true;
				}
            }
        }
        else if (currSecondaryWeapon == 5) {
            Instantiate(weaponSecondShatterBall, transform.position, transform.rotation);
        }
        else if (currSecondaryWeapon == 6) {
            GameObject cone = (GameObject)Instantiate(weaponSecondFireCone, transform.position, transform.rotation);
			WeaponFireCone fc = (WeaponFireCone)cone.GetComponent(typeof(WeaponFireCone));
			// Only the cone spawned here is marked as the mother cone.
			fc.SetIsMotherCone();
        }
        else if (currSecondaryWeapon == 7) {
            Instantiate(weaponSecondPlasmaTorpedo, transform.position, Quaternion.Euler(0, 0, 0));
        }
        else if (currSecondaryWeapon == 8) {
            Instantiate(weaponSecondLaser, transform.position, transform.rotation);
        }
        else if (currSecondaryWeapon == 9) { // Morning star
            Instantiate(weaponSecondMorningStar, transform.position, transform.rotation);
        }
        else { // Notar currSecondaryWeapon == 10 annars, og núvera nuclear missile
            Instantiate(weaponSecondMissileNucular, transform.position, transform.rotation);
        }
    }

	/// <summary>
	/// Fraction of the base 100; bonus shields can take it above 1, so 130 gives 1.3.
	/// </summary>
	public float GetShieldPerc() {
		return shields / 100;
	}
	
	private AudioClip PickHitSound() {
		// Random.Range with two ints excludes the upper bound, so this yields 0 to Length - 1.
		int picked = (int)Mathf.Round(UnityEngine.Random.Range(0, hitSounds.Length));
		if (picked >= hitSounds.Length) {
			picked--;
		}
		return hitSounds[picked];
	}
	private AudioClip PickShieldHitSound() {
		int picked = (int)Mathf.Round(UnityEngine.Random.Range(0, shieldHitSounds.Length));
		if (picked >= shieldHitSounds.Length) {
			picked--;
		}
		return shieldHitSounds[picked];
	}

	#region --- Shields
	/// <summary>
	/// perc is a fraction of base shields: 0.25 adds 25 both to current shields and to the stored
	/// bonus, creating the key first if needed.
	/// </summary>
	public void AddShields(float perc) {
		if (!PlayerPrefs.HasKey("keypturSkjoldur")) {
			PlayerPrefs.SetFloat("keypturSkjoldur", 0f);
		}
		float tmp = BASE_SHIELDS * perc;
		PlayerPrefs.SetFloat("keypturSkjoldur", tmp + PlayerPrefs.GetFloat("keypturSkjoldur", 0f));
		shields += tmp;
	}
	#endregion
	
    /**
     * Klappa skipið í tætlur
     */
    public void ApplyDamage(float damagePoints, Vector3 hitPos) {
        if (respawning || invulnerable || scoopingUpMinerals) { // Ekki taka skaða á meðan á respawni stendur né ef er ónæmur
			GameController.Current.audio.PlayOneShot(PickShieldHitSound());
			return;
		}
        float overflow = damagePoints - shields;
		float orgshields = shields;
        shields -= damagePoints;
		// The stored bonus shrinks by the whole hit and can go negative, in which case StartUp
		// deletes it.
		if (PlayerPrefs.HasKey("keypturSkjoldur") && PlayerPrefs.GetFloat("keypturSkjoldur", 0f) > 0f) { // Ef extra shield er til staðar, byrja þá aftur í tölu sem er extra shieldið
			PlayerPrefs.SetFloat("keypturSkjoldur", PlayerPrefs.GetFloat("keypturSkjoldur", 0f) - damagePoints);
		}
		// Picks feedback by shield state: shields just broken from above 4, shields still above 4,
		// or already low, which plays hull-hit effects.
		if (shields <= 0 && orgshields > 4) {
			shieldBubble.Show(true, false);
			GameController.Current.audio.PlayOneShot(shieldDown);
		}
		else if (shields > 4) {
			shieldBubble.Show(false, false);
			GameController.Current.audio.PlayOneShot(PickShieldHitSound());
		}
		else {
			noShields.Hit(hitPos, damagePoints, 200f);
			GameController.Current.audio.PlayOneShot(PickHitSound());
			shieldBubble.Show(true, true);
		}
        if (overflow > 0) {
            hull -= overflow;
        }
        if (shields < 0) {
            shields = 0;
        }
        if (hull < 0) {
            BlowUp();
        }
    }
	
	/**
	 * Game over og skipið sprakk í loft upp!
	 */
	void GameOver(bool deadInLevel) {
        activated = false;
        GameController.Current.GameOver(deadInLevel);
        shields = BASE_SHIELDS;
		PlayerPrefs.SetFloat("keypturSkjoldur", 0f);
        hull = BASE_HULL;
	}
	
 	/// <summary>
 	/// Setting both position and target makes the ship jump there instead of easing over.
 	/// </summary>
 	public void EndDemoMode(Vector3 pos) {
		desiredPosition = pos;
		transform.position = pos;
		demoMode = false;
		demoOverrideShoot = false; // Reset
	}
	
	/**
	 * Vera ósýnilegur í invulnerableTime og reset-a um leið og skipið flýgur inn á skjáinn
	 */
	private void Respawn() {
		desiredPosition = startPos;
		weaponsPoints = 0;
        shields = BASE_SHIELDS;
		PlayerPrefs.SetFloat("keypturSkjoldur", 0f);
        hull = BASE_HULL;
        transform.position = spawnPos;
		// Destroys every latched object before clearing the list, so none stay behind at the old
		// position.
		foreach (GameObject go in limpets) { // Destroy "hitchhikers"
			Destroy(go);
		}
		limpets.Clear();
		seekUserFingerSpeed = SEEK_USER_FINGER_SPEED;
      }
	
	#region Limpet logic
	/**
	 * Minerals that want to move with the spaceship
	 */
	public void AddLimpet(GameObject limpet) {
		limpets.Add(limpet);
		seekUserFingerSpeed = CalcLimpetsSpeed();
	}
	
	/**
	 * Minerals that want to move with the spaceship has now been picked up
	 */
	public void RemoveLimpet(GameObject limpet) {
		limpets.Remove(limpet);
		seekUserFingerSpeed = CalcLimpetsSpeed();
	}
	
	/**
	 * Reset speed based on number of limpets latched to the spaceship
	 */
	private float CalcLimpetsSpeed() {
		// Each non-null limpet multiplies speed by 0.8, with a floor of 0.5. Three give 8.5 *
		// 0.512 = 4.352; thirteen would give about 0.467, which is raised to 0.5. Destroyed Unity
		// objects compare equal to null and do not count.
		float speed = SEEK_USER_FINGER_SPEED;
		foreach (GameObject go in limpets) {
			if (go != null) {
				speed *= 0.8f;
			}
		}
		speed = Mathf.Max(0.5f, speed);
		return speed;
	}
	#endregion
	
    /// <summary>
    /// Lives start at 3 and game over happens only once they drop below 0, so the fourth
    /// destruction ends the game. Both paths place the ship at spawnPos; only the final one sets
    /// gameOver, starts the blood overlay and tells the boss. Update checks gameOver before
    /// respawning, so no fly-in runs then.
    /// </summary>
    void BlowUp() {
        Instantiate(explosion, transform.position, transform.rotation);
        lives--;
        if (lives < 0) {
            transform.position = spawnPos;
			respawning = true;
			gameOver = true;
            drawBlood = true;
			RotorIsTerminatedForLastTime();
        }
        else {
            transform.position = spawnPos;
            respawning = true;
			invulnerable = true;
        }
    }
	
  	/**
     * Látum viðeigandi boss munu að spilarinn sé farinn
   	 */
   public void RotorIsTerminatedForLastTime() {
       // Only the first Boss-tagged object found is told it won.
       GameObject[] boss = GameObject.FindGameObjectsWithTag("Boss");
		if (boss.Length > 0) {
	        BossBehaviour bossBehaviour = (BossBehaviour)boss[0].GetComponent(typeof(BossBehaviour));
	        bossBehaviour.BossWon();
		}
    }

	/// <summary>
	/// Accepts only 1 to 10 and changes the selection in memory only, not in PlayerPrefs.
	/// </summary>
	public void SetSecondaryWeapon(int level) {
		if (level > 0 && level < MAX_SECONDARY_WEAPON + 1) {
			currSecondaryWeapon = level;
		}
	}

    /**
     * Eykst um stig á leikmannagrindinni og á endanum er hægt að uppfæra aðalvopn/skjöld
     */
    void OnTriggerEnter(Collider coll) {
        if (respawning || HUDManager.Paused) {
            return;
        }
        if (coll.gameObject.name.StartsWith("Enemy_")) { // Árekstur við óvini - ekki projectile
			EnemyBase e = (EnemyBase)coll.GetComponent(typeof(EnemyBase));
			e.BlowUp();
        }
        else if (coll.gameObject.name.StartsWith("Enemy")) { // Árekstur við projectile frá óvinum
            EnemyWeaponBase weaponBehaviour = (EnemyWeaponBase)coll.gameObject.GetComponent(typeof(EnemyWeaponBase));

			// An Enemy-named object without an EnemyWeaponBase is ignored, and returning here also
			// skips triggerCount.
			if (weaponBehaviour == null) {
				return;
			}
			
            float damagePoints = weaponBehaviour.hpDamage;
            weaponBehaviour.BlowUp();
            ApplyDamage(damagePoints, coll.gameObject.transform.position);
        }
        else if (coll.gameObject.name.StartsWith("WeaponBoss")) { // Projectile frá Boss
            BossWeaponBase weaponBehaviour = (BossWeaponBase)coll.gameObject.GetComponent(typeof(BossWeaponBase));
            float damagePoints = weaponBehaviour.hpDamage;
			// The boss projectile is told where it hit before it blows up.
			weaponBehaviour.HitAt(transform.position);
            weaponBehaviour.BlowUp();
            ApplyDamage(damagePoints, coll.gameObject.transform.position);
            Vector3 pos = weaponBehaviour.gameObject.transform.position;
            if (weaponBehaviour.gameObject.name.StartsWith("WeaponBossDreadMissile")) {
                pos.y += 28;
            }
        }
        else if (coll.gameObject.name.StartsWith("PowerupShield")) { // Auka skjöldur fyrir stig
			ConsumeResource(UpgradeType.Shield, coll.gameObject);
        }
        else if (coll.gameObject.name.StartsWith("PowerupWeapon")) { // Eykur vopnastig
			ConsumeResource(UpgradeType.Weapon, coll.gameObject);
			// Pickup handling, including progress and level-up, happens in ConsumeResource before
			// GameController is notified.
			GameController.Current.WeaponsUpgradeReceived();
        }
        else if (coll.gameObject.name.StartsWith("Mineral")) { // Mineral - næ í stig
			ConsumeResource(UpgradeType.Mineral, coll.gameObject);
        }
		
		triggerCount++;
    }
	
	/**
	 * Hvað gerist þegar þú snertir mineral til að fá hann sem resource
	 */
	private void ConsumeResource(UpgradeType upgradeType, GameObject theObject) {
		// A repeat trigger from the last consumed object returns before any reward or Destroy.
		if (theObject.GetHashCode() == lastConsumableHashCode) { // Ekki næra fyrr en eftir að áreksti lýkur
			return;
		}
		lastConsumableHashCode = theObject.GetHashCode();
		
        if (upgradeType == UpgradeType.Shield) {
            // The pickup's shieldAdd is added with no cap.
            shields += ((ShieldPowerupBehaviour)theObject.GetComponent(typeof(ShieldPowerupBehaviour))).shieldAdd;
			GameController.Current.audio.PlayOneShot(shieldScoopUp);
			GameObject floatUp = (GameObject)Instantiate(this.floatUpTextPrototype, transform.position, transform.rotation);
			FloatUpLabel ful = (FloatUpLabel)floatUp.GetComponent(typeof(FloatUpLabel));
			Vector3 pos = GameController.Camera.WorldToScreenPoint(theObject.transform.position);
			pos.x -= 30;
			ful.Init(Text.Get("SHIELDS"), pos, LabelColor.Blue);
        } else if (upgradeType == UpgradeType.Weapon) {
	       	weaponsPoints++; // Eykur vopnastig
            // On the sixth point the counter resets. The weapon upgrades if ALeikinn is set or the
            // level is still 1; otherwise a one-time full-version prompt pauses the game. Either
            // way the points are spent.
            if (weaponsPoints >= NUM_POINTS_TO_MAIN_WEAPON_UPGRADE) {
				GameController.Current.audio.PlayOneShot(audioPrimaryLevelUp);
                weaponsPoints = 0;
				
				if (GameController.Current.ALeikinn || currMainWeaponLevel == 1) {
					UpgradePrimary();
				}
				else if (!hasAskedToBuyFullVersionPrimary && mobile) {
					HUDManager.Current.BlockUserInput = 1f;
					HUDManager.Current.Pause(Menu.UpgradeBczPrimary);
					hasAskedToBuyFullVersionPrimary = true;
				}
            } else {
				GameController.Current.audio.PlayOneShot(upgradeScoopUp);
			}
			if (currMainWeaponLevel < MAX_MAIN_WEAPON) {
				GameObject floatUp = (GameObject)Instantiate(this.floatUpTextPrototype, transform.position, transform.rotation);
				FloatUpLabel ful = (FloatUpLabel)floatUp.GetComponent(typeof(FloatUpLabel));
				Vector3 pos = GameController.Camera.WorldToScreenPoint(theObject.transform.position);
				pos.x -= 5;
				// The label shows progress as a percentage: 4 points give round(4 / 6 * 100) = 67,
				// shown as "67%". Two-digit values shift further left to stay centred.
				float perc = Mathf.Round((float)weaponsPoints / (float)NUM_POINTS_TO_MAIN_WEAPON_UPGRADE * 100);
				if (perc >= 10) {
					pos.x -= 5;
				}
				ful.Init(perc + "%", pos, LabelColor.Metallic);
			}
			
            PlayerPrefs.SetInt("gra_vopnastig", weaponsPoints);
        } else if (upgradeType == UpgradeType.Mineral) {
			MineralBehaviour mb = (MineralBehaviour)theObject.GetComponent(typeof(MineralBehaviour));
			// Credits earned are the market value times the mineral amount, rounded to a whole
			// number.
			int value = (int)Mathf.Round(MineralsController.GetMarketValue(mb.mineral.mineralType.mineralType) * mb.mineral.amount);
			credits += value;
			
			// Credits must strictly exceed the next weapon's cost; the first unlock (weapon 2)
			// needs more than 4500. Credits go back to 0 even when only the prompt is shown. Once
			// every flag is set, the next index 11 has no cost entry, so no further unlock
			// happens.
			if (secondaryWeaponUpgradePoints.ContainsKey(GetNextSecondaryWeaponInLine()) && credits > secondaryWeaponUpgradePoints[GetNextSecondaryWeaponInLine()]) {
				GameController.Current.audio.PlayOneShot(audioSecondaryLevelUp);
				credits = 0;
				
				// GetNumAcquiredSecondaryWeapons returns only 1 or 2, so without ALeikinn this
				// grants only the first unlock.
				if (GameController.Current.ALeikinn || GetNumAcquiredSecondaryWeapons() < 2) {
					UpgradeSecondary();
				}
				else if (!hasAskedToBuyFullVersionSecondary && mobile) {
					HUDManager.Current.BlockUserInput = 1f;
					HUDManager.Current.Pause(Menu.UpgradeBczSecondary);
					hasAskedToBuyFullVersionSecondary = true;
				}
			}
			else {
				GameController.Current.audio.PlayOneShot(mineralScoopUp);
			}
			// Keeps the selection at most MAX_SECONDARY_WEAPON before the label check.
			if (currSecondaryWeapon > MAX_SECONDARY_WEAPON) { // Ekki yfir max
				currSecondaryWeapon = MAX_SECONDARY_WEAPON;
			}
			// GetPercToNextSecondaryWeaponUpgrade looks up the next cost directly, so the
			// ContainsKey check here keeps that lookup valid: 2250 credits toward a 4500 cost show
			// "50%".
			if (currSecondaryWeapon < MAX_SECONDARY_WEAPON && secondaryWeaponUpgradePoints.ContainsKey(GetNextSecondaryWeaponInLine())) { // Til ásamt því séu ekki nægjanlegir peningar til að fjárfesta í aukavopninu (t.d. nuclear missile), er þessi texti sýnilegur
				GameObject floatUp = (GameObject)Instantiate(this.floatUpTextPrototype, transform.position, transform.rotation);
				FloatUpLabel ful = (FloatUpLabel)floatUp.GetComponent(typeof(FloatUpLabel));
				Vector3 pos = GameController.Camera.WorldToScreenPoint(theObject.transform.position);
				pos.x -= 5;
				float perc = GetPercToNextSecondaryWeaponUpgrade();
				if (perc >= 10) {
					pos.x -= 5;
				}
				ful.Init(perc + "%", pos, LabelColor.Green);
			}
			
			PlayerPrefs.SetInt("graen_peningar", credits);
        }
        Destroy(theObject);
	}
	
	/**
	 * Skiptir yfir í næsta level fyrir aðalvopnið
	 */
	public void UpgradePrimary() {
		currMainWeaponLevel++;
		PlayerPrefs.SetInt("reachedMainWeapon", currMainWeaponLevel);
	}
	
	/**
	 * Skiptir yfir í næsta level fyrir aukavopnið
	 */
	public void UpgradeSecondary() {
		currSecondaryWeapon = UnlockNextSecondaryWeapon();
		PlayerPrefs.SetInt("validAukavopn", currSecondaryWeapon);
	}
	
	/**
	 * Setur aukavopnið sem valið var fyrir next level, þ.e. ef í preview voru valin fyrstu tvofalt flugskeytin ef notandinn á kjarnorkuskeytið nú þegar
	 */
	public void ActivateWeapon(PreviewObject which) {
		currSecondaryWeapon = (int) which;
		PlayerPrefs.SetInt("validAukavopn", currSecondaryWeapon);
	}
	
	/**
	 * Hversu mörg aukavopn hefur leikmaðurinn opnað núna s.s. áunnist. Aúnnist dæmi þá uppfært strax...!!!
	 */
	private int GetNumAcquiredSecondaryWeapons() {
		int num = 1; // Grunnvopnin
		if (PlayerPrefs.GetInt("rotorVopnTvofaltSkeyti", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVopnLeitarskeyti", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVopnEldhringur", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVopnMolbrotsflaug", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVoptnEldkastari", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVopnRafefnabolti", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVopnJonageisli", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVopnMorgunstjarnan", 0) == 1) {
			num++;
		}
		else if (PlayerPrefs.GetInt("rotorVopnKjarnorkuskeyti", 0) == 1) {
			num++;
		}
		return num;
	}
	/// <summary>
	/// Sets the first unset flag in chain order and returns its index; if all are set, num stays 1.
	/// </summary>
	private int UnlockNextSecondaryWeapon() {
		int num = 1;
		if (PlayerPrefs.GetInt("rotorVopnTvofaltSkeyti", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnTvofaltSkeyti", 1);
			num = 2;
		} else if (PlayerPrefs.GetInt("rotorVopnLeitarskeyti", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnLeitarskeyti", 1);
			num = 3;
		} else if (PlayerPrefs.GetInt("rotorVopnEldhringur", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnEldhringur", 1);
			num = 4;
		} else if (PlayerPrefs.GetInt("rotorVopnMolbrotsflaug", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnMolbrotsflaug", 1);
			num = 5;
		} else if (PlayerPrefs.GetInt("rotorVoptnEldkastari", 0) == 0) {
			PlayerPrefs.SetInt("rotorVoptnEldkastari", 1);
			num = 6;
		} else if (PlayerPrefs.GetInt("rotorVopnRafefnabolti", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnRafefnabolti", 1);
			num = 7;
		} else if (PlayerPrefs.GetInt("rotorVopnJonageisli", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnJonageisli", 1);
			num = 8;
		} else if (PlayerPrefs.GetInt("rotorVopnMorgunstjarnan", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnMorgunstjarnan", 1);
			num = 9;
		} else if (PlayerPrefs.GetInt("rotorVopnKjarnorkuskeyti", 0) == 0) {
			PlayerPrefs.SetInt("rotorVopnKjarnorkuskeyti", 1);
			num = MAX_SECONDARY_WEAPON;
		}
		// The new weapon is selected only when it is exactly one above the current selection. With
		// selection 3 unlocking 4, 4 is selected; with selection 1 unlocking 4, selection 1 is
		// kept.
		int diff = num - currSecondaryWeapon;
		if (diff == 1) { // Ef leikmaðurinn er að upgrade-a um 1 vopn þá fær að velja sér annað hvort vopnið upp á nýtt, annars fær hann það sem hann hafði áður.
			return num;
		} else { // Ef venjulegur upgrade
			return currSecondaryWeapon;
		}
	}
	/// <summary>
	/// Sets the flag for a bought weapon, 2 to 10, then selects it and persists the selection.
	/// Other values set no flag but are still selected.
	/// </summary>
	public void SecondaryWeaponBought(int which) {
		if (which == 2) {
			PlayerPrefs.SetInt("rotorVopnTvofaltSkeyti", 1);
		} else if (which == 3) {
			PlayerPrefs.SetInt("rotorVopnLeitarskeyti", 1);
		} else if (which == 4) {
			PlayerPrefs.SetInt("rotorVopnEldhringur", 1);
		} else if (which == 5) {
			PlayerPrefs.SetInt("rotorVopnMolbrotsflaug", 1);
		} else if (which == 6) {
			PlayerPrefs.SetInt("rotorVoptnEldkastari", 1);
		} else if (which == 7) {
			PlayerPrefs.SetInt("rotorVopnRafefnabolti", 1);
		} else if (which == 8) {
			PlayerPrefs.SetInt("rotorVopnJonageisli", 1);
		} else if (which == 9) {
			PlayerPrefs.SetInt("rotorVopnMorgunstjarnan", 1);
		} else if (which == MAX_SECONDARY_WEAPON) {
			PlayerPrefs.SetInt("rotorVopnKjarnorkuskeyti", 1);
		}
		currSecondaryWeapon = which;
		PlayerPrefs.SetInt("validAukavopn", currSecondaryWeapon);
	}
	
	// Hvaða aukavopni er næst að upgradea í?
	public int GetNextSecondaryWeaponInLine() {
		if (PlayerPrefs.GetInt("rotorVopnTvofaltSkeyti", 0) == 0) {
			return 2;
		} else if (PlayerPrefs.GetInt("rotorVopnLeitarskeyti", 0) == 0) {
			return 3;
		} else if (PlayerPrefs.GetInt("rotorVopnEldhringur", 0) == 0) {
			return 4;
		} else if (PlayerPrefs.GetInt("rotorVopnMolbrotsflaug", 0) == 0) {
			return 5;
		} else if (PlayerPrefs.GetInt("rotorVoptnEldkastari", 0) == 0) {
			return 6;
		} else if (PlayerPrefs.GetInt("rotorVopnRafefnabolti", 0) == 0) {
			return 7;
		} else if (PlayerPrefs.GetInt("rotorVopnJonageisli", 0) == 0) {
			return 8;
		} else if (PlayerPrefs.GetInt("rotorVopnMorgunstjarnan", 0) == 0) {
			return 9;
		} else if (PlayerPrefs.GetInt("rotorVopnKjarnorkuskeyti", 0) == 0) {
			return MAX_SECONDARY_WEAPON;
		}
		return 11;
	}
	
	/// <summary>
	/// The base missile is always available. Other weapons are Active when selected,
	/// InActiveButAvailable when their flag is 1, and otherwise NotReached. The name map is rebuilt
	/// on each call.
	/// </summary>
	public SecondaryWeaponStatus GetSecondaryWeaponStatus(PreviewObject which) {
		if (which == PreviewObject.RotorMissile) { // Kjarninn - alltaf virkt
			if (currSecondaryWeapon == 1) {
				return SecondaryWeaponStatus.Active;
			}
			else {
				return SecondaryWeaponStatus.InActiveButAvailable;
			}
		}
		Dictionary<PreviewObject, string> db = new Dictionary<PreviewObject, string>();
		db[PreviewObject.RotorDoubleMissile] = "rotorVopnTvofaltSkeyti";
		db[PreviewObject.RotorTrackingMissile] = "rotorVopnLeitarskeyti";
		db[PreviewObject.RotorFireRing] = "rotorVopnEldhringur";
		db[PreviewObject.RotorShatterDrone] = "rotorVopnMolbrotsflaug";
		db[PreviewObject.RotorFlameThrower] = "rotorVoptnEldkastari";
		db[PreviewObject.RotorPlasmaTorpedo] = "rotorVopnRafefnabolti";
		db[PreviewObject.RotorIonLaser] = "rotorVopnJonageisli";
		db[PreviewObject.RotorMorningStar] = "rotorVopnMorgunstjarnan";
		db[PreviewObject.RotorNuclearMissile] = "rotorVopnKjarnorkuskeyti";
		
		if (currSecondaryWeapon == (int) which) {
			return SecondaryWeaponStatus.Active;
		}
		else if (PlayerPrefs.GetInt(db[which], 0) == 1) {
			return SecondaryWeaponStatus.InActiveButAvailable;
		}
		
		return SecondaryWeaponStatus.NotReached;
	}
	
	/// <summary>
	/// The selected weapon, unlike CurrSecondaryWeapon, which reports unlock progress.
	/// </summary>
	public int GetWeaponInUse() {
		return currSecondaryWeapon;
	}
	
	/// <summary>
	/// Rounded percentage of credits against the next weapon's cost; 3000 of 6000 gives 50.
	/// </summary>
	public float GetPercToNextSecondaryWeaponUpgrade() {
		return Mathf.Round((float) credits / (float) secondaryWeaponUpgradePoints[GetNextSecondaryWeaponInLine()] * 100);
	}
}
