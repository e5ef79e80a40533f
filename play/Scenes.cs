/*
 * Builds every object of Rotor's scenes in code. The first Build call creates all prefab assets
 * once into static fields: player weapons, enemy and boss weapons, the 38-slot enemy list, six
 * bosses and the cut-scene chains. They are made in an order where each prefab exists before the
 * ones that reference it. Each Build then fills one scene with its camera, preview camera, game
 * controller, HUD, cut-scene manager and ship, plus controllers that only level scenes or the
 * loading scene get. Make is the single creation path, and the static inScene flag decides whether
 * it yields a scene object or a prefab asset, so the flag must be false while assets are built and
 * true while a scene is.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * Rotor's numbered Unity scenes and their prefabs, built in code (the project has no scene or prefab files; art is
 * blank placeholders): 0 main menu, 1 intro, 2..7 levels 1..6, 8 game won, 9 loading screen.
 */
public static class Scenes {
	
	// The camera pose SpaceShipControl's depth grid implies: a touch near the bottom puts the ship at z≈61,
	// the top of the screen is world -z, the ship's spawn point (z=120) lies just below the screen.
	static readonly Vector3 CAMERA_POS = new Vector3(-6f, 323.7f, 187f);
	static readonly Vector3 CAMERA_ROT = new Vector3(48.57f, 180f, 0f);
	const float CAMERA_FOV = 52.5f;
	const int BOSS_LAYER = 8; // the ship's bossesMask: a boss overhead after a respawn
	const int ENEMY_WEAPON_LAYER = 9; // enemies' and bosses' shots: they pass through each other
	
	// Components the children with these names carry (their scripts look them up)
	static readonly Dictionary<string, Type> childKinds = new Dictionary<string, Type> {
		{"Fire", typeof(MeshRenderer)}, {"fire", typeof(MeshRenderer)}, {"Fireball", typeof(MeshRenderer)}, {"BlastRing", typeof(MeshRenderer)},
		{"LaserLights", typeof(MeshRenderer)}, {"Warning", typeof(MeshRenderer)}, {"exhaust", typeof(ParticleEmitter)}, {"GravityEngine", typeof(ParticleSystem)}
	};
	
	static bool inScene; // Make builds scene objects while a scene is built, prefab assets otherwise
	/// <summary>
	/// Set after the first BuildAssets so each later Build reuses the same static prefabs instead
	/// of making a second set.
	/// </summary>
	static bool assetsBuilt;
	
	// Prefab assets
	static GameObject explosion, sparks, floatLabel, preview, mineral, powerupWeapon, powerupShield;
	static GameObject bulletPlain, bulletMedium, bulletBig, missilePlain, missileDouble, missileTracking, fireRing, shatterBall, fireCone, plasmaTorpedo, laser, morningStar, nuke;
	/// <summary>
	/// Six enemy bullet prefabs that BuildEnemies hands out by index, BulletBehaviourNeedle at 0
	/// through BulletBehaviourMarioSlab at 5.
	/// </summary>
	static GameObject[] enemyBullets;
	static GameObject plasmaBall, photonTorpedo, enemyMissile, enemyMissileStiff, enemyMine, dropDownBomb;
	static GameObject fireBall, bubble, spawnDeath, terrorMissile, threadBare, circleShooter, laserBomb, limpet, bossLaser, dimensionBall, circleBall, bossHound;
	/// <summary>
	/// enemies is indexed by enemy type number, with slot 19 left null; bosses is filled in
	/// Boss1..Boss6 order.
	/// </summary>
	static List<GameObject> enemies, bosses;
	static GameObject intro, gameOver, gameWon;
	/// <summary>
	/// Indexed by level minus one: six pre-boss chains and five post-boss chains.
	/// </summary>
	static GameObject[] preBoss, postBoss;
	
