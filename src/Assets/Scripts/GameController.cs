using UnityEngine;

/**
 * Runs the game in each Unity scene: level start, level timer, boss phase, level end,
 * game over, music and fonts. Progress between scenes is kept in PlayerPrefs.
 */
public class GameController : MonoBehaviour {
	
	public static GameController Current;
	public static Camera Camera;
	
#region private constants
	private const int										NUM_LEVELS = 6;
	private const int										SCENE_MAIN_MENU = 0;
	private const int										SCENE_GAME_WON = 8;
	private const int										SCENE_LOADING = 9; // TweenIntroAndLevel: "Loading..." then the scene of reachedLevel
	private const float										LEVEL_START_DELAY = 2f; // Rotor spins up before the ship and the factory start
	private const float										SCOOP_TIME = 5f; // Time to scoop up the boss's minerals before the post-boss scene
#endregion
#region public variables
	public AudioSource										IntroPlayer; // Intro music, also the level music
	public AudioSource										MenuPlayer;
	public AudioSource										BossPlayer;
	public AudioSource										VictoryPlayer;
	public AudioClip										buttonBleep;
	public AudioClip										inAppBillingBleep;
	public Texture2D										transparentBg;
	public float											levelTime = 120f; // Seconds until the boss phase, > 0 in every scene
	public float											currLevelTime = 0f;
#endregion
#region private variables
	private int												currLevel = 1;
	private bool											started = false;
	private bool											semiStarted = false;
	private bool											gameWon = false;
	private bool											playingCutScene = false;
	private bool											starting = false; // Waiting to start up the ship and the factory
	private float											startTimer = 0f;
	private bool											levelRunning = false;
	private bool											bossPhase = false;
	private bool											scooping = false;
	private float											scoopTimer = 0f;
	private float											musicVolume = 1f; // 0 muted, 0.5 half (paused), 1 full
	private AudioSource										fadeFrom = null;
	private AudioSource										fadeTo = null;
	private float											fadeTime = 0f;
	private float											currFadeTime = 0f;
#endregion
#region public properties
	public int CurrLevel {
		get { return currLevel; }
	}
	public int NumLevels {
		get { return NUM_LEVELS; }
	}
	public bool SemiStarted {
		get { return semiStarted; }
		set { semiStarted = value; }
	}
	public bool Started {
		get { return started; }
	}
	public bool GameWon {
		get { return gameWon; }
		set { gameWon = value; }
	}
	public bool PlayingCutScene {
		get { return playingCutScene; }
		set { playingCutScene = value; }
	}
	/**
	 * Full version bought
	 */
	public bool ALeikinn {
		get { return PlayerPrefs.GetInt("backgroundColor", 0) != 0; }
	}
#endregion
	
	void Awake() {
		Current = this;
		Camera = Camera.main;
		currLevel = PlayerPrefs.GetInt("reachedLevel", 1); // The level scene loaded is the reached level
	}
	
	void Start() {
		if (CutSceneManager.Current != null && CutSceneManager.Current.unityScene == "mainmenu") {
			PlayMusic(MenuPlayer);
		}
	}
	
