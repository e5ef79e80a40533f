/*
 * Drives the menus with taps at fixed screen points. It checks the menu HUDManager shows, the
 * labels the "screen" command prints, PlayerPrefs values and audio volumes. Each test builds a
 * fresh game with Game.Start or Game.Play from prefs lines in "key\ti\tvalue" form. The last tests
 * call GameController's static bounds and ellipse helpers directly.
 */
using UnityEngine;
using Xunit;

// The menus, played through the start program (coordinates from the top left, 480x800).
public class MenuTests {
	
	/// <summary>
	/// langPicked 0 selects English. gameRuns 1 marks a game that has been played before, which
	/// changes the main menu.
	/// </summary>
	const string ENGLISH = "langPicked\ti\t0";
	const string PLAYED = "gameRuns\ti\t1";
	
	// Main menu entries while gameRuns is 0 (PLAY, SETTINGS, UPGRADE, INSTRUCTIONS, CREDITS)
	const string PLAY = "tap 150 228", SETTINGS = "tap 150 278", INSTRUCTIONS = "tap 150 378", CREDITS = "tap 150 428";
	// Pause menu
	const string PAUSE = "tap 240 19", SHIELDS = "tap 240 296", WEAPONS = "tap 240 360", RESUME = "tap 240 608";
	
	[Fact]
	public void FirstRunPicksLanguageThenShowsMainMenu() {
		Host h = Game.Start();
		h.Run("wait 0.1");
		string s = h.Run("screen");
		Assert.Contains("\"Select your language\"", s);
		Assert.Equal(Menu.InitLangSelect, HUDManager.Current.CurrMenu);
		h.Run("tap 240 413"); // ENGLISH
		Assert.Contains("\"Play\"", h.Run("screen"));
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		Assert.Equal(0, PlayerPrefs.GetInt("langPicked", -1));
	}
	
	[Fact]
	public void FirstPlayRunsIntroIntoLevel1() {
		Host h = Game.Start(ENGLISH);
		Assert.Contains("scene 1", h.Run(PLAY));
		string s = h.Run("wait 3.1"); // the first intro scene fades in
		// Sixteen taps in the middle step through the intro pages. Their output is gathered so the
		// loading line is not missed.
		for (int i = 0; i < 16; i++) {
			s += h.Run("tap 240 400");
		}
		Assert.Contains("scene 9", s); // loading
		// Scene 2 is level 1.
		Assert.Contains("scene 2", h.Run("wait 1.1"));
		Assert.Equal(1, GameController.Current.CurrLevel);
		Assert.True(PlayerPrefs.GetInt("gameRuns", 0) > 0);
	}
	
	[Fact]
	public void LaterPlayGoesToReachedLevelAndIntroIsOffered() {
		Host h = Game.Start(ENGLISH, PLAYED, "reachedLevel\ti\t3");
		h.Run("wait 0.1");
		Assert.Contains("\"Play With Intro\"", h.Run("screen"));
		// reachedLevel 3 loads scene 4.
		Assert.Contains("scene 4", h.Run(PLAY));
		h = Game.Start(ENGLISH, PLAYED);
		// With gameRuns set, the second entry is the intro, not SETTINGS.
		Assert.Contains("scene 1", h.Run("tap 150 278")); // INTRO
	}
	
	[Fact]
	public void SettingsReachAudioPrefsAndTexts() {
		Host h = Game.Start(ENGLISH);
		h.Run(SETTINGS);
		GameController gc = GameController.Current;
		AudioSource[] music = {gc.IntroPlayer, gc.MenuPlayer, gc.BossPlayer, gc.VictoryPlayer};
		h.Run("tap 180 200"); // MUSIC off
		foreach (AudioSource m in music) {
			Assert.Equal(0f, m.volume);
		}
		Assert.Equal(1, PlayerPrefs.GetInt("musicMute", 0));
		h.Run("tap 180 200"); // MUSIC on: half volume
		foreach (AudioSource m in music) {
			Assert.Equal(0.5f, m.volume);
		}
		Assert.Equal(0, PlayerPrefs.GetInt("musicMute", 1));
		// A third tap mutes the music again, and the next scene must keep that.
		h.Run("tap 180 200");
		h.Run("tap 180 252"); // EFFECTS off
		Assert.Equal(0f, gc.audio.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("fxMute", 0));
		h.Run("tap 180 304"); // LANGUAGE
		string s = h.Run("screen");
		// The labels now read in Icelandic, and langPicked becomes 1.
		Assert.Contains("\"Tónlist\"", s);
		Assert.Contains("\"Íslenska\"", s);
		Assert.Equal(1, PlayerPrefs.GetInt("langPicked", 0));
		h.Run("tap 240 608"); // BACK
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		Assert.Contains("scene 1", h.Run(PLAY)); // the mutes hold in the next scene
		h.Run("wait 0.1");
		Assert.Equal(0f, GameController.Current.IntroPlayer.volume);
		Assert.Equal(0f, GameController.Current.audio.volume);
	}
	