	/// <summary>
	/// Every scene gets the same camera, game controller, HUD, cut-scene manager and ship; scenes
	/// 2..7 add the enemy factory and minerals controller, and scene 9 adds the tween object.
	/// </summary>
	public static void Build(int n) {
		// Assets are built before BeginScene and before inScene is set, so their Make calls go to
		// Engine.Prefab and stay out of the scene.
		if (!assetsBuilt) {
			BuildAssets();
			assetsBuilt = true;
		}
		Engine.BeginScene();
		inScene = true;
		
		// Tagged MainCamera and given the pose the constants above describe.
		Camera cam = Make<Camera>("Main Camera", "MainCamera", 0);
		cam.fieldOfView = CAMERA_FOV;
		cam.transform.position = CAMERA_POS;
		cam.transform.rotation = Quaternion.Euler(CAMERA_ROT);
		
		// The preview camera's Camera component is added disabled, and the object sits 2000 units
		// above the play area; every rotor preview slot shares the one RotorPreview prefab.
		PreviewController pc = Make<PreviewController>("PreviewCamera", null, 0);
		pc.gameObject.AddComponent<Camera>().enabled = false;
		pc.transform.position = new Vector3(0f, 2000f, 0f);
		pc.rotorMissile = pc.rotorDoubleMissile = pc.rotorTrackingMissile = pc.rotorFireRing = pc.rotorShatterDrone = pc.rotorFlameThrower = preview;
		pc.rotorPlasmaTorpedo = pc.rotorIonLaser = pc.rotorMorningStar = pc.rotorNuclearMissile = pc.rotorUpgrade = preview;
		
		// Make<AudioSource> creates the object with an AudioSource, and GameController is added
		// beside it, so both live on one GameObject; the four music players are separate objects.
		GameController gc = Make<AudioSource>("GameController", null, 0).gameObject.AddComponent<GameController>();
		gc.IntroPlayer = Make<AudioSource>("IntroPlayer", null, 0);
		gc.MenuPlayer = Make<AudioSource>("MenuPlayer", null, 0);
		gc.BossPlayer = Make<AudioSource>("BossPlayer", null, 0);
		gc.VictoryPlayer = Make<AudioSource>("VictoryPlayer", null, 0);
		gc.buttonBleep = new AudioClip();
		gc.inAppBillingBleep = new AudioClip();
		gc.transparentBg = Tex("transparentBg");
		gc.levelTime = 120f; // seconds of waves before the boss
		
		BuildHud(Make<HUDManager>("HUDManager", null, 0));
		
		CutSceneManager csm = Make<CutSceneManager>("CutSceneManager", null, 0);
		// The scene number picks the manager's scene name, e.g. n 5 gives "level"; any n above 8
		// gives "loading".
		csm.unityScene = n == 0 ? "mainmenu" : n == 1 ? "intro" : n <= 7 ? "level" : n == 8 ? "gameWon" : "loading";
		csm.textFontStoryBig = Font(44); csm.textFontStoryMedium = Font(26); csm.textFontStorySmall = Font(20);
		csm.textFontDialogBig = Font(34); csm.textFontDialogMedium = Font(24); csm.textFontDialogSmall = Font(20);
		csm.textFontiPadBig = Font(52); csm.textFontiPadMedium = Font(36); csm.textFontiPadSmall = Font(28);
		csm.background = Tex("black");
		csm.speechCornerUpperLeft = Tex("speechCornerUpperLeft");
		csm.speechCornerLowerRight = Tex("speechCornerLowerRight");
		// Slots in order: intro chain, game-over scene, an empty slot, game-won chain.
		csm.scenes = new GameObject[] {intro, gameOver, null, gameWon};
		csm.preBossScenes = preBoss;
		csm.postBossScenes = postBoss;
		
		// The ship is built in every scene, menu and loading screens included.
		BuildShip();
		
		// Only level scenes get the enemy factory, fed the shared enemy and boss prefab lists, and
		// the minerals controller that EnemyBase.JettisonParts looks up with FindObjectOfType when
		// a ship blows up.
		if (n >= 2 && n <= 7) {
			MothershipFactory mf = Make<MothershipFactory>("MothershipFactory", null, 0);
			mf.enemies = enemies;
			mf.bosses = bosses;
			Make<MineralsController>("MineralsController", null, 0).mineralPrefab = mineral;
		}
		if (n == 9) {
			Make<TweenIntroAndLevel>("TweenIntroAndLevel", null, 0);
		}
		
		// Cleared before EndScene so any Make call outside a Build produces prefab assets again.
		inScene = false;
		Engine.EndScene();
	}
	
	/**
	 * A named, tagged object with component T (Transform: none), a sphere collider of the radius (0: none) and
	 * children on the paths ("Axis/Sat1"); a prefab asset unless a scene is being built.
	 */
	static T Make<T>(string name, string tag, float radius, params string[] children) where T : Component {
		// The same tag, collider and children are added whether this is a live scene object or an
		// Engine.Prefab asset.
		GameObject go = inScene ? new GameObject(name) : Engine.Prefab(name);
		if (tag != null) {
			go.tag = tag;
		}
		// Radius 0, as used for the juggernauts and break-apart ships, means no root collider;
		// their parts get their own colliders through Part.
		if (radius > 0f) {
			go.AddComponent<SphereCollider>().radius = radius;
		}
		foreach (string path in children) {
			Transform t = go.transform;
			// Walks each path one name at a time, finding or creating each node, so shared
			// prefixes reuse nodes: "Axis/Sat1" then "Axis/Sat2" leave one Axis with two children.
			foreach (string part in path.Split('/')) {
				Transform c = t.Find(part);
				if (c == null) {
					c = new GameObject(part).transform;
					c.parent = t; // first into the asset, then its components
					c.localPosition = Vector3.zero;
					c.localRotation = Quaternion.identity;
					// Every node named in childKinds gets its component, whether it is an inner
					// node or a leaf: "Fireball/BlastRing" gives both nodes a MeshRenderer. Names
					// match case-sensitively, which is why both "Fire" and "fire" are listed.
					if (childKinds.ContainsKey(part)) {
						c.gameObject.AddComponent(childKinds[part]);
					}
				}
				t = c;
			}
		}
		// Every GameObject already has a Transform, so T = Transform returns it instead of adding
		// one; the cast goes through Component because C# does not allow a direct cast from
		// Transform to the type parameter.
		return typeof(T) == typeof(Transform) ? (T)(Component)go.transform : go.AddComponent<T>();
	}
	
	/// <summary>
	/// A blank 1x1 texture carrying only a name.
	/// </summary>
	static Texture2D Tex(string name) {
		Texture2D t = new Texture2D(1, 1);
		t.name = name;
		return t;
	}
	
	/// <summary>
	/// Names count from 1, so Texs("instructionNumber", 10) yields
	/// instructionNumber1..instructionNumber10.
	/// </summary>
	static Texture2D[] Texs(string name, int count) {
		Texture2D[] ts = new Texture2D[count];
		for (int i = 0; i < count; i++) {
			ts[i] = Tex(name + (i + 1));
		}
		return ts;
	}
	
	/// <summary>
	/// Fresh empty clips, e.g. three per enemy, so that PickBlowUpSound's random index into
	/// blowUpSounds always lands on a clip.
	/// </summary>
	static AudioClip[] Clips(int count) {
		AudioClip[] cs = new AudioClip[count];
		for (int i = 0; i < count; i++) {
			cs[i] = new AudioClip();
		}
		return cs;
	}
	
	/// <summary>
	/// A white text style of the given size, used for every cut-scene and HUD font.
	/// </summary>
	static GUIStyle Font(int size) {
		GUIStyle s = new GUIStyle();
		s.fontSize = size;
		s.normal.textColor = Color.white;
		return s;
	}
	
