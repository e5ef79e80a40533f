using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The bosses, fought from the main menu's PLAY (coordinates from the top left, 480x800).
public class BossTests {
	
	/// <summary>
	/// Screen x 240 is the centre of the 480-wide screen. The last word is the seconds per step,
	/// which Game.Until reads as its time step.
	/// </summary>
	const string FIRE = "touch 240 700 0.1"; // the ship flies under the boss and fires up the screen
	
	Host host;
	
	// PLAY on the main menu with the level reached; its waves last the given seconds, then its boss arrives
	BossBehaviour Boss(int level, float levelTime) {
		// Seeded before PLAY so that each level's waves and boss picks repeat from run to run.
		UnityEngine.Random.seed = level;
		host = Game.Play(level, levelTime);
		// The boss comes only after levelTime and the pre-boss scene, so the limit is well above
		// levelTime.
		Until(60f, () => GameObject.FindWithTag("Boss") != null);
		Assert.True(GameController.Current.currLevelTime >= levelTime);
		return GameObject.FindWithTag("Boss").GetComponent<BossBehaviour>();
	}
	
	/// <summary>
	/// Each step runs `command` once. Its last word must be a number of seconds, because Game.Until
	/// takes its step from it: 60 s of "wait 0.1" is at most 600 steps.
	/// </summary>
	void Until(float seconds, Func<bool> done, string command = "wait 0.1") {
		Game.Until(host, seconds, s => done(), command);
	}
	
	[Fact]
	public void BossArrivesWhenTimeIsUpFiresAndDiesToTheShipsGunsWhichEndsTheLevel() {
		BossBehaviour boss = Boss(3, 5f);
		Until(30f, () => GameObject.FindWithTag("BossWeapon") != null);
		// This is set only once the boss has fired, so it has started its fight.
		boss.hull = 300f; // a weaker hull: the first main gun would need a minute
		// A destroyed Unity object compares equal to null, so this holds once the boss is blown
		// up.
		Until(30f, () => boss == null, FIRE);
		Until(30f, () => GameController.Current.PlayingCutScene);
		Assert.Equal(SceneType.PostBoss, CutSceneManager.Current.CurrScene);
		// Level n plays in scene n + 1, so "scene 5" is level 4.
		Game.Until(host, 120f, s => s.Contains("scene 5")); // after the loading scene
		// The default 1 is returned only when the key is missing.
		Assert.Equal(4, PlayerPrefs.GetInt("reachedLevel", 1));
	}
	
	[Fact]
	public void LastLifeLostInTheBossFightTheBossLeavesThenGameOver() {
		BossBehaviour boss = Boss(3, 5f);
		SpaceShipControl ship = SpaceShipControl.Current;
		Until(30f, () => boss.transform.position.z > -170f); // parked in front of the ship
		Until(30f, () => {
			// Damage is dealt on every 0.1 s step until the last life is gone, which is when Lives
			// drops below 0.
			ship.ApplyDamage(1000f, ship.transform.position);
			return ship.Lives < 0;
		});
		// The last z seen while the boss still exists is where it left the screen. A destroyed
		// boss's transform can no longer be read.
		float z = boss.transform.position.z;
		Until(10f, () => {
			if (boss != null) {
				z = boss.transform.position.z;
			}
			return boss == null;
		});
		Assert.True(z < -1000f, "gone at z " + z); // flown back up the screen
		Until(0.5f, () => GameController.Current.PlayingCutScene); // at once, not after the ship's 5 s wait
		Assert.Equal(SceneType.GameOver, CutSceneManager.Current.CurrScene);
		// A game over leaves the reached level at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("reachedLevel", 1));
	}
	
	[Fact]
	public void BossNPicksOnlyPhases3NMinus2To3N() {
		BindingFlags own = BindingFlags.NonPublic | BindingFlags.Instance;
		// Private fields read by name. A renamed field makes GetField return null, and then
		// GetValue throws.
		FieldInfo[] phases = {typeof(BossBehaviour).GetField("currShootPhase", own), typeof(BossBehaviour).GetField("currSpecialPhase", own)};
		for (int n = 3; n <= 6; n++) {
			BossBehaviour boss = Boss(n, 5f);
			HashSet<int> seen = new HashSet<int>();
			// 600 steps of 0.1 s. The loop stops early once the ship's last life is gone, because
			// the boss then leaves.
			for (int i = 0; i < 600 && SpaceShipControl.Current.Lives >= 0; i++) { // 60 s of the fight, while the ship lasts
				foreach (FieldInfo f in phases) {
					seen.Add((int)f.GetValue(boss));
				}
				host.Run("wait 0.1");
			}
			// 0 is the value before any phase is picked.
			seen.Remove(0); // none picked yet
			Assert.NotEmpty(seen);
			// For example, level 3 allows 7 to 9 and level 6 allows 16 to 18.
			Assert.All(seen, p => Assert.InRange(p, 3 * n - 2, 3 * n));
		}
	}
	