	[Fact]
	public void CreditsAndInstructionsReturnToMainMenu() {
		Host h = Game.Start(ENGLISH);
		h.Run(CREDITS);
		h.Run("wait 0.5");
		Assert.Contains("\"Programming\"", h.Run("screen"));
		// A tap in the middle closes the credits.
		h.Run("tap 240 400");
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		
		h.Run(INSTRUCTIONS);
		h.Run("wait 0.5");
		Assert.Contains("Rotor is a fast paced", h.Run("screen"));
		// Each tap in the middle moves one page on; after the third page the main menu returns.
		Menu[] pages = {Menu.Instructions2, Menu.Instructions3, Menu.SplashScreen};
		foreach (Menu page in pages) {
			h.Run("tap 240 400");
			h.Run("wait 0.5");
			Assert.Equal(page, HUDManager.Current.CurrMenu);
		}
		Assert.False(GameController.Current.SemiStarted);
	}
	
	[Fact]
	public void PauseStopsLevelAndResumeGoesOn() {
		Host h = Game.Play(1, 120f);
		GameController gc = GameController.Current;
		h.Run(PAUSE);
		h.Run("wait 0.6");
		Assert.True(HUDManager.Paused);
		Assert.Equal(Menu.Pause, HUDManager.Current.CurrMenu);
		// Pausing halves the music from 1 to 0.5, and resuming restores 1.
		Assert.Equal(0.5f, gc.IntroPlayer.volume);
		float t = gc.currLevelTime;
		h.Run("wait 1");
		// currLevelTime stands still while the game is paused.
		Assert.Equal(t, gc.currLevelTime);
		h.Run(RESUME);
		h.Run("wait 0.3");
		Assert.True(HUDManager.Paused); // the menu fades out over half a second
		h.Run("wait 0.3");
		Assert.False(HUDManager.Paused);
		Assert.Equal(Menu.None, HUDManager.Current.CurrMenu);
		Assert.Equal(1f, gc.IntroPlayer.volume);
		Assert.True(gc.currLevelTime > t);
	}
	
	[Fact]
	public void PauseMenuWeaponPreviewAndRefusedShieldPurchase() {
		Host h = Game.Play(1, 120f);
		h.Run(PAUSE);
		h.Run("wait 0.6");
		h.Run(WEAPONS);
		h.Run("tap 240 200"); // 1. Missile
		h.Run("wait 0.1");
		string s = h.Run("screen");
		Assert.Equal(Menu.Preview, HUDManager.Current.CurrMenu);
		Assert.Contains("Missiles are primitive", s);
		Assert.Contains("\"Active\"", s);
		// The preview turns the game camera off, and BACK turns it on again.
		Assert.False(GameController.Camera.enabled);
		h.Run("tap 240 745"); // BACK
		Assert.Equal(Menu.Weapons1, HUDManager.Current.CurrMenu);
		Assert.True(GameController.Camera.enabled);
		
		h.Run("tap 240 608"); // BACK
		h.Run(SHIELDS);
		h.Run("tap 240 200"); // +100%
		h.Run("wait 0.1");
		// The purchase is refused: the shields stay at 100 and the keypturSkjoldur pref stays 0.
		Assert.Contains("refused", h.Run("screen"));
		Assert.True(HUDManager.Current.WaitingForAppStore);
		Assert.Equal(100f, SpaceShipControl.Current.Shields);
		Assert.Equal(0f, PlayerPrefs.GetFloat("keypturSkjoldur", 0f));
		h.Run("tap 240 608"); // CANCEL
		Assert.False(HUDManager.Current.WaitingForAppStore);
		Assert.Contains("\"Add +100%\"", h.Run("screen"));
	}
	