	/// <summary>
	/// The weapon level arrays hold one texture per level up to SpaceShipControl's maximums;
	/// demoWeapon reuses the shatter ball prefab, which BuildAssets has already made by the time
	/// any scene is built.
	/// </summary>
	static void BuildHud(HUDManager h) {
		h.floatLabelStyleBig = Font(30); h.floatLabelStyleMedium = Font(22); h.floatLabelStyleSmall = Font(16);
		h.styleButton = new GUIStyle();
		h.rightCornerBackground = Tex("rightCornerBackground"); h.progressBg = Tex("progressBg"); h.progressBall = Tex("progressBall");
		h.shieldBar = Tex("shieldBar"); h.hullBar = Tex("hullBar"); h.upgradesWire = Tex("upgradesWire");
		h.mainUpgradePlug = Tex("mainUpgradePlug"); h.secoUpgradePlug = Tex("secoUpgradePlug"); h.lifePlugAlive = Tex("lifePlugAlive");
		h.lifePlugDead = Tex("lifePlugDead"); h.secoWeaponRechargeBall = Tex("secoWeaponRechargeBall");
		h.pauseButton = Tex("pauseButton"); h.pauseOnlyButton = Tex("pauseOnlyButton"); h.pauseMenuOpaq = Tex("pauseMenuOpaq");
		h.pauseMenuBg = Tex("pauseMenuBg"); h.pauseMenuButtonBg = Tex("pauseMenuButtonBg"); h.pauseMenuHalfHeightBg = Tex("pauseMenuHalfHeightBg");
		h.rotorWeaponActive = Tex("rotorWeaponActive"); h.rotorWeaponInActive = Tex("rotorWeaponInActive"); h.rotorWeaponNotReached = Tex("rotorWeaponNotReached");
		h.rotorWeaponActivating = Tex("rotorWeaponActivating"); h.rotorWeaponAvailable = Tex("rotorWeaponAvailable");
		h.rotorSecoWeaponProgressBackground = Tex("rotorSecoWeaponProgressBackground"); h.rotorSecoWeaponProgress = Tex("rotorSecoWeaponProgress");
		h.mainWeaponLevels = Texs("mainWeaponLevel", SpaceShipControl.MAX_MAIN_WEAPON);
		h.secondWeaponLevels = Texs("secondWeaponLevel", SpaceShipControl.MAX_SECONDARY_WEAPON);
		h.fingerInstructions1 = Tex("fingerInstructions1"); h.fingerInstructions2 = Tex("fingerInstructions2");
		h.instructionNumbers = Texs("instructionNumber", 10);
		h.demoWeapon = shatterBall;
		h.splashBg = Tex("splashBg"); h.black = Tex("black"); h.mainMenuBullet = Tex("mainMenuBullet");
		h.textureInvisible = Tex("giftizInvisible"); h.textureNaked = Tex("giftizNaked"); h.textureBadge = Tex("giftizBadge"); h.textureWarning = Tex("giftizWarning");
	}
	
	/**
	 * The player's ship, facing up the screen (world -z)
	 */
	static void BuildShip() {
		// The first seven chutes get the offsets below; the eighth, RotorsRotor/GravityEngine,
		// stays at its parent's origin because the loop runs over only chuteX's seven entries.
		string[] chutes = {"CannonChute1", "CannonChute2", "CannonChute3", "CannonChute4", "CannonChute5", "CannonChute6", "CannonChute1Rear", "RotorsRotor/GravityEngine"};
		// Local x/z offsets paired by index with chutes: a front pair at z 6, a pair at z 4, a
		// pair behind at z -4, and the rear chute at z -6.
		float[] chuteX = {2f, -2f, 4f, -4f, 3f, -3f, 0f};
		float[] chuteZ = {6f, 6f, 4f, 4f, -4f, -4f, -6f};
		SpaceShipControl s = Make<SpaceShipControl>("Rotor", "Player", 6f, chutes);
		s.gameObject.AddComponent<ShieldEffectModule>();
		s.gameObject.AddComponent<NoShieldsHitEffect>().particleObject = sparks;
		s.gameObject.AddComponent<RotorVagg>();
		for (int i = 0; i < chuteX.Length; i++) {
			s.transform.Find(chutes[i]).localPosition = new Vector3(chuteX[i], 0f, chuteZ[i]);
		}
		// At the z≈61 row that the camera constants give a touch near the bottom of the screen.
		s.transform.position = new Vector3(1.238137f, 0.3565292f, 60.99804f);
		// Yaw 180 turns the ship's local +z to world -z, which is up the screen.
		s.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
		s.blood = Tex("blood");
		s.shieldHitSounds = Clips(3);
		s.hitSounds = Clips(3);
		s.primaryWeaponShoot = Clips(SpaceShipControl.MAX_MAIN_WEAPON);
		s.weaponMainBulletPlain = bulletPlain; s.weaponMainBulletMedium = bulletMedium; s.weaponMainBulletBig = bulletBig;
		s.weaponSecondMissilePlain = missilePlain; s.weaponSecondMissileDouble = missileDouble; s.weaponSecondMissileTracking = missileTracking;
		s.weaponSecondFireRing = fireRing; s.weaponSecondShatterBall = shatterBall; s.weaponSecondFireCone = fireCone;
		s.weaponSecondPlasmaTorpedo = plasmaTorpedo; s.weaponSecondLaser = laser; s.weaponSecondMorningStar = morningStar;
		s.weaponSecondMissileNucular = nuke;
		s.floatUpTextPrototype = floatLabel;
		s.explosion = explosion;
		s.testExplosion = explosion;
		// 1 << 8 = 256, the bit of the layer that Boss puts every boss on.
		s.bossesMask = 1 << BOSS_LAYER;
	}
	
