using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The secondary weapons, the free version's offer and what is kept between runs (coordinates from the top left, 480x800).
public class WeaponTests {
	
	const string PAUSE = "tap 240 19", WEAPONS = "tap 240 360", RESUME = "tap 240 608", FIRE2 = "touch2 240 700 0.1";
	
	static void Tap(Host host, string key) {
		Game.TapLabel(host, Text.Get(key));
	}
	
	// Runs the command; the names of the secondary weapon shots that came out meanwhile
	static List<string> Fired(Host host, string command, HashSet<GameObject> seen) {
		host.Run(command);
		List<string> names = new List<string>();
		foreach (GameObject w in GameObject.FindGameObjectsWithTag("WeaponSecondWarhead")) {
			// A shot that is still alive on a later call is already in the set, so each shot is
			// counted only once, on the call where it appeared.
			if (seen.Add(w)) {
				names.Add(w.name);
			}
		}
		return names;
	}
	
	[Fact]
	public void TwoFingersFireTheSecondaryWeaponThenItRechargesFor3Seconds() {
		// A fixed seed makes the run repeat the same way each time.
		UnityEngine.Random.seed = 1;
		Host host = Game.Play(1, 600f);
		HashSet<GameObject> seen = new HashSet<GameObject>();
		Assert.Empty(Fired(host, "touch 240 700 1", seen)); // one finger: the cannon only
		List<float> shots = new List<float>();
		for (int i = 0; i < 200; i++) { // two fingers held for 4 s
			foreach (string name in Fired(host, "touch2 240 700 0.02", seen)) {
				Assert.Equal("WeaponSecondMissilePlain(Clone)", name);
				// This records the start of the 0.02 s step in which the shot appeared, so the
				// second shot at step 150 reads about 3.0 s.
				shots.Add(i * 0.02f);
			}
		}
		Assert.Equal(2, shots.Count);
		Assert.Equal(0f, shots[0]);
		// The range allows for float rounding of i * 0.02 and for the one-step resolution of the
		// timing.
		Assert.InRange(shots[1], 2.99f, 3.03f);
	}
	
	[Fact]
	public void TheScatterDroneFliesWholeWhileTwoFingersAreDownAndBurstsWhenTheyLift() {
		UnityEngine.Random.seed = 1;
		Host host = Game.Play(1, 600f, "validAukavopn\ti\t5"); // the scatter drone in use
		HashSet<GameObject> seen = new HashSet<GameObject>();
		Assert.Single(Fired(host, "touch2 240 700 1", seen));
		// Lifting the fingers during this short wait turns the single drone into 16 new shots.
		Assert.Equal(16, Fired(host, "wait 0.02", seen).Count);
	}
	
	[Fact]
	public void ActivatingAnAvailableWeaponInItsPreviewMakesTwoFingersFireIt() {
		UnityEngine.Random.seed = 1;
		Host host = Game.Play(1, 600f, "rotorVopnLeitarskeyti\ti\t1"); // the tracking missile is available, the missile in use
		SpaceShipControl ship = SpaceShipControl.Current;
		host.Run(PAUSE);
		host.Run("wait 0.6");
		host.Run(WEAPONS);
		Tap(host, "MENU_TRACKINGMISSILE");
		host.Run("wait 0.1");
		Assert.Equal(Menu.Preview, HUDManager.Current.CurrMenu);
		// The quotes make the match cover a whole label rather than part of a longer text.
		Assert.Contains("\"" + Text.Get("AVAILABLE") + "\"", host.Run("screen"));
		Tap(host, "ACTIVATE");
		host.Run("wait 0.1");
		Assert.Contains("\"" + Text.Get("ACTIVE") + "\"", host.Run("screen"));
		Assert.Equal(3, ship.GetWeaponInUse());
		// The default of 1 differs from the expected 3, so a missing key fails the assertion.
		Assert.Equal(3, PlayerPrefs.GetInt("validAukavopn", 1));
		Tap(host, "BACK"); // to the weapons
		Tap(host, "BACK"); // to the pause menu
		host.Run(RESUME);
		host.Run("wait 0.6");
		Assert.Equal(new string[] {"WeaponSecondMissileTracking(Clone)"}, Fired(host, FIRE2, new HashSet<GameObject>()));
	}
	
