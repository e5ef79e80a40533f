/*
 * Plays cut scenes by instantiating prefabs at this object's position and rotation, then runs a
 * stored callback once the scene reports that it is done. On Start it fills the
 * scene-type-to-index table and branches on unityScene to show the language or splash menu, start
 * the game, or play the game-won scene. PlayScene makes the ship invulnerable and stores the
 * callback, and Finished clears invulnerability and invokes it, so Finished must come after
 * PlayScene. Awake sets Current so other objects can reach the instance through it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CutSceneManager : MonoBehaviour {
	
	
	public delegate void PostSceneAction();
	
	public GUIStyle textFontStoryBig;
	public GUIStyle textFontStoryMedium;
	public GUIStyle textFontStorySmall;
	
	public GUIStyle textFontDialogBig;
	public GUIStyle textFontDialogMedium;
	public GUIStyle textFontDialogSmall;

    public GUIStyle textFontiPadSmall;
    public GUIStyle textFontiPadMedium;
    public GUIStyle textFontiPadBig;

	public Texture2D background;
	public Texture2D speechCornerUpperLeft;
	public Texture2D speechCornerLowerRight;
	
	public static CutSceneManager Current;
	
	/// <summary>
	/// Maps Intro, GameOver, SplashScreen and GameWon to indexes into scenes; PreBoss and PostBoss
	/// are absent and use the per-level arrays instead.
	/// </summary>
	private Dictionary<SceneType, int> sceneTypeToScene;
	
	private CutSceneManager.PostSceneAction todoAfterScene;
	
	public GameObject[] scenes;
	public GameObject[] preBossScenes;
	public GameObject[] postBossScenes;
	
	private SceneType currScene;
	public SceneType CurrScene {
		get {
			return currScene;
		}
	}
	
	public string unityScene = "mainmenu";

    /// <summary>
    /// Starts at 999; this class only exposes it through the property and never changes it itself.
    /// </summary>
    private float ignoreUserInputTicker = 999f;
    public float IgnoreUserInputTicker {
        get {
            return ignoreUserInputTicker;
        }
        set {
            ignoreUserInputTicker = value;
        }
    }
	
	void Awake () {
		Current = this;
	}
	
	// Use this for initialization
	void Start () {
		// The table is filled here, before the gameWon branch below calls PlayScene, which reads
		// it.
		sceneTypeToScene = new Dictionary<SceneType, int>();
		sceneTypeToScene[SceneType.Intro] = 0;
		sceneTypeToScene[SceneType.GameOver] = 1;
		sceneTypeToScene[SceneType.SplashScreen] = 2;
		sceneTypeToScene[SceneType.GameWon] = 3;
		
		// "mainmenu" is the field's default value, so an instance left unset takes the splash
		// path.
		if(unityScene == "mainmenu") {
			ShowSplashScreen ();
		}
		else if(unityScene == "intro") {
			if(PlayerPrefs.GetInt("musicMute", 0) == 1) {
				GameController.Current.IntroPlayer.volume = 0.0f;
			}
			
			if(PlayerPrefs.GetInt("fxMute", 0) == 1) {
				GameController.Current.audio.volume = 0.0f;
			}
			
			// hide the menu system
			HUDManager.Current.SetMenu(Menu.None);
			
			GameController.Current.StartGame(true, false);
		}
		else if(unityScene == "level") {
			SpaceShipControl.Current.ignoreNextMovement = 0.0f;
			// hide the menu system
			HUDManager.Current.SetMenu(Menu.None);
			
			GameController.Current.StartGame(false, false);
		}
		else if(unityScene == "gameWon") {
			// The music swap starts before the scene plays; the scene's callback then restarts the
			// game through RestartGameGameWon.
			GameController.Current.SwapMusic(GameController.Current.BossPlayer, GameController.Current.VictoryPlayer, 3.0f);
			
			CutSceneManager.PostSceneAction action = new CutSceneManager.PostSceneAction(GameController.Current.RestartGameGameWon);
			
			// show game won scene
			CutSceneManager.Current.PlayScene(SceneType.GameWon, action);
			GameController.Current.GameWon = true;
			GameController.Current.PlayingCutScene = true;
		}
	}
	
	public void ShowSplashScreen() {
        // is this the first time the player is playing?  If so, select a language
        if (!PlayerPrefs.HasKey("langPicked"))
        {
            HUDManager.Current.SetMenu(Menu.InitLangSelect);

            // Only the yaw changes, keeping pitch and roll: 0 on a first run, 180 in the branch
            // below.
            float camXRot = GameController.Camera.transform.rotation.eulerAngles.x;
            float camYRot = 0f;
            float camZRot = GameController.Camera.transform.rotation.eulerAngles.z;
            GameController.Camera.transform.rotation = Quaternion.Euler(camXRot, camYRot, camZRot);
        }
        else
        {
            float camXRot = GameController.Camera.transform.rotation.eulerAngles.x;
            float camYRot = 180f;
            float camZRot = GameController.Camera.transform.rotation.eulerAngles.z;
            GameController.Camera.transform.rotation = Quaternion.Euler(camXRot, camYRot, camZRot);

            Text.CurrLanguage = (Language)PlayerPrefs.GetInt("langPicked");

            ShowSplashScreenForRealz();
        }
	}
	
	private void ShowSplashScreenForRealz(){
		// show the splash menu 
		HUDManager.Current.SetMenu(Menu.SplashScreen);
	}
	
	public void PlayScene(SceneType which, CutSceneManager.PostSceneAction postAction) {
		SpaceShipControl.Current.Invulnerable = true;
        if (which == SceneType.PreBoss)
        {
            // CurrLevel is used as 1-based, so level 1 takes element 0 and each array needs one
            // entry per level.
            Instantiate(preBossScenes[GameController.Current.CurrLevel - 1], transform.position, transform.rotation);
        }
        else if (which == SceneType.PostBoss)
        {
            Instantiate(postBossScenes[GameController.Current.CurrLevel - 1], transform.position, transform.rotation);
        }
        else
        {
            // A type other than the four in the table throws KeyNotFoundException here.
            Instantiate(scenes[sceneTypeToScene[which]], transform.position, transform.rotation);
        }
		
		// Set after the prefab is created, so CurrScene names the scene that has just started.
		currScene = which;
		todoAfterScene = postAction;
		
	}
	
	public void Finished() {
		SpaceShipControl.Current.Invulnerable = false;
		// Invulnerability is cleared before the callback runs, so the callback already sees a
		// vulnerable ship.
		todoAfterScene();
	}
}