	/// <summary>
	/// The order here matters. explosion comes first because every weapon, enemy and boss gets it,
	/// and each weapon is made before the prefabs that point at it. Enemy weapons come before
	/// BuildEnemies, and boss weapons before BuildBosses.
	/// </summary>
	static void BuildAssets() {
		// Set once along with the assets, so shots on the enemy weapon layer never collide with
		// each other in any scene.
		Physics.IgnoreLayerCollision(ENEMY_WEAPON_LAYER, ENEMY_WEAPON_LAYER);
		explosion = Make<Transform>("Explosion", null, 0).gameObject;
		sparks = Make<ParticleSystem>("NoShieldsSparks", null, 0).gameObject;
		floatLabel = Make<FloatUpLabel>("FloatUpLabel", null, 0).gameObject;
		preview = Make<Transform>("RotorPreview", null, 0).gameObject;
		mineral = Make<MineralBehaviour>("Mineral", "Mineral", 4f).gameObject;
		powerupWeapon = Make<MineralBehaviour>("PowerupWeapon", "PowerUpWeapon", 4f).gameObject;
		powerupShield = Make<MineralBehaviour>("PowerupShield", "PowerUpShield", 4f).gameObject;
		// Only the shield powerup carries ShieldPowerupBehaviour; both powerups and the mineral
		// share MineralBehaviour, which JettisonPowerup initialises.
		powerupShield.AddComponent<ShieldPowerupBehaviour>().shieldAdd = 25f;
		
		// The player's weapons
		bulletPlain = PW<WeaponBullet>("WeaponMainBulletPlain", 2f).gameObject;
		bulletMedium = PW<WeaponBullet>("WeaponMainBulletMedium", 2.5f).gameObject;
		bulletBig = PW<WeaponBullet>("WeaponMainBulletBig", 3f).gameObject;
		missilePlain = PW<WeaponMissilePlain>("WeaponSecondMissilePlain", 3f).gameObject;
		missileDouble = PW<WeaponMissilePlain>("WeaponSecondMissileDouble", 3f).gameObject;
		missileTracking = PW<WeaponMissileTracking>("WeaponSecondMissileTracking", 3f).gameObject;
		fireRing = PW<WeaponFireRing>("WeaponSecondFireRing", 4f, "Fire").gameObject;
		// Two prefabs share the name WeaponSecondShatterBall: this radius-3 one is the shard, and
		// the radius-4 ball below holds it and becomes shatterBall.
		WeaponShatterBall shard = PW<WeaponShatterBall>("WeaponSecondShatterBall", 3f);
		shard.shatterExplosion = shard.hitEnemySmallExplosion = explosion;
		WeaponShatterBall ball = PW<WeaponShatterBall>("WeaponSecondShatterBall", 4f);
		ball.shard = shard.gameObject;
		ball.shatterExplosion = ball.hitEnemySmallExplosion = explosion;
		shatterBall = ball.gameObject;
		fireCone = null;
		for (int i = 0; i < 2; i++) { // the mother cone spawns the flames
			// Trace: the first pass makes flame A with no child cone; the second makes B pointing
			// at A, and B, the mother, ends up in fireCone.
			WeaponFireCone cone = PW<WeaponFireCone>("WeaponSecondFireCone", 6f, "fire");
			cone.gameObject.AddComponent<AudioSource>();
			cone.weaponSecondFireCone = fireCone;
			fireCone = cone.gameObject;
		}
		plasmaTorpedo = null;
		for (int i = 0; i < 3; i++) { // shatters twice
			// Three passes chain T3 to T2 to T1, with T1 holding null; plasmaTorpedo ends up as
			// T3.
			WeaponPlasmaTorpedo torpedo = PW<WeaponPlasmaTorpedo>("WeaponSecondPlasmaTorpedo", 4f, "Plasma");
			torpedo.weaponSecondPlasmaTorpedo = plasmaTorpedo;
			torpedo.shatterExplosion = torpedo.hitEnemySmallExplosion = explosion;
			plasmaTorpedo = torpedo.gameObject;
		}
		// Built with Make rather than PW, so the laser gets neither the WeaponSecondWarhead tag
		// nor the shared explosion.
		laser = Make<WeaponLaser>("WeaponSecondLaser", null, 0).gameObject;
		// -1 has every bit set, so the laser's mask covers all layers.
		laser.GetComponent<WeaponLaser>().mask = -1;
		WeaponMorningStar star = PW<WeaponMorningStar>("WeaponSecondMorningStar", 4f);
		// The morning star holds the plain main bullet, which is built above.
		star.weaponMainBulletPlain = bulletPlain;
		morningStar = star.gameObject;
		WeaponMissileNucular nuclear = PW<WeaponMissileNucular>("WeaponSecondMissileNucular", 3f);
		// The blast child prefab: its Fireball and BlastRing nodes both get MeshRenderers from
		// childKinds.
		nuclear.weaponNucularBlast = PW<WeaponMissileNucularBlast>("WeaponSecondNucularBlast", 0.5f, "Fireball/BlastRing").gameObject;
		nuke = nuclear.gameObject;
		
		// The enemies' weapons
		enemyBullets = new GameObject[] {EW<BulletBehaviourNeedle>("EnemyBulletNeedle", 2f), EW<BulletBehaviourSpeedy>("EnemyBulletSpeedy", 2f),
			EW<BulletBehaviourStiletto>("EnemyBulletStiletto", 2f), EW<BulletBehaviourTiny>("EnemyBulletTiny", 1.5f),
			EW<BulletBehaviourWiry>("EnemyBulletWiry", 2f), EW<BulletBehaviourMarioSlab>("EnemyBulletMarioSlab", 2.5f)};
		// The "Plasma" and "Photon" children are bare nodes, since childKinds has no entry for
		// them.
		plasmaBall = EW<EnemyPlasmaBallBehaviour>("EnemyPlasmaBall", 4f, "Plasma");
		photonTorpedo = EW<EnemyPhotonTorpedoBehaviour>("EnemyPhotonTorpedo", 3f, "Photon");
		enemyMissile = EW<EnemyMissileBehaviour>("EnemyMissile", 3f);
		enemyMissile.AddComponent<ParticleEmitter>();
		enemyMissileStiff = EW<EnemyMissileBehaviourStiff>("EnemyMissileStiff", 3f);
		enemyMine = EW<EnemyMineBehaviour>("EnemyMine", 3f);
		// Both bombs share the name EnemyDropDownBomb; only the second is marked as mother and
		// holds the first as its small bomb.
		GameObject smallBomb = EW<EnemyDropDownBomb>("EnemyDropDownBomb", 5f);
		dropDownBomb = EW<EnemyDropDownBomb>("EnemyDropDownBomb", 5f);
		EnemyDropDownBomb mother = dropDownBomb.GetComponent<EnemyDropDownBomb>();
		mother.isMother = true;
		mother.smallBomb = smallBomb;
		mother.breakApartExplosion = smallBomb.GetComponent<EnemyDropDownBomb>().breakApartExplosion = explosion;
		BuildEnemies();
		
		// The bosses' weapons
		fireBall = BW<FireBall>("WeaponBossFireBall", "BossWeapon", 0.05f, "fire"); // grows to 60 times its size: radius 3 by then
		bubble = BW<BossBubble>("WeaponBossBubble", "BossWeapon", 0.5f);
		spawnDeath = BW<SpawnDeath>("WeaponBossSpawnDeath", "BossWeapon", 3f, "Ribbon");
		terrorMissile = BW<TerrorMissile>("WeaponBossTerrorMissile", "BossWeapon", 3f);
		threadBare = BW<ThreadBare>("WeaponBossThreadBare", "BossWeapon", 2f);
		// The circle shooter fires the fire ball prefab made just above.
		circleShooter = BW<BossCircleShooter>("WeaponBossCircleShooter", "CircleShooter", 5f);
		circleShooter.GetComponent<BossCircleShooter>().bullet = fireBall;
		laserBomb = BW<BaneMissile>("WeaponBossLaserBomb", "BossWeapon", 4f);
		limpet = BW<GreenMist>("WeaponBossLimpet", "BossWeapon", 2f, "blob");
		bossLaser = BW<SweepingLaser>("WeaponBossLaser", "BossWeapon", 0.05f); // a beam: its length is its z scale
		bossLaser.GetComponent<SweepingLaser>().hitAtExplosion = explosion;
		bossLaser.transform.localScale = new Vector3(1f, 1f, 10f);
		// The same mother-and-shard pattern: two prefabs named WeaponBossDimensionBall, where the
		// radius-4 one shatters into 8 of the radius-2 one.
		ShatterBall smaller = BW<ShatterBall>("WeaponBossDimensionBall", "BossWeapon", 2f, "spherebomb/spherebomb_saw").GetComponent<ShatterBall>();
		ShatterBall dimension = BW<ShatterBall>("WeaponBossDimensionBall", "BossWeapon", 4f, "spherebomb/spherebomb_saw").GetComponent<ShatterBall>();
		dimension.isShatterable = true;
		dimension.numShards = 8;
		dimension.smallerVersion = smaller.gameObject;
		dimension.explosionSmall = dimension.explosionTiny = smaller.explosionSmall = smaller.explosionTiny = explosion;
		dimensionBall = dimension.gameObject;
		circleBall = BW<CircleBall>("WeaponBossCircleBall", "CircleBall", 4f);
		// Reuses the TerrorMissile class under its own name, tag and radius.
		bossHound = BW<TerrorMissile>("WeaponBossHound", "BossHound", 5f);
		BuildBosses();
		
		// Cut scenes come last; they read only Text.transl and the explosion-free Scene prefabs
		// they make themselves.
		BuildCutScenes();
	}
	