	void Update() {
		UpdateMusicFade();
		
		if (Input.GetKeyDown(KeyCode.Escape)) { // Back key on the phone
			if (ActivelyPlayingGame() && !HUDManager.Paused) {
				HUDManager.Current.Pause(Menu.ConfirmQuitPause);
			}
			else if (HUDManager.Current.CurrMenu == Menu.SplashScreen) {
				HUDManager.Current.SetMenu(Menu.ConfirmQuitSplash);
			}
		}
		
		if (HUDManager.Paused) {
			return;
		}
		
		if (starting) {
			startTimer += Time.deltaTime;
			if (startTimer >= LEVEL_START_DELAY && MothershipFactory.Current != null) {
				starting = false;
				SpaceShipControl.Current.StartUp();
				MothershipFactory.Current.ActivateFactory();
				levelRunning = true;
			}
			return;
		}
		
		if (levelRunning) {
			currLevelTime += Time.deltaTime;
			if (currLevelTime >= levelTime && !bossPhase && SpaceShipControl.Current.Lives >= 0) { // Time for the boss, unless the last life is gone
				bossPhase = true;
				MothershipFactory.Current.Activated = false; // No more regular spawns
				playingCutScene = true;
				CutSceneManager.Current.PlayScene(SceneType.PreBoss, new CutSceneManager.PostSceneAction(PreBossSceneDone));
			}
		}
		
		if (scooping) {
			scoopTimer += Time.deltaTime;
			if (scoopTimer >= SCOOP_TIME) {
				scooping = false;
				if (currLevel < NUM_LEVELS) { // No post-boss scene after the last boss
					playingCutScene = true;
					CutSceneManager.Current.PlayScene(SceneType.PostBoss, new CutSceneManager.PostSceneAction(PostBossSceneDone));
				}
				else {
					PostBossSceneDone();
				}
			}
		}
	}
	
	public bool ActivelyPlayingGame() {
		return started && !playingCutScene && !gameWon;
	}
	
	/**
	 * Start the intro (in the intro scene) or the level (in a level scene)
	 */
	public void StartGame(bool intro, bool betweenLevels) {
		if (intro) {
			playingCutScene = true;
			PlayMusic(IntroPlayer);
			CutSceneManager.Current.PlayScene(SceneType.Intro, new CutSceneManager.PostSceneAction(IntroSceneDone));
			return;
		}
		
		PlayerPrefs.SetInt("gameRuns", PlayerPrefs.GetInt("gameRuns", 0) + 1);
		started = true;
		semiStarted = true;
		playingCutScene = false;
		currLevelTime = 0f;
		bossPhase = false;
		levelRunning = false;
		startTimer = 0f;
		starting = true;
		
		SpaceShipControl.Current.Reset(betweenLevels);
		PlayMusic(IntroPlayer);
	}
	
	private void IntroSceneDone() {
		playingCutScene = false;
		PlayerPrefs.SetInt("gameRuns", PlayerPrefs.GetInt("gameRuns", 0) + 1);
		PlayerPrefs.SetInt("reachedLevel", 1); // The intro leads into level 1
		Application.LoadLevel(SCENE_LOADING);
	}
	
	private void PreBossSceneDone() {
		playingCutScene = false;
		MothershipFactory.Current.FinalBoss = true;
		MothershipFactory.Current.Activated = true;
		SwapMusic(IntroPlayer, BossPlayer, 3f);
	}
	
	/**
	 * The boss tells us it has been destroyed
	 */
	public void BossDestroyed() {
		SpaceShipControl.Current.ScoopingUpMinerals();
		scoopTimer = 0f;
		scooping = true;
	}
	
	private void PostBossSceneDone() {
		playingCutScene = false;
		SpaceShipControl.Current.ExitSceneAfterLevelVictory();
	}
	
	/**
	 * The ship has flown off after the level was won
	 */
	public void NextLevel() {
		if (currLevel < NUM_LEVELS) {
			int next = currLevel + 1;
			PlayerPrefs.SetInt("reachedLevel", next);
			Application.LoadLevel(SCENE_LOADING);
		}
		else {
			Application.LoadLevel(SCENE_GAME_WON);
		}
	}
	
	/**
	 * The last life is gone; reachedLevel still names this level for Retry
	 */
	public void GameOver(bool deadInLevel) {
		started = false;
		levelRunning = false;
		starting = false;
		scooping = false;
		if (MothershipFactory.Current != null) {
			MothershipFactory.Current.Activated = false;
		}
		playingCutScene = true;
		CutSceneManager.Current.PlayScene(SceneType.GameOver, new CutSceneManager.PostSceneAction(GameOverSceneDone));
	}
	
	/**
	 * The game-over scene waits for Retry or Main menu (Scene.cs); this runs only when a story scene that was playing ends
	 */
	private void GameOverSceneDone() {
	}
	