	[Fact]
	public void BackKeyAsksBeforeQuitting() {
		Host h = Game.Start(ENGLISH);
		h.Run("back");
		Assert.Equal(Menu.ConfirmQuitSplash, HUDManager.Current.CurrMenu);
		Assert.Contains("\"Are you sure you want to exit Rotor?\"", h.Run("screen"));
		// NO and YES sit on one row, with NO on the right.
		h.Run("tap 313 506"); // NO
		Assert.Equal(Menu.SplashScreen, HUDManager.Current.CurrMenu);
		Assert.False(h.Quit);
		h.Run("back");
		h.Run("tap 167 506"); // YES
		Assert.True(h.Quit);
		Assert.True(Engine.QuitRequested);
		
		h = Game.Play(1, 120f);
		// During play, the back key pauses the game and shows the pause version of the dialog.
		h.Run("back");
		Assert.Equal(Menu.ConfirmQuitPause, HUDManager.Current.CurrMenu);
		Assert.True(HUDManager.Paused);
	}
	
	[Fact]
	public void BoundsScreenAndEllipseRules() {
		Game.Start(ENGLISH);
		// CheckOutsideBoundsOther accepts the ship's point and the boss spawn point, but rejects x
		// 300, z -1300 and z 250.
		Assert.False(GameController.CheckOutsideBoundsOther(new Vector3(0f, 0f, 61f))); // the ship
		Assert.False(GameController.CheckOutsideBoundsOther(new Vector3(-6f, 0f, -1150f))); // boss spawn
		Assert.True(GameController.CheckOutsideBoundsOther(new Vector3(300f, 0f, 0f)));
		Assert.True(GameController.CheckOutsideBoundsOther(new Vector3(0f, 0f, -1300f)));
		Assert.True(GameController.CheckOutsideBoundsOther(new Vector3(0f, 0f, 250f)));
		
		// OutsideScreen, by contrast, counts the enemy spawn line as off screen.
		Assert.False(GameController.OutsideScreen(new Vector3(0f, 0f, 61f)));
		Assert.False(GameController.OutsideScreen(new Vector3(-6f, 0f, -200f)));
		Assert.True(GameController.OutsideScreen(new Vector3(0f, 0f, -1030f))); // enemy spawn, above the top
		Assert.True(GameController.OutsideScreen(new Vector3(400f, 0f, 0f)));
		
		// At angle 0 the point is (c.x + 120, c.z) = (130, -500). At 90 degrees it is (c.x, c.z +
		// 230) = (10, -270). So the first radius runs along x and the second along z.
		Vector3 c = new Vector3(10f, 5f, -500f);
		Vector2 p = GameController.CalculateEllipse(120f, 230f, 0f, c);
		Assert.Equal(130f, p.x, 3);
		Assert.Equal(-500f, p.y, 3);
		p = GameController.CalculateEllipse(120f, 230f, 90f * Mathf.Deg2Rad, c);
		Assert.Equal(10f, p.x, 3);
		Assert.Equal(-270f, p.y, 3);
	}
	
	[Fact]
	public void TheFirstIntroPageFadesInThenStaysItsTime() {
		Host h = Game.Start(ENGLISH);
		h.Run(PLAY);
		h.Run("wait 0.02");
		// The page is looked up after one frame so that its timings can be read.
		Scene page = (Scene)Object.FindObjectOfType(typeof(Scene));
		// Waiting 0.1 s short of fade-in plus stay, the first page is still up; 0.2 s later the
		// second has replaced it.
		h.Run("wait " + (page.fadeInTime + page.sceneTime - 0.1f).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Assert.Contains(Text.Get("INTRO_01"), h.Run("screen"));
		h.Run("wait 0.2");
		Assert.Contains(Text.Get("INTRO_02"), h.Run("screen"));
	}
}
