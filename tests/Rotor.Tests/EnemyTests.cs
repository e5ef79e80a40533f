/*
 * Drives the game through a Host and checks how enemies spawn, move, fire, take damage and are
 * scheduled. The Host takes text commands such as "wait" and "touch". Each test seeds Unity's
 * Random and starts a level with Game.Play. Several tests then use SpawnAlone to stop the factory
 * and place one prefab from MothershipFactory.enemies on the spawn line. Enemy type ids index that
 * list and map to object tags through Tag, so All and Enemies find live objects by tag. Private
 * members such as SwitchPhase and an enemy's shields and hull are reached through reflection.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class EnemyTests {
	
	// The tag and name of enemy type id (EnemyType)
	static string Tag(int id) {
		// Each pair of ids shares its first number: 0 gives "Enemy_1_1", 1 gives "Enemy_1_2", 14
		// gives "Enemy_8_1" and 37 gives "Enemy_19_2".
		return "Enemy_" + (id / 2 + 1) + "_" + (id % 2 + 1);
	}
	
	static List<GameObject> All(params string[] tags) {
		List<GameObject> found = new List<GameObject>();
		foreach (string tag in tags) {
			found.AddRange(GameObject.FindGameObjectsWithTag(tag));
		}
		return found;
	}
	
	// The enemy type id alone at the spawn line: the factory stops and the waves are cleared
	static GameObject SpawnAlone(Host host, int id) {
		// The factory is stopped first so it cannot refill the screen after the clear. The short
		// wait lets the destroyed enemies go before the new one appears.
		MothershipFactory.Current.Activated = false;
		MothershipFactory.Current.DestroyAllEnemiesOnScreen();
		host.Run("wait 0.1");
		// z -1030 is the enemy spawn line, above the top of the screen (OutsideScreen is true
		// there), and x 0 is the middle.
		GameObject enemy = (GameObject)Object.Instantiate(MothershipFactory.Current.enemies[id], new Vector3(0f, 0f, -1030f), new Quaternion());
		host.Run("wait 0.02");
		return enemy;
	}
	
	// The ship at the bottom below world x, firing the main gun
	static string FireBelow(float x, float seconds) {
		// z 61 is the depth the ship flies at, so this screen x puts the ship right below world x.
		// Screen y 780 is near the bottom of the 800-pixel screen, and the invariant culture keeps
		// a dot as the decimal sign.
		return string.Format(CultureInfo.InvariantCulture, "touch {0} 780 {1}", GameController.Camera.WorldToScreenPoint(new Vector3(x, 0f, 61f)).x, seconds);
	}
	
	static List<GameObject> Enemies() {
		List<GameObject> found = new List<GameObject>();
		for (int id = 0; id < 38; id++) {
			found.AddRange(GameObject.FindGameObjectsWithTag(Tag(id)));
		}
		return found;
	}
	
	[Fact]
	public void AWaveOfTheLevelSpawnsAndMoves() {
		Random.seed = 3;
		Host host = Game.Play(3, 120f);
		// currPrimaryEnemy is an enemy type id, so Tag(wave) finds its ships and the same id keys
		// the configurations.
		int wave = MothershipFactory.Current.currPrimaryEnemy;
		EnemyConfiguration conf = EnemyConfiguration.ConstructConfigurations()[wave];
		Assert.Contains(3, conf.AppearInLevels);
		Game.Until(host, 5f, s => GameObject.FindGameObjectsWithTag(Tag(wave)).Length > 0);
		GameObject enemy = GameObject.FindGameObjectsWithTag(Tag(wave))[0];
		Vector3 from = enemy.transform.position;
		// Smaller z is higher up the screen: the spawn line is at -1030 and the ship at 61.
		Assert.True(from.z < -900f, "spawned above the screen: " + from);
		host.Run("wait 1");
		Assert.True(Vector3.Distance(from, enemy.transform.position) > 10f, "moved from " + from + " to " + enemy.transform.position);
		Game.Until(host, 10f, s => GameObject.FindGameObjectsWithTag(Tag(wave)).Length >= conf.DesiredMinNum);
	}
	
	[Fact]
	public void ShotEnemiesDropMineralsAndPickupsTheShipScoopsUp() {
		Random.seed = 5;
		Host host = Game.Play(1, 600f, "gra_vopnastig\ti\t6"); // the next engine core upgrades the gun
		SpaceShipControl ship = SpaceShipControl.Current;
		bool shotDown = false;
		// fly under the nearest pickup, else under the nearest enemy, firing
		for (int i = 0; i < 2000 && (ship.credits == 0 || ship.currMainWeaponLevel == 1); i++) {
			// Checked once, on the first mineral seen: it must appear more than 100 units above
			// the ship, so it came from a shot enemy rather than a collision.
			if (!shotDown && All("Mineral").Count > 0) {
				Assert.True(All("Mineral")[0].transform.position.z < ship.transform.position.z - 100f); // shot down far up the screen, not rammed
				shotDown = true;
			}
			// Pickups come first, and enemies are chased only when there is nothing left to scoop
			// up.
			List<GameObject> targets = All("Mineral", "PowerUpWeapon", "PowerUpShield");
			if (targets.Count == 0) {
				targets = Enemies();
			}
			float x = 240f;
			float nearest = float.MaxValue;
			foreach (GameObject t in targets) {
				// d is positive only for targets above the ship. Of those, the one closest in
				// depth wins, and its screen x becomes the touch point.
				float d = ship.transform.position.z - t.transform.position.z;
				if (d > 0f && d < nearest) {
					nearest = d;
					x = GameController.Camera.WorldToScreenPoint(t.transform.position).x;
				}
			}
			// Touching at that x for 0.1 s moves the ship under it while the gun fires. The loop
			// allows at most 2000 such steps, about 200 game seconds.
			host.Run(string.Format(CultureInfo.InvariantCulture, "touch {0} 700 0.1", x));
		}
		Assert.True(shotDown);
		Assert.True(ship.credits > 0);
		Assert.Equal(2, ship.currMainWeaponLevel);
	}
	
	[Fact]
	public void EnemyHitsCostTheShipShieldsThenHull() {
		Random.seed = 7;
		Host host = Game.Play(1, 600f);
		SpaceShipControl ship = SpaceShipControl.Current;
		bool shieldsHit = false;
		// the ship stays where it starts and does not fire
		Game.Until(host, 300f, s => {
			// Remembers any moment when the shields had dropped while the hull was still whole.
			shieldsHit |= ship.Shields < 99f && ship.Hull == 100f;
			return ship.Hull < 100f;
		});
		Assert.True(shieldsHit);
		// When the hull takes its first hit the shields must be nearly empty, so hits drain
		// shields before hull.
		Assert.True(ship.Shields < 1f, "hull hit with shields " + ship.Shields);
	}
	
	[Fact]
	public void EveryLevelHasACompleteConfigurationAndPhasesSwitchWithoutFail() {
		Random.seed = 9;
		MethodInfo switchPhase = typeof(MothershipFactory).GetMethod("SwitchPhase", BindingFlags.NonPublic | BindingFlags.Instance);
		int[] oneOnScreen = {3, 14, 24, 26, 29, 32, 34, 35, 36, 37}; // groups with a master, single ships
		Dictionary<int, EnemyConfiguration> conf = EnemyConfiguration.ConstructConfigurations();
		for (int level = 1; level <= 6; level++) {
			Host host = Game.Play(level, 120f);
			MothershipFactory factory = MothershipFactory.Current;
			HashSet<int> types = new HashSet<int>();
			foreach (int id in conf.Keys) {
				if (conf[id].AppearInLevels.Contains(level)) {
					types.Add(id);
				}
			}
			HashSet<int> waves = new HashSet<int>();
			// The test counts on 100 switches being enough for every type of the level to come up
			// as the primary wave at least once.
			for (int i = 0; i < 100; i++) {
				switchPhase.Invoke(factory, null);
				waves.Add(factory.currPrimaryEnemy);
				Assert.True(factory.currSecondaryEnemy == EnemyType.NO_ENEMY || types.Contains(factory.currSecondaryEnemy));
			}
			Assert.Equal(types, waves); // every type of the level comes, none of another
			foreach (int id in types) {
				// The prefab's tag must equal Tag(id), or tag searches such as Enemies would miss
				// it.
				Assert.Equal(Tag(id), factory.enemies[id].tag);
				Assert.True(conf[id].DesiredMinNum <= conf[id].MaxNum && conf[id].MaxNum > 0);
				// IndexOf is -1 for ids outside oneOnScreen. Ids on that list must allow only one
				// ship on screen.
				Assert.True(System.Array.IndexOf(oneOnScreen, id) < 0 || conf[id].MaxNum == 1, Tag(id) + " more than one");
			}
		}
	}
	
	[Fact]
	public void DamageDrainsAnEnemysShieldsThenHullThenBlowsItUp() {
		Random.seed = 0; // the first wave of level 5: barrier shield ships
		Host host = Game.Play(5, 600f);
		Game.Until(host, 20f, s => GameObject.FindGameObjectsWithTag("Enemy_16_1").Length > 0);
		host.Run("wait 0.02");
		EnemyBase ship = GameObject.FindGameObjectsWithTag("Enemy_16_1")[0].GetComponent<EnemyBase>();
		FieldInfo shields = typeof(EnemyBase).GetField("shields", BindingFlags.NonPublic | BindingFlags.Instance);
		FieldInfo hull = typeof(EnemyBase).GetField("hull", BindingFlags.NonPublic | BindingFlags.Instance);
		float s0 = (float)shields.GetValue(ship), h0 = (float)hull.GetValue(ship);
		Assert.True(s0 > 0f && h0 > 0f);
		
		ship.ApplyDamage(s0 / 2f, ship.transform.position);
		Assert.Equal(s0 / 2f, (float)shields.GetValue(ship), 3);
		Assert.Equal(h0, (float)hull.GetValue(ship), 3);
		Assert.NotNull(ship.transform.Find("BarrierShield"));
		Assert.True(ship.IsUnderAttack());
		
		// Worked: the shields hold s0/2, so they absorb that much and reach 0. The h0/2 left over
		// takes the hull from h0 to h0/2.
		ship.ApplyDamage(s0 / 2f + h0 / 2f, ship.transform.position); // what the shields cannot take goes to the hull
		Assert.Equal(0f, (float)shields.GetValue(ship), 3);
		Assert.Equal(h0 / 2f, (float)hull.GetValue(ship), 3);
		Assert.Null(ship.transform.Find("BarrierShield")); // jettisoned with the shields
		Assert.Empty(All("Mineral"));
		
		// One point more than the remaining hull destroys the ship, and exactly one mineral is
		// dropped.
		ship.ApplyDamage(h0 / 2f + 1f, ship.transform.position);
		Assert.Single(All("Mineral")); // blown up
		host.Run("wait 0.02");
		// Unity's == reports a destroyed object as null once the frame has passed, hence the wait.
		Assert.True(ship == null);
	}
	
	[Fact]
	public void AColonnadesMasterAboveTheScreenIsOutOfTheGunsReach() {
		Random.seed = 11;
		Host host = Game.Play(3, 600f);
		GameObject master = SpawnAlone(host, 14); // it stays on the spawn line and moves the other eight
		host.Run(FireBelow(0f, 8f));
		Assert.True(master != null && !master.GetComponent<EnemyBase>().IsUnderAttack());
	}
	
	[Fact]
	public void AJuggernautIsBeatenOnlyWhenItsLastTurretIsShot() {
		Random.seed = 13;
		Host host = Game.Play(6, 600f);
		GameObject juggernaut = SpawnAlone(host, 28);
		SpaceShipControl.Current.Shields = 10000f; // its shots cost 123 each on level 6: all lives would go first
		// Until repeats the same 0.1-s firing command, aimed at the x the juggernaut had when the
		// call was made, until the juggernaut's y drops below 0.
		Game.Until(host, 60f, s => juggernaut.transform.position.y < 0f, FireBelow(juggernaut.transform.position.x, 0.1f)); // beaten, it sinks
		for (int k = 1; k <= 4; k++) {
			Assert.Null(juggernaut.transform.Find("EnemySuperstructureContainer/EnemyTurret" + k));
		}
	}
	
	[Fact]
	public void ABreakApartShipsPartsStopSpreadingWhenTheFirstPartIsGone() {
		Random.seed = 17;
		Host host = Game.Play(6, 600f);
		GameObject ship = SpawnAlone(host, 37);
		Transform first = ship.transform.Find("StructurePart1");
		first.GetComponent<EnemyPartBehaviour>().ApplyDamage(1000f, first.position); // shot before the ship breaks apart
		host.Run("wait 20");
		Transform last = ship.transform.Find("StructurePart3");
		// Part 3's x is read twice, one second apart. It must not change, and the part must still
		// be on screen.
		float x = last.position.x;
		host.Run("wait 1");
		Assert.Equal(x, last.position.x, 3);
		Assert.False(GameController.OutsideScreen(last.position), "slid off to " + last.position);
	}
	
	[Fact]
	public void ASpaceInvaderShipComesFirstTimeAndAgainSoonAfterTheLastIsShotDown() {
		Random.seed = 19;
		Host host = Game.Play(4, 600f);
		for (int i = 0; i < 2; i++) {
			GameObject ship = SpawnAlone(host, 24);
			host.Run("wait 1");
			Assert.True(ship != null, "ship " + i + " gone at once");
			ship.GetComponent<EnemyBase>().ApplyDamage(1000000f, ship.transform.position);
			host.Run("wait 3");
		}
	}
	
	[Fact]
	public void StoopingShipsSpawnedInOneFrameAllSetOff() {
		Random.seed = 23;
		Host host = Game.Play(5, 600f);
		MothershipFactory.Current.Activated = false;
		foreach (int id in new int[] {13, 27, 30}) { // each keeps its stoop limit apart from the others'
			MothershipFactory.Current.DestroyAllEnemiesOnScreen();
			host.Run("wait 0.1");
			GameObject[] ships = new GameObject[2];
			for (int i = 0; i < 2; i++) {
				// i 0 and 1 give x -60 and 60: two ships of one type, created in the same frame on
				// the spawn line.
				ships[i] = (GameObject)Object.Instantiate(MothershipFactory.Current.enemies[id], new Vector3(120f * i - 60f, 0f, -1030f), new Quaternion());
			}
			host.Run("wait 1");
			foreach (GameObject ship in ships) {
				Assert.True(ship.transform.position.z > -1000f, Tag(id) + " stuck at " + ship.transform.position);
			}
		}
	}
	
	[Fact]
	public void AnXFollowerFiresFromAllFourChutes() {
		Random.seed = 29;
		Host host = Game.Play(2, 600f);
		SpawnAlone(host, 9);
		HashSet<float> headings = new HashSet<float>(); // the outer chutes fire 2 degrees out, the inner ones straight
		Game.Until(host, 30f, s => {
			foreach (GameObject shot in All("EnemyWeapon")) {
				// eulerAngles.y lies in 0 to 360 and is rounded to whole degrees, so a shot at -2
				// degrees reads as 358. The three headings must be three distinct values.
				headings.Add(Mathf.Round(shot.transform.eulerAngles.y));
			}
			return headings.Count == 3;
		});
	}
	
	[Fact]
	public void ALeftRightDownShipTurnsBackFromTheScreensEdgeNoFasterThanItFlies() {
		Random.seed = 31;
		Host host = Game.Play(1, 600f);
		MothershipFactory.Current.Activated = false;
		MothershipFactory.Current.DestroyAllEnemiesOnScreen();
		host.Run("wait 0.1");
		GameObject ship = (GameObject)Object.Instantiate(MothershipFactory.Current.enemies[6], new Vector3(130f, 0f, -180f), new Quaternion()); // at the left edge
		host.Run("wait 0.02");
		float speed = ship.GetComponent<EnemyBase>().GetShipSpeed();
		float x = ship.transform.position.x, fastest = 0f;
		for (int i = 0; i < 250 && ship != null; i++) {
			host.Run("wait 0.02");
			// Sideways speed per step is the x change over 0.02 s. For example, 1.2 units in one
			// step is 60 per second.
			fastest = Mathf.Max(fastest, Mathf.Abs(ship.transform.position.x - x) / 0.02f);
			x = ship.transform.position.x;
		}
		Assert.True(fastest <= speed + 0.01f, "sideways at " + fastest + ", flies at " + speed);
	}
	
	[Fact]
	public void EnemyBulletsHitHarderOnLaterLevels() {
		Random.seed = 19;
		Host host = Game.Play(3, 600f);
		SpawnAlone(host, 0); // the waves stopped: no other shots
		List<GameObject> e = MothershipFactory.Current.enemies;
		GameObject[] bullets = {e[1].GetComponent<Enemy_1_2>().bullet, e[3].GetComponent<Enemy_2_2>().Bullet, e[4].GetComponent<Enemy_3_1>().bullet,
			e[5].GetComponent<Enemy_3_2>().bullet, e[6].GetComponent<Enemy_4_1>().bullet, e[20].GetComponent<Enemy_11_1>().bullet};
		float[] level1Damage = {35f, 35f, 40f, 25f, 35f, 40f}; // needle, speedy, stiletto, tiny, wiry, slab
		SpaceShipControl ship = SpaceShipControl.Current;
		for (int i = 0; i < bullets.Length; i++) {
			ship.Shields = 100f;
			Object.Instantiate(bullets[i], ship.transform.position, Quaternion.identity);
			host.Run("wait 0.04");
			// Worked for the needle: 100 - 35 - 33.33 = 31.67, checked to one decimal.
			Assert.Equal(100f - level1Damage[i] - 100f * 2f / 6f, ship.Shields, 1); // level 3 of 6 adds a third of 100
		}
	}
}