	/// <summary>
	/// Names passed here start with "Weapon" but not "WeaponBoss", which is how
	/// EnemyBase.OnTriggerEnter recognises the player's shots. Only "WeaponSecond..." names get the
	/// warhead tag, so main bullets stay untagged.
	/// </summary>
	static T PW<T>(string name, float radius, params string[] children) where T : WeaponBase {
		T w = Make<T>(name, name.StartsWith("WeaponSecond") ? "WeaponSecondWarhead" : null, radius, children);
		w.explosion = explosion;
		return w;
	}
	
	/// <summary>
	/// Enemy shots get the EnemyWeapon tag and the self-ignoring layer, so they never hit each
	/// other.
	/// </summary>
	static GameObject EW<T>(string name, float radius, params string[] children) where T : EnemyWeaponBase {
		T w = Make<T>(name, "EnemyWeapon", radius, children);
		w.explosion = explosion;
		w.gameObject.layer = ENEMY_WEAPON_LAYER;
		return w.gameObject;
	}
	
	/// <summary>
	/// Boss shots share the enemy shot layer but take their tag from the caller, e.g. BossWeapon or
	/// CircleBall; their "WeaponBoss" names keep EnemyBase from treating them as the player's
	/// shots.
	/// </summary>
	static GameObject BW<T>(string name, string tag, float radius, params string[] children) where T : BossWeaponBase {
		T w = Make<T>(name, tag, radius, children);
		w.explosion = explosion;
		w.gameObject.layer = ENEMY_WEAPON_LAYER;
		return w.gameObject;
	}
	