	/**
	 * The ending is over: start again from level 1 at the main menu
	 */
	public void RestartGameGameWon() {
		gameWon = false;
		PlayerPrefs.SetInt("reachedLevel", 1);
		Application.LoadLevel(SCENE_MAIN_MENU);
	}
	
	public void WeaponsUpgradeReceived() {
	}
	
#region audio
	public void MuteMusic(bool mute) {
		musicVolume = mute ? 0f : 1f;
		ApplyMusicVolume();
	}
	
	/**
	 * Half volume while paused; also the way back from muted
	 */
	public void HalfMute(bool half) {
		musicVolume = half ? 0.5f : 1f;
		ApplyMusicVolume();
	}
	
	public void MuteEffects(bool mute) {
		audio.volume = mute ? 0f : 1f;
	}
	
	/**
	 * Fade one track out and another in over the given seconds
	 */
	public void SwapMusic(AudioSource from, AudioSource to, float seconds) {
		fadeFrom = from;
		fadeTo = to;
		fadeTime = seconds;
		currFadeTime = 0f;
		to.volume = 0f;
		to.Play();
	}
	
	private void PlayMusic(AudioSource player) {
		player.volume = musicVolume;
		player.Play();
	}
	
	private void ApplyMusicVolume() {
		AudioSource[] players = {IntroPlayer, MenuPlayer, BossPlayer, VictoryPlayer};
		foreach (AudioSource player in players) {
			if (player != null) {
				player.volume = musicVolume;
			}
		}
	}
	
	private void UpdateMusicFade() {
		if (fadeTo == null) {
			return;
		}
		currFadeTime += Time.deltaTime;
		float perc = Mathf.Min(1f, currFadeTime / fadeTime);
		fadeFrom.volume = musicVolume * (1f - perc);
		fadeTo.volume = musicVolume * perc;
		if (perc >= 1f) {
			fadeFrom.Stop();
			fadeFrom = null;
			fadeTo = null;
		}
	}
#endregion
	
	/**
	 * A fresh copy of the font for the size and screen; callers change their copy
	 */
	public GUIStyle GetCorrectFont(FontSize size) {
		GUIStyle template = null;
		CutSceneManager csm = CutSceneManager.Current;
		if (csm != null) {
			bool bigScreen = Screen.height > 850;
			if (size == FontSize.ExtraBig) {
				template = bigScreen ? csm.textFontiPadBig : csm.textFontStoryBig;
			}
			else if (size == FontSize.Big) {
				template = bigScreen ? csm.textFontiPadBig : csm.textFontDialogBig;
			}
			else if (size == FontSize.Medium) {
				template = bigScreen ? csm.textFontiPadMedium : csm.textFontStoryMedium;
			}
			else {
				template = bigScreen ? csm.textFontiPadSmall : csm.textFontDialogSmall;
			}
		}
		if (template == null) {
			template = FallbackFont(size);
		}
		return new GUIStyle(template);
	}
	
	private GUIStyle FallbackFont(FontSize size) {
		float[] heights = {0.06f, 0.045f, 0.035f, 0.028f}; // ExtraBig, Big, Medium, Small
		GUIStyle font = new GUIStyle();
		font.fontSize = (int)(Screen.height * heights[(int)size]);
		font.normal.textColor = Color.white;
		return font;
	}
	
#region bounds
	/**
	 * True when a projectile has left the play area
	 */
	public static bool CheckOutsideBoundsOther(Vector3 pos) {
		return pos.x < -250f || pos.x > 250f || pos.z < -1250f || pos.z > 200f;
	}
	
	public static bool OutsideScreen(Vector3 pos) {
		Vector3 view = Camera.WorldToViewportPoint(pos);
		return view.x < 0f || view.x > 1f || view.y < 0f || view.y > 1f;
	}
	
	/**
	 * Point on an ellipse in the XZ plane: x is world x, y is world z
	 */
	public static Vector2 CalculateEllipse(float a, float b, float angle, Vector3 center) {
		return new Vector2(center.x + a * Mathf.Cos(angle), center.z + b * Mathf.Sin(angle));
	}
#endregion
}