	[Fact]
	public void TheLevel1BossFiresItsBulletInItsShootingPhase() {
		BossBehaviour boss = Boss(1, 5f);
		// Reseeded after the boss arrives, so the next phase is picked from seed 2.
		UnityEngine.Random.seed = 2; // its first phase: bullets only
		FieldInfo phase = typeof(BossBehaviour).GetField("phaseType", BindingFlags.NonPublic | BindingFlags.Instance);
		Until(30f, () => (PhaseType)phase.GetValue(boss) == PhaseType.Bullets);
		Until(1f, () => GameObject.FindWithTag("BossWeapon") != null);
	}
	
	[Fact]
	public void AFireballToTheEndOfItsLifeDoesNotHitAShip60UnitsAway() {
		// With 600 s of waves, no boss comes during the test.
		host = Game.Play(1, 600f);
		Transform ship = SpaceShipControl.Current.transform;
		GameObject fireBall = (GameObject)UnityEngine.Object.Instantiate(MothershipFactory.Current.bosses[0].GetComponent<BossBehaviour>().bullet, ship.position, Quaternion.identity);
		// Before each step the ball is moved back 60 units beside the ship, so it never drifts
		// onto it.
		for (int i = 0; i < 48; i++) { // 4.8 s of its 5 s life, while it grows 60 times, kept 60 units beside the ship
			fireBall.transform.position = ship.position + new Vector3(60f, 0f, 0f);
			host.Run("wait 0.1");
		}
		// Unity's equality: true while the ball has not been destroyed.
		Assert.True(fireBall != null, "blown up on the ship");
		Assert.Equal(100f, SpaceShipControl.Current.Shields);
	}
	
	[Fact]
	public void AnEnemyMissileMeetingBoss4sBeamThrowsNothing() {
		BossBehaviour boss = Boss(4, 5f);
		// Find returns null on a wrong path, and the next line then throws.
		Transform beam = boss.transform.Find("LaserTurret/WeaponBossLaser");
		Until(60f, () => beam.position.y < 500f); // sweeping
		UnityEngine.Object.Instantiate(MothershipFactory.Current.enemies[13].GetComponent<Enemy_7_2>().missile, beam.position, Quaternion.identity);
		// Exceptions logged in the one step are caught in `errors`, which the assertion searches
		// for the "[Unity] exception" prefix.
		TextWriter stderr = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		host.Run("wait 0.1");
		Console.SetError(stderr);
		Assert.DoesNotContain("[Unity] exception", errors.ToString());
	}
	
	[Fact]
	public void TheLevel3BossTakesItsWholeApproachTime() {
		BossBehaviour boss = Boss(3, 5f);
		host.Run("wait 5");
		// z below -170 means it has not yet reached its parked place.
		Assert.True(boss.transform.position.z < -170f, "parked after 5 of its 7 s at " + boss.transform.position);
	}
	
	[Fact]
	public void ADimensionBallsShardsKeepTheirLowerDamageAndHigherSpeed() {
		host = Game.Play(5, 600f);
		// Stopping the factory first keeps new waves from spawning after the clear.
		MothershipFactory.Current.Activated = false; // no waves: the ship alone with the ball
		MothershipFactory.Current.DestroyAllEnemiesOnScreen();
		GameObject ball = (GameObject)UnityEngine.Object.Instantiate(MothershipFactory.Current.bosses[4].GetComponent<Boss5>().dimensionBall, new Vector3(0f, 0f, -600f), Quaternion.identity);
		Until(2f, () => ball == null); // shattered into eight
		GameObject[] shards = GameObject.FindGameObjectsWithTag("BossWeapon");
		Assert.Equal(8, shards.Length);
		host.Run("wait 1"); // past their speed ramp
		Vector3 from = shards[0].transform.position;
		host.Run("wait 0.5");
		// 0.55 per fixed frame times 1.6 is 0.88, and 25 fixed frames of 0.02 s give 22 units in
		// 0.5 s.
		Assert.Equal(0.55f * 1.6f * 25f, Vector3.Distance(from, shards[0].transform.position), 1); // 1.6 times the ball's speed a fixed frame
		SpaceShipControl ship = SpaceShipControl.Current;
		ship.Shields = 100f;
		shards[1].transform.position = ship.transform.position;
		host.Run("wait 0.02");
		// (40 + 32) / 2.5 = 28.8, so the shields drop from 100 to 71.2.
		Assert.Equal(100f - (40f + 80f * 0.4f) / 2.5f, ship.Shields, 1); // the ball's level-5 damage over 2.5
	}
	
	[Fact]
	public void AGreenMistGrowsForTwoSecondsAndReachesAShip14UnitsAway() {
		host = Game.Play(4, 600f);
		Transform ship = SpaceShipControl.Current.transform;
		GameObject mist = (GameObject)UnityEngine.Object.Instantiate(MothershipFactory.Current.bosses[3].GetComponent<Boss4>().limpet, ship.position, Quaternion.identity);
		// 125 steps of 0.02 s. The loop ends early if the mist is destroyed.
		for (int i = 0; i < 125 && mist != null; i++) { // 2.5 s kept 14 units beside the ship (radius 6): its radius 2 grows five times
			mist.transform.position = ship.position + new Vector3(14f, 0f, 0f);
			host.Run("wait 0.02");
		}
		Assert.True(SpaceShipControl.Current.Shields < 100f, "never reached the ship");
	}
}