	/**
	 * MothershipFactory.enemies in EnemyType order (name and tag "Enemy_N_M"); Enemy_10_2 has no class
	 */
	static void BuildEnemies() {
		// 38 null slots so that E can assign by index; slot 19 is never filled.
		enemies = new List<GameObject>(new GameObject[38]);
		GameObject[] b = enemyBullets;
		string[] turrets4 = {"EnemySuperstructureContainer/EnemySuperstructure2", "EnemySuperstructureContainer/EnemySuperstructure3",
			"EnemySuperstructureContainer/EnemyTurret1/Chute1", "EnemySuperstructureContainer/EnemyTurret1/Chute2",
			"EnemySuperstructureContainer/EnemyTurret2/Chute1", "EnemySuperstructureContainer/EnemyTurret2/Chute2",
			"EnemySuperstructureContainer/EnemyTurret3/Chute1", "EnemySuperstructureContainer/EnemyTurret3/Chute2",
			"EnemySuperstructureContainer/EnemyTurret4/Chute1", "EnemySuperstructureContainer/EnemyTurret4/Chute2"};
		// turrets4 plus the fifth turret's two chutes, for the larger juggernaut.
		string[] turrets5 = new string[turrets4.Length + 2];
		turrets4.CopyTo(turrets5, 0);
		turrets5[turrets4.Length] = "EnemySuperstructureContainer/EnemyTurret5/Chute1";
		turrets5[turrets4.Length + 1] = "EnemySuperstructureContainer/EnemyTurret5/Chute2";
		// Eight satellites under one Axis node, plus a Ship node.
		string[] sats = {"Axis/Sat1", "Axis/Sat2", "Axis/Sat3", "Axis/Sat4", "Axis/Sat5", "Axis/Sat6", "Axis/Sat7", "Axis/Sat8", "Ship"};
		
		E<Enemy_1_1>(0, 8f, e => {});
		E<Enemy_1_2>(1, 8f, e => e.bullet = b[0], "CannonChute1", "CannonChute2");
		E<Enemy_2_1>(2, 8f, e => {});
		E<Enemy_2_2>(3, 8f, e => e.Bullet = b[1], "CannonChute1", "CannonChute2");
		E<Enemy_3_1>(4, 8f, e => e.bullet = b[2], "CannonChute1", "CannonChute2", "CannonChute3", "CannonChute4");
		E<Enemy_3_2>(5, 8f, e => e.bullet = b[3], "CannonChute1", "CannonChute2");
		E<Enemy_4_1>(6, 8f, e => e.bullet = b[4], "CannonChute1", "CannonChute2", "CannonChute3");
		E<Enemy_4_2>(7, 8f, e => e.bullet = b[0], "CannonChute1", "CannonChute2", "CannonChute3");
		E<Enemy_5_1>(8, 8f, e => e.bullet = b[1], "cannonChute1", "cannonChute2", "cannonChute3", "cannonChute4");
		E<Enemy_5_2>(9, 10f, e => e.bullet = b[2], "cannonChute1", "cannonChute2", "cannonChute3", "cannonChute4");
		E<Enemy_6_1>(10, 10f, e => e.plasmaBall = plasmaBall, "CannonChute1", "CannonChute2");
		E<Enemy_6_2>(11, 8f, e => e.bullet = b[3], "CannonChute1", "CannonChute2");
		E<Enemy_7_1>(12, 10f, e => { e.plasmaBall = plasmaBall; e.chargeBallExplosion = explosion; }, "CannonChute1", "ChargeBall");
		E<Enemy_7_2>(13, 10f, e => { e.bullet = b[4]; e.missile = enemyMissile; }, "CannonChute1", "CannonChute2", "CannonChute3");
		E<Enemy_8_1>(14, 8f, e => e.torpedo = photonTorpedo, "CannonChute1");
		E<Enemy_8_2>(15, 8f, e => e.torpedo = photonTorpedo, "CannonChute1");
		E<Enemy_9_1>(16, 8f, e => e.torpedo = photonTorpedo, "CannonChute1");
		E<Enemy_9_2>(17, 10f, e => e.plasmaBall = plasmaBall, "Aimer/CannonChute1", "Aimer/CannonChute2");
		E<Enemy_10_1>(18, 8f, e => e.bullet = b[0], "CannonChute1", "CannonChute2");
		E<Enemy_11_1>(20, 1.3f, e => { e.bullet = b[5]; e.missile = enemyMissile; e.satFireVisualExplosion = e.satExplosion = explosion; }, sats);
		E<Enemy_11_2>(21, 1.3f, e => { e.missile = enemyMissile; e.plasmaBall = plasmaBall; e.satFireVisualExplosion = e.satExplosion = explosion; }, sats);
		E<Enemy_12_1>(22, 12f, e => { e.mine = enemyMine; e.bullet = b[1]; e.layMineSmoke = explosion; }, "MineChute", "Turret1", "Turret2");
		E<Enemy_12_2>(23, 12f, e => e.bullet = b[2], "Turret1", "Turret2");
		E<Enemy_13_1>(24, 12f, e => e.torpedo = photonTorpedo, "Body", "Shield", "Turret/Chute");
		E<Enemy_13_2>(25, 10f, e => { e.bullet = b[3]; e.missile = enemyMissileStiff; }, "Turret/Chute");
		E<Enemy_14_1>(26, 10f, e => e.dropDownBomb = dropDownBomb, "exhaust");
		E<Enemy_14_2>(27, 10f, e => { e.mine = enemyMine; e.bullet = b[4]; }, "ButtChute", "CannonChute1", "CannonChute2");
		// Juggernauts have no root collider; each of their turrets becomes a shootable part
		// further down.
		E<Enemy_15_1>(28, 0f, e => { e.dyingExplosions = explosion; e.plasmaBall = plasmaBall; e.bullet = b[5]; }, turrets4);
		E<Enemy_15_2>(29, 0f, e => { e.dyingExplosions = explosion; e.missile = enemyMissile; e.bullet = b[0]; }, turrets5);
		E<Enemy_16_1>(30, 12f, e => { e.missile1 = enemyMissile; e.missile2 = enemyMissileStiff; }, "BarrierShield", "CannonChute1", "CannonChute2");
		E<Enemy_16_2>(31, 10f, e => e.bullet = b[1], "CannonChute1", "CannonChute2");
		E<Enemy_17_1>(32, 8f, e => e.missile = enemyMissileStiff, "MissileBay1", "MissileBay2");
		E<Enemy_17_2>(33, 8f, e => e.bullet = b[2], "CannonChute1", "CannonChute2");
		E<Enemy_18_1>(34, 8f, e => e.bullet = b[3], "Turret");
		E<Enemy_18_2>(35, 8f, e => e.missile = enemyMissile, "Turret");
		E<Enemy_19_1>(36, 0f, e => { e.missile = enemyMissile; e.bullet = b[4]; e.breakApartExplosion = explosion; }, Parts(4));
		E<Enemy_19_2>(37, 0f, e => { e.missile = enemyMissile; e.bullet = b[5]; e.breakApartExplosion = explosion; }, Parts(3));
		
		enemies[30].AddComponent<ParticleEmitter>();
		enemies[31].AddComponent<ParticleEmitter>();
		enemies[20].transform.localScale = enemies[21].transform.localScale = new Vector3(8f, 8f, 8f); // the Chmmr collider grows to 2.6
		Transform barrier = enemies[30].transform.Find("BarrierShield"); // in front of the ship
		barrier.localPosition = new Vector3(0f, 0f, 10f);
		barrier.gameObject.AddComponent<SphereCollider>().radius = 14f;
		barrier.gameObject.AddComponent<BarrierShieldBehaviour>();
		for (int i = 28; i < 30; i++) { // the juggernauts' turrets along the hull
			// k runs 1..4 for index 28 and 1..5 for index 29; z = 15k - 45 places the turrets at
			// -30, -15, 0 and 15, and the fifth at 30.
			for (int k = 1; k <= 4 + i - 28; k++) {
				Part(enemies[i].transform.Find("EnemySuperstructureContainer/EnemyTurret" + k), 6f).localPosition = new Vector3(0f, 0f, 15f * k - 45f);
			}
		}
		for (int i = 36; i < 38; i++) { // the break-apart parts stand side by side, turned to slide down and outwards
			int count = i == 36 ? 4 : 3;
			for (int p = 1; p <= count; p++) {
				Transform part = Part(enemies[i].transform.Find("StructurePart" + p), 15f);
				// (count + 1) / 2f centres the row: four parts land at x 45, 15, -15 and -45,
				// three at 30, 0 and -30.
				part.localPosition = new Vector3(30f * ((count + 1) / 2f - p), 0f, 0f);
				part.localRotation = Quaternion.Euler(0f, 180f, 0f);
			}
		}
	}
	