	[Fact]
	public void FreeVersionBlocksTheSecondGunUpgradeWithAnOfferYesIsRefusedNoPlaysOn() {
		UnityEngine.Random.seed = 1;
		Host host = Game.Play(1, 600f, "reachedMainWeapon\ti\t2", "gra_vopnastig\ti\t6"); // the next engine core is the 7th
		SpaceShipControl ship = SpaceShipControl.Current;
		GameObject core = MothershipFactory.Current.enemies[0].GetComponent<EnemyBase>().powerupWeapon;
		UnityEngine.Object.Instantiate(core, ship.transform.position, new Quaternion()); // dropped where the ship flies
		host.Run("wait 1.1"); // the offer fades in; for 1 s no finger can hit its buttons
		Assert.True(HUDManager.Paused);
		Assert.Equal(Menu.UpgradeBczPrimary, HUDManager.Current.CurrMenu);
		Assert.Contains(Text.Get("PROGRESSION_BLOCKED_1"), host.Run("screen"));
		// The default of -1 means a missing key fails rather than passing as zero.
		Assert.Equal(0, PlayerPrefs.GetInt("gra_vopnastig", -1)); // the points are gone
		
		Tap(host, "UH_YES");
		host.Run("wait 0.1");
		Assert.True(HUDManager.Current.WaitingForAppStore);
		Assert.Contains("RotorUpgrade refused", host.Run("screen"));
		Tap(host, "CANCEL");
		Tap(host, "NO");
		host.Run("wait 0.6");
		Assert.False(HUDManager.Paused);
		Assert.Equal(Menu.None, HUDManager.Current.CurrMenu);
		Assert.False(GameController.Current.ALeikinn);
		Assert.Equal(2, ship.currMainWeaponLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("reachedMainWeapon", 1));
		// Level time that keeps advancing shows the game is really running again, not just out of
		// the menu.
		float t = GameController.Current.currLevelTime;
		host.Run("wait 0.5");
		Assert.True(GameController.Current.currLevelTime > t);
	}
	
	[Fact]
	public void ASecondaryWeaponEarnedInOneRunIsInUseAfterARestart() {
		UnityEngine.Random.seed = 1;
		Host host = Game.Play(1, 600f, "graen_peningar\ti\t4500"); // the next dynamo unit unlocks the double missile
		// The prefs file is taken before quitting so the second host reopens the same saved state.
		string file = Engine.PrefsFile;
		SpaceShipControl ship = SpaceShipControl.Current;
		MineralsController minerals = (MineralsController)UnityEngine.Object.FindObjectOfType(typeof(MineralsController));
		minerals.SpawnMinerals(1, 100f, Vector3.zero, ship.transform.position + Vector3.forward, ship.transform.position); // where the ship flies
		host.Run("wait 0.1");
		Assert.Equal(2, ship.GetWeaponInUse());
		host.Run("back");
		Tap(host, "YES");
		Assert.True(host.Quit);
		
		host = new Host(file, 480, 800);
		host.Run("wait 0.2");
		Assert.Contains("scene 2", host.Run("tap 100 228"));
		Game.Until(host, 5f, s => SpaceShipControl.Current.Activated);
		Assert.Equal(2, SpaceShipControl.Current.GetWeaponInUse());
		Assert.Equal(new string[] {"WeaponSecondMissileDouble(Clone)", "WeaponSecondMissileDouble(Clone)"}, Fired(host, FIRE2, new HashSet<GameObject>()));
	}
	
	// The shots' positions (nothing else in the scene bears the warhead tag)
	static List<Vector3> Warheads() {
		List<Vector3> at = new List<Vector3>();
		foreach (GameObject w in GameObject.FindGameObjectsWithTag("WeaponSecondWarhead")) {
			at.Add(w.transform.position);
		}
		return at;
	}
	
	[Fact]
	public void FireRingsStandStillThroughAPauseAndGoOnAfterIt() {
		UnityEngine.Random.seed = 1;
		Host host = Game.Play(1, 600f, "validAukavopn\ti\t4"); // the fire ring in use
		Assert.Equal(10, Fired(host, FIRE2, new HashSet<GameObject>()).Count);
		host.Run(PAUSE);
		// These positions are taken while paused and must still match exactly four seconds later.
		List<Vector3> at = Warheads();
		host.Run("wait 4"); // longer than a ring lives
		Assert.Equal(at, Warheads());
		host.Run(RESUME);
		host.Run("wait 4");
		// Once resumed, four seconds outlast every ring, so none should remain.
		Assert.Empty(Warheads());
	}
}