	/**
	 * A part of a big ship that is shot down on its own
	 */
	static Transform Part(Transform part, float radius) {
		// Each part gets its own collider and EnemyPartBehaviour, so it is hit and blown up
		// separately from the hull.
		part.gameObject.AddComponent<SphereCollider>().radius = radius;
		part.gameObject.AddComponent<EnemyPartBehaviour>().explosion = explosion;
		return part;
	}
	
	/// <summary>
	/// Three child paths per part, two connectors and a turret chute; Parts(4) yields twelve paths
	/// under StructurePart1..4.
	/// </summary>
	static string[] Parts(int count) {
		List<string> paths = new List<string>();
		for (int p = 1; p <= count; p++) {
			paths.Add("StructurePart" + p + "/Conn1");
			paths.Add("StructurePart" + p + "/Conn2");
			paths.Add("StructurePart" + p + "/Turret/Chute");
		}
		return paths.ToArray();
	}
	
	static void E<T>(int type, float radius, Action<T> fields, params string[] children) where T : EnemyBase {
		// Type numbers pair up into levels: type 0 gives Enemy_1_1, and type 13 gives 13/2+1 = 7
		// and 13%2+1 = 2, so Enemy_7_2. The name doubles as the tag, and its "Enemy_" prefix is
		// what EnemyBase.OnTriggerEnter uses to detect ship-on-ship collisions.
		string name = "Enemy_" + (type / 2 + 1) + "_" + (type % 2 + 1);
		T e = Make<T>(name, name, radius, children);
		e.explosion = explosion;
		e.blowUpSounds = Clips(3);
		e.powerupWeapon = powerupWeapon;
		e.powerupShield = powerupShield;
		// The type's own fields are set after the common ones, so a lambda can override them.
		fields(e);
		enemies[type] = e.gameObject;
	}
	
	/**
	 * MothershipFactory.bosses, one per level; levels 1 and 2 have no boss class of their own
	 */
	static void BuildBosses() {
		// Boss3's eight cannon chutes.
		string[] chutes8 = {"CannonChute1", "CannonChute2", "CannonChute3", "CannonChute4", "CannonChute5", "CannonChute6", "CannonChute7", "CannonChute8"};
		// Boss4's four named fire positions plus firePos1..firePos12, sixteen paths in all.
		List<string> firePos = new List<string> {"limpetChute", "SpawnDeathContainer/SpawnChute1", "SpawnDeathContainer/SpawnChute2", "LaserTurret/WeaponBossLaser"};
		for (int i = 1; i <= 12; i++) {
			firePos.Add("firePos" + i);
		}
		bosses = new List<GameObject>();
		// Boss1 and Boss2 are plain BossBehaviour with only the common weapons that Boss assigns.
		Boss<BossBehaviour>("Boss1");
		Boss<BossBehaviour>("Boss2");
		Boss<Boss3>("Boss3", chutes8).circleShooter = circleShooter;
		Boss4 b4 = Boss<Boss4>("Boss4", firePos.ToArray());
		b4.laserBomb = laserBomb;
		b4.limpet = limpet;
		b4.sweepingLaser = bossLaser;
		Transform beam = b4.transform.Find("LaserTurret/WeaponBossLaser"); // the turret's beam, reaching down to the ship's row
		// The beam child sits 200 units out along the turret's local z, on the enemy shot layer,
		// with its own SweepingLaser separate from the bossLaser prefab.
		beam.localPosition = new Vector3(0f, 0f, 200f);
		beam.gameObject.AddComponent<SphereCollider>().radius = 15f;
		beam.gameObject.layer = ENEMY_WEAPON_LAYER;
		SweepingLaser sweep = beam.gameObject.AddComponent<SweepingLaser>();
		sweep.explosion = sweep.hitAtExplosion = explosion;
		Boss5 b5 = Boss<Boss5>("Boss5", "cannonChute", "SapSat/Rotare", "SapSat/Warning", "Dummy");
		b5.laser = bossLaser;
		b5.dimensionBall = dimensionBall;
		Boss6 b6 = Boss<Boss6>("Boss6", "cannonChute", "GroupLaserPlatform/Spigot1", "GroupLaserPlatform/Spigot2", "GroupLaserPlatform/Spigot3",
			"GroupLaserPlatform/Spigot4", "GroupLaserPlatform/LaserLights");
		// All three coloured lasers are the one bossLaser prefab.
		b6.redLaser = b6.orangeLaser = b6.yellowLaser = bossLaser;
		b6.circleBall = circleBall;
		b6.bossHound = bossHound;
	}
	
	static T Boss<T>(string name, params string[] children) where T : BossBehaviour {
		// The Boss tag and layer 8 match the ship's bossesMask bit; bosses are appended in call
		// order, so Boss1..Boss6 land at indices 0..5.
		T b = Make<T>(name, "Boss", 40f, children);
		b.gameObject.layer = BOSS_LAYER;
		b.bullet = fireBall;
		b.weaponBossBubbles = bubble;
		b.weaponBossSpawnDeath = spawnDeath;
		b.weaponBossTerrorMissile = terrorMissile;
		b.weaponBossThreadBare = threadBare;
		b.explosion = explosion;
		bosses.Add(b.gameObject);
		return b;
	}
	
	/**
	 * The story: chains of Scene prefabs from the text keys of Text.cs
	 */
	static void BuildCutScenes() {
		// Story chains, with their own backgrounds, for the intro and the win.
		intro = Chain("INTRO_", true);
		gameWon = Chain("GAMEWON_", true);
		preBoss = new GameObject[6];
		postBoss = new GameObject[5]; // after the last boss the game is won
		// i runs 0..5 for PREBOSS1..6, and 0..4 for POSTBOSS1..5.
		for (int i = 0; i < 6; i++) {
			preBoss[i] = Chain("PREBOSS" + (i + 1) + "_", false);
			if (i < 5) {
				postBoss[i] = Chain("POSTBOSS" + (i + 1) + "_", false);
			}
		}
		// A single scene with an empty text key and its own background, not built from a chain.
		Scene over = Make<Scene>("SceneGameOver", null, 0);
		over.textID = string.Empty;
		over.textPos = "top";
		over.fadeIn = true;
		over.person1 = over.person2 = new Texture2D[0];
		over.background = Tex("gameOverBg");
		gameOver = over.gameObject;
	}
	
	/**
	 * Story scenes (own backgrounds) and radio talk over the game; a speaker's portrait beside the words
	 */
	static GameObject Chain(string prefix, bool story) {
		// Keys ending in "_ALT_SMALL" are left out, so only the main variant of each key becomes a
		// scene.
		List<string> keys = new List<string>();
		foreach (string key in Text.transl.Keys) {
			if (key.StartsWith(prefix) && !key.EndsWith("_ALT_SMALL")) {
				keys.Add(key);
			}
		}
		// An ordinal sort of the full key fixes the play order of the chain.
		keys.Sort(string.CompareOrdinal);
		GameObject next = null;
		// Built backwards so each scene can point at the one already made after it: for keys A, B,
		// C, C gets nextScene null, B gets C, and A gets B and is returned; only A fades in.
		for (int i = keys.Count - 1; i >= 0; i--) {
			string key = keys[i];
			// Only the first translation is read, both for timing and for the speaker.
			string text = Text.transl[key][0];
			Scene s = Make<Scene>("Scene" + key, null, 0);
			s.textID = key;
			s.textPos = "top";
			// Three seconds plus one per 30 characters, so a 60-character line stays 3 + 2 = 5
			// seconds.
			s.sceneTime = 3f + text.Length / 30f;
			s.nextScene = next;
			s.fadeIn = i == 0;
			s.thematic = story;
			s.background = story ? Tex(key) : null;
			s.person1 = s.person2 = new Texture2D[0];
			int colon = text.IndexOf(':');
			// A speaker is the text before a colon at index 1..24; a colon at 0, a colon from 25
			// on, or no colon leaves both portrait arrays empty. For "Korathan: ..." the colon is
			// at 8, so the portrait goes to person2 and the text to the bottom.
			if (colon > 0 && colon < 25) {
				string speaker = text.Substring(0, colon);
				if (speaker.Contains("Korathan")) { // the commander answers from below
					s.person2 = new Texture2D[] {Tex("Korathan")};
					s.textPos = "bottom";
				}
				else {
					s.person1 = new Texture2D[] {Tex(speaker)};
				}
			}
			s.semiStartLevel = key == "INTRO_16";                        // the rotor spins up for level 1
			s.giveLifeAndHealthBig = key == "POSTBOSS2_01";              // the remote repair projector
			s.giveLifeAndHealthSmall = key == "PREBOSS3_03" || key == "PREBOSS4_01"; // the auxiliary projector, the last power reserves
			// Only the last scene of the GAMEWON chain returns to the main menu.
			s.goesBackToMainMenu = i == keys.Count - 1 && prefix == "GAMEWON_";
			next = s.gameObject;
		}
		return next;
	}
}
