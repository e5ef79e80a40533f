/*
 * Draws the in-game heads-up display and every menu screen with Unity's immediate-mode GUI, and
 * routes taps on them to game, shop and settings actions. OnGUI draws the HUD while a level is
 * actively played or the instructions demo runs, then hands over to RenderMenu, which picks one
 * Render*Menu method from the current Menu value. Layout sizes are worked out once by Init on the
 * first OnGUI call and kept in fields. Clicks in the instructions screen only set a flag; Update
 * then moves pages, restores hidden objects and ends the demo. Purchase screens share
 * waitingForAppStore and marketError, which outside code can also set through properties.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One per scene in practice: Awake publishes the instance through Current, and other scripts use
/// it to switch menus, pause, block input for a while and report store results.
/// </summary>
public class HUDManager : MonoBehaviour {

	/// <summary>
	/// Assigned in Awake, so it is already set when other scripts run Start; if two instances
	/// existed, the last one to wake would win.
	/// </summary>
	public static HUDManager Current = null;
	
	
	/// <summary>
	/// Static pause state shared with other scripts. Pause sets it to true. Only the end of the
	/// fade-out in OnGUI sets it back to false, so it stays true while the pause menu is fading
	/// away.
	/// </summary>
	public static bool Paused;
		
	public GUIStyle floatLabelStyleBig;
	public GUIStyle floatLabelStyleMedium;
	public GUIStyle floatLabelStyleSmall;	
	
	/// <summary>
	/// Textures are assigned in the inspector. OnGUI uses rightCornerBackground being null as its
	/// signal to skip the whole HUD and menu drawing for that call.
	/// </summary>
	public Texture2D	rightCornerBackground;
	public Texture2D	progressBg;
	public Texture2D	progressBall;
	public Texture2D	shieldBar;
	public Texture2D	hullBar;
	
	public Texture2D 	upgradesWire;
	public Texture2D	mainUpgradePlug;
	public Texture2D	secoUpgradePlug;
	public Texture2D	lifePlugAlive;
	public Texture2D	lifePlugDead;
	public Texture2D	secoWeaponRechargeBall;

	public Texture2D pauseButton;
	public Texture2D pauseOnlyButton;
	public Texture2D pauseMenuOpaq;
	public Texture2D pauseMenuBg;
	public Texture2D pauseMenuButtonBg;
	public Texture2D pauseMenuHalfHeightBg;
	
	public Texture2D rotorWeaponActive;
	public Texture2D rotorWeaponInActive;
	public Texture2D rotorWeaponNotReached;
	public Texture2D rotorWeaponActivating;
	public Texture2D rotorWeaponAvailable;
	public Texture2D rotorSecoWeaponProgressBackground;
	public Texture2D rotorSecoWeaponProgress;
	
	/// <summary>
	/// Indexed by the main weapon level minus one, clamped to the last entry, so levels above the
	/// array length reuse the last image.
	/// </summary>
	public Texture2D[] mainWeaponLevels;
	/// <summary>
	/// Indexed by GetWeaponInUse() minus one, with the same clamp to the last entry.
	/// </summary>
	public Texture2D[] secondWeaponLevels;
	
	/// <summary>
	/// Start sets this to None, so the initial Pause value only holds until Start runs.
	/// </summary>
	protected Menu currMenu = Menu.Pause;

	/// <summary>
	/// Length in seconds of the pause menu fade in and fade out; the alpha is elapsed time divided
	/// by this, so 0.25 s into a fade gives alpha 0.5.
	/// </summary>
	private float pauseFadeInOut = 0.5f;
	/// <summary>
	/// Cached from SpaceShipControl.Current in Start and read for weaponsPoints, credits and the
	/// secondary weapon data; other HUD reads go to SpaceShipControl.Current directly.
	/// </summary>
	protected SpaceShipControl rotor;
	/// <summary>
	/// Set by Init, which runs lazily from OnGUI so the font styles and the layout are built inside
	/// a GUI call.
	/// </summary>
	protected bool init;

	
	/// <summary>
	/// Set from the inspector; not read by any method here.
	/// </summary>
	public Texture2D[] rotorShieldImages;
	
	/// <summary>
	/// Read-only view of the active menu; writes go through SetMenu or Pause.
	/// </summary>
	public Menu CurrMenu {
		get { return currMenu; }
	}
	
	#region rendering metrics
	
	/// <summary>
	/// Every value in this region is computed once in Init from the screen size at the first OnGUI
	/// call, so a later resolution change does not move the HUD.
	/// </summary>
	protected float rightCornerBackgroundWidth;
	protected float rightCornerBackgroundHeight;
	protected float rightCornerBackgroundY;
	protected float rightCornerBackgroundX;
	
	protected float shieldBarWidth;
	protected float baseShieldHeight;
	protected float shieldBarY;
	protected float shieldBarX;
	protected float hullBarWidth;
	protected float baseHullHeight;
	protected float hullBarY;
	protected float hullBarX;

	protected float upgradesWireWidth;
	protected float upgradesWireHeight;
	protected float upgradesWireY;
	protected float upgradesWireX;
	
	protected float lifePlugsX;
	protected float lifePlugsY;
	protected float lifePlugsWidth;
	protected float lifePlugsHeight;
	
	protected float mainUpgradePlugWidth;
	protected float mainUpgradePlugHeight;
	protected float mainUpgradePlugY;
	protected float mainUpgradePlugX;
	
	protected float secoUpgradePlugWidth;
	protected float secoUpgradePlugHeight;
	protected float secoUpgradePlugY;
	protected float secoUpgradePlugX;
	
	/// <summary>
	/// Horizontal step between two secondary upgrade plugs. It is smaller than the plug width, so
	/// the plugs overlap: at 800x480 a plug is about 13.68 px wide and steps by about 8.98 px.
	/// </summary>
	protected float secoUpgradePlugReduceBy;
	
	protected float progressBarWidth;
	protected float progressBarHeight;
	protected float progressBarY;
	protected float progressBarX;
	
	protected float progressBgWidth;
	protected float progressBgHeight;
	protected float progressBgY;
	protected float progressBgX;
	
	protected float progressBallWidthHeight;
	protected float progressBallY;
	protected float progressBallX;
	
	protected float primaryWeaponX;
	protected float primaryWeaponY;
	protected float primaryWeaponWidth;
	protected float primaryWeaponHeight;
	
	protected float secondaryWeaponX;
	protected float secondaryWeaponY;
	protected float secondaryWeaponWidth;
	protected float secondaryWeaponHeight;

	/// <summary>
	/// Left and right ends of the path the secondary weapon recharge ball travels along while the
	/// weapon recharges.
	/// </summary>
	protected float secoWeaponRechargeXMin;
	protected float secoWeaponRechargeXMax;
	protected float secoWeaponRechargeY;
	protected float secoWeaponBallWidthHeight;
	
	protected float pauseButtonWidth;
	protected float pauseButtonHeight;
	protected float pauseButtonY;
	protected float pauseButtonX;
	
	protected float pauseOnlyButtonSize;
	protected float pauseOnlyButtonY;
	protected float pauseOnlyButtonX;
	
	#endregion rendering metrics
	
	/// <summary>
	/// Built in Init from GameController.GetCorrectFont. Each Shadow variant is drawn one pixel
	/// down and right before its plain twin, which gives the text a drop shadow.
	/// </summary>
	private GUIStyle textFontBigCentered;
	private GUIStyle textFontBigCenteredShadow;
	private GUIStyle textFontBigLeft;
	private GUIStyle textFontBigLeftShadow;
	private GUIStyle textFontExtraBigLeft;
	private GUIStyle textFontExtraBigLeftShadow;
	private GUIStyle textFontNormalCenteredWrapped;
	private GUIStyle textFontNormalCenteredShadowWrapped;
	private GUIStyle textFontNormalCentered;
	private GUIStyle textFontNormalCenteredShadow;
	private GUIStyle textFontNormalLeft;
	private GUIStyle textFontNormalLeftShadow;
	
	public bool showFps;
	protected PreviewController previewCamera;
	protected PreviewObject currPreviewWeapon;
	
	/// <summary>
	/// Mirror the musicMute and fxMute PlayerPrefs keys, where 1 means muted; the Settings menu
	/// flips them and writes them back.
	/// </summary>
	bool musicMute;
	bool fxMute;
	
	/// <summary>
	/// Seconds left during which ButtonPushed rejects every tap; FixedUpdate counts it down and
	/// BlockUserInput sets it.
	/// </summary>
	float blockUserInput;
	/// <summary>
	/// Null means no error. A non-null value replaces the waiting text on purchase screens and is
	/// cleared whenever the player cancels the wait.
	/// </summary>
	string marketError;
	
	/// <summary>
	/// Registers the singleton as early as possible so scripts that call HUDManager.Current from
	/// their own Start find it.
	/// </summary>
	void Awake() {
		Current = this;
	}
	
	/// <summary>
	/// Loads the in-app store, resets the menu to None, fixes the button height, finds the optional
	/// preview camera and applies the saved mute settings.
	/// </summary>
	void Start() {
		AndroidBuying.Load();
		
		currMenu = Menu.None;
		
		// Button height is 5% of the screen height but never below 25 px: a 480 px tall screen
		// gives 24, raised to 25; a 1080 px screen gives 54.
		standardButtonHeight = Mathf.Max(25, Screen.height*0.05f);
		
		rotor = SpaceShipControl.Current;
		// The preview camera is optional for EndPreview, which checks for null, but StartPreview
		// uses it without a check, so weapon previews need a PreviewCamera object in the scene.
		GameObject previewCameraObj = GameObject.Find("PreviewCamera");
		if(previewCameraObj!=null) {
			previewCamera = previewCameraObj.GetComponent<PreviewController>();
		}
		
		// Writes a 0 default when the key is missing, so the key exists before the Settings menu
		// ever saves it.
		if(!PlayerPrefs.HasKey("musicMute")) {
			PlayerPrefs.SetInt("musicMute", 0);
		}
		
		// A stored 1 means muted and the mute is pushed to GameController at once, before any menu
		// is shown.
		musicMute = PlayerPrefs.GetInt("musicMute", 0)==1;
		if(musicMute) {
			GameController.Current.MuteMusic(true);
		}
		
		if(!PlayerPrefs.HasKey("fxMute")) {
			PlayerPrefs.SetInt("fxMute", 0);
		}
		
		fxMute = PlayerPrefs.GetInt("fxMute", 0)==1;
		if(fxMute) {
			GameController.Current.MuteEffects(true);
		}
	}
	
	/// <summary>
	/// Ignored while the language picker is showing, so outside callers cannot replace it; only
	/// that picker's own buttons leave InitLangSelect by writing currMenu directly.
	/// </summary>
	public void SetMenu(Menu menu) {
		if(currMenu==Menu.InitLangSelect) return;
		
		currMenu = menu;
	}
	
	/// <summary>
	/// Shuts down in-app billing together with the HUD object.
	/// </summary>
	void OnDestroy() {
		AndroidBuying.StopInAppBilling();
	}
	
	
	/// <summary>
	/// Write-only: sets the number of seconds during which ButtonPushed returns false, for example
	/// to stop a tap that closed one screen from also pressing a button on the next one.
	/// </summary>
	public float BlockUserInput {
		set {
			blockUserInput = value;
		}
	}
	
	bool waitingForAppStore;
	
	/// <summary>
	/// True from the moment a purchase button is pressed. While it holds, the purchase screens show
	/// the waiting text or marketError and their Back button turns into Cancel, which clears it.
	/// </summary>
	public bool WaitingForAppStore {
		get { return waitingForAppStore; }
		set { waitingForAppStore = value; }
	}

	public string MarketError {
		set { marketError = value; }
	}
	
	/// <summary>
	/// Set in Start, so StandardButtonHeight reads 0 before Start has run.
	/// </summary>
	float standardButtonHeight;
	
	public float StandardButtonHeight {
		get {
			return standardButtonHeight;
		}
	}
	
	/// <summary>
	/// Builds the text styles and all HUD metrics. Widths are derived from heights for most HUD
	/// images, so those images scale with screen height only.
	/// </summary>
	private void Init() {
		init = true;
		
		// Every style is fetched separately and then given its own alignment, wrap and colour.
		textFontBigCentered = GameController.Current.GetCorrectFont(FontSize.Big);
		textFontBigCentered.alignment = TextAnchor.MiddleCenter;
		
		textFontBigCenteredShadow = GameController.Current.GetCorrectFont(FontSize.Big);
		textFontBigCenteredShadow.alignment = TextAnchor.MiddleCenter;
		textFontBigCenteredShadow.normal.textColor = new Color(0, 0, 0);
		
		textFontBigLeft = GameController.Current.GetCorrectFont(FontSize.Big);
		textFontBigLeft.alignment = TextAnchor.MiddleLeft;
		
		textFontBigLeftShadow = GameController.Current.GetCorrectFont(FontSize.Big);
		textFontBigLeftShadow.alignment = TextAnchor.MiddleLeft;
		// The big left-aligned shadows use a coloured text instead of black, so the splash menu
		// entries get a coloured outline offset rather than a dark one.
		textFontBigLeftShadow.normal.textColor = new Color(255/255f, 1/255f, 0.52734375f);
		
		textFontExtraBigLeft = GameController.Current.GetCorrectFont(FontSize.ExtraBig);
		textFontExtraBigLeft.alignment = TextAnchor.MiddleLeft;
		
		textFontExtraBigLeftShadow = GameController.Current.GetCorrectFont(FontSize.ExtraBig);
		textFontExtraBigLeftShadow.alignment = TextAnchor.MiddleLeft;
		textFontExtraBigLeftShadow.normal.textColor = new Color(255/255f, 1/255f, 0.52734375f);
		
		textFontNormalCenteredWrapped = GameController.Current.GetCorrectFont(FontSize.Small);
		textFontNormalCenteredWrapped.alignment = TextAnchor.LowerCenter;
		textFontNormalCenteredWrapped.wordWrap = true;
		
		textFontNormalCenteredShadowWrapped = GameController.Current.GetCorrectFont(FontSize.Small);
		textFontNormalCenteredShadowWrapped.alignment = TextAnchor.LowerCenter;
		textFontNormalCenteredShadowWrapped.normal.textColor = new Color(0, 0, 0);
		textFontNormalCenteredShadowWrapped.wordWrap = true;
		
		textFontNormalCentered = GameController.Current.GetCorrectFont(FontSize.Small);
		textFontNormalCentered.alignment = TextAnchor.MiddleCenter;
		
		textFontNormalCenteredShadow = GameController.Current.GetCorrectFont(FontSize.Small);
		textFontNormalCenteredShadow.alignment = TextAnchor.MiddleCenter;
		textFontNormalCenteredShadow.normal.textColor = new Color(0, 0, 0);
		
		textFontNormalLeft = GameController.Current.GetCorrectFont(FontSize.Small);
		textFontNormalLeft.wordWrap = true;
		
		textFontNormalLeftShadow = GameController.Current.GetCorrectFont(FontSize.Small);
		textFontNormalLeftShadow.wordWrap = true;
		textFontNormalLeftShadow.normal.textColor = new Color(0, 0, 0);
		
		// Right-hand corner block. At 800x480 it is about 182.1 px tall and 46.4 px wide, so it
		// starts at x 753.6 flush with the right edge.
		rightCornerBackgroundHeight = Screen.height*0.37945205f;
		rightCornerBackgroundWidth = rightCornerBackgroundHeight*0.25462013f;
		rightCornerBackgroundY = 0;
		rightCornerBackgroundX = Screen.width - rightCornerBackgroundWidth;
		
		secondaryWeaponX = rightCornerBackgroundX + rightCornerBackgroundWidth*0.47580644f;
		secondaryWeaponY = rightCornerBackgroundHeight*0.024640657f;
		secondaryWeaponWidth = rightCornerBackgroundWidth*0.4516129f;
		secondaryWeaponHeight = rightCornerBackgroundHeight*0.061601643f;
		
		// Left-hand progress panel. At 480 px height it is about 135.5 px tall and 25.7 px wide,
		// in the top-left corner.
		progressBgHeight = Screen.height*0.28219178f;
		progressBgWidth = progressBgHeight*0.1897436f;
		progressBgY = 0f;
		progressBgX = 0;
		
		primaryWeaponX = (progressBgWidth*0.0945946f);
		primaryWeaponY = progressBgHeight*0.03076923f;
		primaryWeaponWidth = progressBgWidth*0.8108108f;
		primaryWeaponHeight = primaryWeaponWidth*0.46666667f;
		
		// Unlike the panel, the progress bar takes its width and X from the screen width, so on
		// very wide or narrow screens it can drift relative to the panel.
		progressBarWidth = (Screen.width*0.0061601643f);
		progressBarHeight = Screen.height*0.21506849f;
		progressBarY = Screen.height*0.028767124f;
		progressBarX = (Screen.width*0.07186858f);
		
		// The ball's top starts half a ball below the bar top: at 480 px, bar Y 13.8 plus half of
		// a 10.1 px ball gives 18.8.
		progressBallWidthHeight = progressBgWidth*0.3918919f;
		progressBallY = progressBarY + progressBallWidthHeight/2;
		progressBallX = progressBgWidth*0.6351351f;

		// Full-height shield bar; OnGUI clips it from the top to show the current shield value.
		baseShieldHeight = Screen.height*0.33014f;
		shieldBarWidth = baseShieldHeight*0.23584905f;
		shieldBarY = Screen.height*0.049314976f;
		shieldBarX = rightCornerBackgroundX;
		
		baseHullHeight = Screen.height*0.220548f;
		hullBarWidth = baseHullHeight*0.095744684f;
		hullBarY = Screen.height*0.139726f;
		hullBarX = rightCornerBackgroundX + rightCornerBackgroundWidth*0.28225806f;
		
		// The wire runs from the right edge of the progress panel to part-way into the corner
		// block: at 800x480, 800 minus 25.7 minus 26.9 gives about 747.4 px.
		upgradesWireWidth = Screen.width - progressBgWidth - rightCornerBackgroundWidth*0.58064514f;
		upgradesWireHeight = rightCornerBackgroundHeight*0.06570842f;
		upgradesWireY = rightCornerBackgroundHeight*0.018480493f;
		upgradesWireX = progressBgWidth;
		
		// Only about 90% of the wire width is used for counting plugs; half of that space goes to
		// life plugs and half to each kind of upgrade plug.
		float availableUpgradesWireWidth = upgradesWireWidth - upgradesWireWidth*0.098557696f;
		
		lifePlugsX = progressBgWidth;
		lifePlugsY = 0f;
		lifePlugsHeight = upgradesWireHeight*0.8214286f;
		lifePlugsWidth = lifePlugsHeight*1.4347826f;
		// Number of life plugs that fit in half the usable wire. At 800x480: 673.7 / 2 / 14.1
		// gives 23.9, floored to 23.
		numLifePlugs = Mathf.Floor(availableUpgradesWireWidth/2/lifePlugsWidth);
		
		secoWeaponBallWidthHeight = upgradesWireHeight*0.67142856f;
		
		secoWeaponRechargeXMin = progressBgWidth;
		// The recharge ball stops a ball width short of a point 6% of the wire width left of
		// screen centre: at 800x480, 400 minus 44.8 minus 8.0 gives about 347.1.
		secoWeaponRechargeXMax = Screen.width/2f - upgradesWireWidth*0.12f/2 - secoWeaponBallWidthHeight;
		secoWeaponRechargeY = Screen.height*0.02f;
		
		mainUpgradePlugHeight = upgradesWireHeight*0.75f;
		mainUpgradePlugWidth = mainUpgradePlugHeight*0.95238096f;
		mainUpgradePlugY = 0f;
		// Starting X of the rightmost main upgrade plug; further plugs are drawn to the left of
		// it.
		mainUpgradePlugX = rightCornerBackgroundX + rightCornerBackgroundWidth*0.4032258f - mainUpgradePlugWidth;
		numMainPlugs = Mathf.Floor(availableUpgradesWireWidth/2/mainUpgradePlugWidth);
		
		secoUpgradePlugHeight = upgradesWireHeight*0.6785714f;
		secoUpgradePlugWidth = secoUpgradePlugHeight*1.6842105f;
		secoUpgradePlugY = upgradesWireY + upgradesWireHeight*0.53571427f;
		secoUpgradePlugX = rightCornerBackgroundX + rightCornerBackgroundWidth*0.4032258f - secoUpgradePlugWidth;
		secoUpgradePlugReduceBy = secoUpgradePlugWidth*0.65625f;
		// The divisor reduces to secoUpgradePlugReduceBy, the overlap step. At 800x480: 336.9 /
		// 9.0 gives 37.5, floored to 37 plugs.
		numSecoPlugs = Mathf.Floor(availableUpgradesWireWidth/2/(secoUpgradePlugWidth - (secoUpgradePlugWidth-secoUpgradePlugReduceBy)));
		
		pauseButtonWidth = (Screen.width*0.09856263f);
		pauseButtonHeight = upgradesWireHeight*1.2142857f;
		pauseButtonY = upgradesWireY - upgradesWireHeight*0.1f;
		// Centred horizontally: at 800 px wide, a 78.9 px button starts at x 360.6.
		pauseButtonX = Screen.width/2f - pauseButtonWidth/2f;
		
		pauseOnlyButtonSize = pauseButtonHeight*1.5588236f;
		pauseOnlyButtonY = 0f;
		pauseOnlyButtonX = Screen.width/2f - pauseOnlyButtonSize/2f;
	}
	
	/// <summary>
	/// Counts the input block down. Inside FixedUpdate, Time.deltaTime gives the fixed step, so the
	/// block lasts roughly the given number of seconds in game time.
	/// </summary>
	void FixedUpdate() {
		if(blockUserInput>0f) {
			blockUserInput -= Time.deltaTime;
		}
	}
	bool fadeOutPauseMenu;
	private float currPauseFadeInOut;
	
	/// <summary>
	/// Runs several times per frame, once per GUI event. The HUD is drawn while playing or in the
	/// instructions demo; outside those states only the active menu is drawn.
	/// </summary>
	void OnGUI() {
		if(GameController.Current.ActivelyPlayingGame() || demoMode) {
			if(!init) Init();
			
			// Without the corner texture nothing is drawn at all, not even the menus, for the
			// whole call.
			if(rightCornerBackground==null) return;
			
			GUI.DrawTexture(new Rect(rightCornerBackgroundX,rightCornerBackgroundY, rightCornerBackgroundWidth, rightCornerBackgroundHeight), rightCornerBackground);
			GUI.DrawTexture(new Rect(progressBgX,progressBgY, progressBgWidth, progressBgHeight), progressBg);
			
			// Level progress from 0 to 1, capped so the ball stops at the top once currLevelTime
			// passes levelTime.
			float percDone = Mathf.Min(1f, GameController.Current.currLevelTime/GameController.Current.levelTime);
			
			// The ball slides up the bar as the level goes on. At 480 px the travel is 103.2 minus
			// 15.1, about 88.1 px; at 25% progress its Y is 18.8 plus 66.1, rounded to 85, and at
			// 100% it rests at 19.
			float ballYWithinBar = progressBarHeight - progressBallWidthHeight*1.5f;
			float processedBallYWithinBar = Mathf.Round(progressBallY + ballYWithinBar*(1f - percDone));
			
			GUI.DrawTexture(new Rect(progressBallX,processedBallYWithinBar, progressBallWidthHeight, progressBallWidthHeight), progressBall);
			
			
			// The group rectangle keeps only the bottom currHeight pixels. The texture is drawn at
			// a negative offset so it stays in place and empties from the top. At 480 px with half
			// shields: 158.5 px full, 79 px shown, texture shifted up 79.5 px.
			float shieldPerc = (SpaceShipControl.Current.Shields/SpaceShipControl.BASE_SHIELDS);
			// The demo always shows a full shield bar.
			if(demoMode) shieldPerc = 1f;
			float currHeight = Mathf.Round(baseShieldHeight*(shieldPerc));
			float yoff = shieldBarY + (baseShieldHeight-currHeight);
			
			GUI.BeginGroup(new Rect(shieldBarX, yoff, shieldBarWidth, currHeight));
			
			float offsetY = -(baseShieldHeight-currHeight);
			GUI.DrawTexture(new Rect(0,offsetY, shieldBarWidth, baseShieldHeight), shieldBar);
			GUI.EndGroup();
			
			// Same top-down clipping as the shield bar, but the height is not rounded and demo
			// mode does not force it full.
			float hullPerc = (SpaceShipControl.Current.hull/SpaceShipControl.BASE_HULL);
			
			currHeight = baseHullHeight*(hullPerc);
			yoff = hullBarY + (baseHullHeight-currHeight);
			
			GUI.BeginGroup(new Rect(hullBarX, yoff, hullBarWidth, currHeight));
			
			float offsetY2 = -(baseHullHeight-currHeight);
			GUI.DrawTexture(new Rect(0,offsetY2, hullBarWidth, baseHullHeight), hullBar);	
			GUI.EndGroup();
			
			
			
			GUI.DrawTexture(new Rect(upgradesWireX,upgradesWireY, upgradesWireWidth, upgradesWireHeight), upgradesWire);
			
			// Two passes over the same slots: dead plugs first, then living ones. Index i counts
			// as alive while i is at most Lives, so with Lives 2 the slots 0, 1 and 2 show alive
			// and the rest show dead.
			float plugX = lifePlugsX;
			for(int i=0; i<numLifePlugs; i++) {
				if(i>SpaceShipControl.Current.Lives) {
					GUI.DrawTexture(new Rect(plugX, lifePlugsY, lifePlugsWidth, lifePlugsHeight), lifePlugDead);	
				}
				plugX += lifePlugsWidth;
			}
			plugX = lifePlugsX;
			for(int i=0; i<numLifePlugs; i++) {
				if(i<=SpaceShipControl.Current.Lives) {
					GUI.DrawTexture(new Rect(plugX, lifePlugsY, lifePlugsWidth, lifePlugsHeight), lifePlugAlive);	
				}
				plugX += lifePlugsWidth;
			}
			
			// While the secondary weapon recharges, a red ball slides from the minimum to the
			// maximum X in proportion to elapsed time; once recharged it sits at the maximum X
			// tinted green.
			if(SpaceShipControl.Current.TimeSinceSecondary<SpaceShipControl.Current.TimeBetweenSecondary) {	
				float currX = Mathf.Min(secoWeaponRechargeXMax, Mathf.Lerp(secoWeaponRechargeXMin, secoWeaponRechargeXMax, (SpaceShipControl.Current.TimeSinceSecondary/SpaceShipControl.Current.TimeBetweenSecondary)));
				// The tint is undone by restoring the earlier colour with alpha forced to 1.
				Color org = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.color = new Color(1, 0, 0, 1);
				GUI.DrawTexture(new Rect(currX, secoWeaponRechargeY, secoWeaponBallWidthHeight, secoWeaponBallWidthHeight), secoWeaponRechargeBall);
				GUI.color = org;
			} else {
				Color org = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
				GUI.color = new Color(0, 1, 0, 1);
				GUI.DrawTexture(new Rect(secoWeaponRechargeXMax, secoWeaponRechargeY, secoWeaponBallWidthHeight, secoWeaponBallWidthHeight), secoWeaponRechargeBall);
				GUI.color = org;
			}
			
			plugX = mainUpgradePlugX;
			// Main upgrade plugs show weapon points as a share of 6. With 2 points and 39 slots:
			// 2/6 of 39 is 13 plugs, drawn leftwards one plug width apart. The demo shows 10.
			int numPlugs = (int)Mathf.Min(numMainPlugs, Mathf.Round((rotor.weaponsPoints/6f) * numMainPlugs));
			if(demoMode) numPlugs = 10;
			
			for(int i=0; i<numPlugs; i++) {
				GUI.DrawTexture(new Rect(plugX,mainUpgradePlugY, mainUpgradePlugWidth, mainUpgradePlugHeight), mainUpgradePlug);
				plugX -= (mainUpgradePlugWidth);
			}
			plugX = secoUpgradePlugX;
			// Finds the cost for the next secondary weapon, stepping down to the nearest lower key
			// that exists. The dictionary must hold some key at or below CurrSecondaryWeapon+1, or
			// this loop never ends.
			int secIdx = rotor.CurrSecondaryWeapon+1;
			while(!rotor.secondaryWeaponUpgradePoints.ContainsKey(secIdx)) {
				secIdx--;
			}
			// Plugs show credits as a share of that cost, capped at numSecoPlugs. With 500
			// credits, a cost of 2000 and 37 slots: 0.25 of 37 is 9.25, rounded to 9. The demo
			// shows 5.
			numPlugs = (int)Mathf.Min(numSecoPlugs, Mathf.Round(((float)rotor.credits/(float)rotor.secondaryWeaponUpgradePoints[secIdx]) * numSecoPlugs));
			if(demoMode) numPlugs = 5;
			for(int i=0; i<numPlugs; i++) {
				GUI.DrawTexture(new Rect(plugX,secoUpgradePlugY, secoUpgradePlugWidth, secoUpgradePlugHeight), secoUpgradePlug);
				plugX -= (secoUpgradePlugReduceBy);
			}
			
			// Weapon levels start at 1; only the top end of the index is clamped, so a level of 0
			// would index -1.
			int currWeapIdx = SpaceShipControl.Current.currMainWeaponLevel-1;
			if(currWeapIdx>=mainWeaponLevels.Length) {
				currWeapIdx = mainWeaponLevels.Length-1;
			}
			GUI.DrawTexture(new Rect(primaryWeaponX, primaryWeaponY, primaryWeaponWidth, primaryWeaponHeight), mainWeaponLevels[currWeapIdx]);
			
			currWeapIdx = SpaceShipControl.Current.GetWeaponInUse()-1;
			if(currWeapIdx>=secondWeaponLevels.Length) {
				currWeapIdx = secondWeaponLevels.Length-1;
			} 
			GUI.DrawTexture(new Rect(secondaryWeaponX, secondaryWeaponY, secondaryWeaponWidth, secondaryWeaponHeight), secondWeaponLevels[currWeapIdx]);
			
			// Both pause images are drawn, but the variable is then reused and only the round
			// pause-only button is hit-tested.
			Rect pauseExitButton = new Rect(pauseButtonX,pauseButtonY, pauseButtonWidth, pauseButtonHeight);
			GUI.DrawTexture(pauseExitButton, pauseButton);
			
			pauseExitButton = new Rect(pauseOnlyButtonX, pauseOnlyButtonY, pauseOnlyButtonSize, pauseOnlyButtonSize);
			GUI.DrawTexture(pauseExitButton, pauseOnlyButton);
			
			// The pause button reacts on MouseDown, while the menu buttons react on MouseUp.
			// Pressing it while paused closes any weapon preview and starts the fade-out;
			// otherwise it opens the pause menu.
			if(!demoMode && Event.current.type==(EventType.MouseDown) && ButtonPushed(pauseExitButton)) {
				if(Paused) {
					EndPreview();
					fadeOutPauseMenu = true;
					currPauseFadeInOut = 0;
				} else {
					Pause(Menu.Pause);
				}
			}
			
			// Three phases while paused: fading out after a close request, fading in until the
			// fade time has passed, and fully shown.
			if(!demoMode && Paused) {
				if(fadeOutPauseMenu) {
					float alpha = 1 - currPauseFadeInOut/pauseFadeInOut;
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					RenderMenu();
					
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
					
					// Once the fade-out is over, play resumes: music volume comes back unless the
					// player muted it, the ship's ignoreNextMovement is cleared and no menu is
					// left open.
					if(currPauseFadeInOut>pauseFadeInOut) {
						Paused = false;
						if(!musicMute) {
							GameController.Current.HalfMute(false);
						}
						SpaceShipControl.Current.ignoreNextMovement = 0f;
						currMenu = Menu.None;
					
						currPauseFadeInOut = 0;
						fadeOutPauseMenu = false;
					}
					
					// Time only advances on Repaint events, because OnGUI runs for several events
					// per frame and counting each would speed up the fade.
					if(Event.current.type == EventType.Repaint) currPauseFadeInOut += Time.deltaTime;
				} else if(currPauseFadeInOut<pauseFadeInOut) {
					float alpha = currPauseFadeInOut/pauseFadeInOut;
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
					RenderMenu();
					
					GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1);
					
					if(Event.current.type == EventType.Repaint) currPauseFadeInOut += Time.deltaTime;
				} else {
					RenderMenu();
				}
			}
			// During normal play the frame ends here. In demo mode control falls through to
			// RenderMenu so the instruction overlay is drawn on top of the HUD.
			if(!demoMode) {
				return;
			}
		}
		
		
		// Reached on menu screens outside gameplay, where Init may not have run yet.
		if(!init) Init();
		
		RenderMenu();
	}
	
	/// <summary>
	/// Draws a backdrop that depends on the menu, then hands drawing and input to one Render*Menu
	/// method; None draws nothing.
	/// </summary>
	protected void RenderMenu() {
		if(currMenu==Menu.None) return;
		
		bool isInstructions = currMenu==Menu.Instructions1 || currMenu==Menu.Instructions2 || currMenu==Menu.Instructions3 || currMenu==Menu.InstructionsIngame1 || currMenu==Menu.InstructionsIngame2 || currMenu==Menu.InstructionsIngame3;

		// Credits, instructions and quit confirmation draw their own background or none. Preview
		// and Upgrade get only a top strip of 4.3% of the height and side strips of 15% of the
		// width, leaving the centre open; other menus get a full-screen cover.
		if(currMenu==Menu.CreditsMainMenu || isInstructions || currMenu==Menu.ConfirmQuitPause || currMenu==Menu.ConfirmQuitSplash) {
			// no backdrop
		} else if(currMenu==Menu.Preview || currMenu==Menu.Upgrade) {
			// Masked
			float upperBarHeight = Screen.height*0.043f;
			float upperBarWidth = Screen.width*0.15f;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, upperBarHeight), pauseMenuOpaq);
			GUI.DrawTexture(new Rect(0, upperBarHeight, upperBarWidth, Screen.height), pauseMenuOpaq);
			GUI.DrawTexture(new Rect(Screen.width-upperBarWidth, upperBarHeight, upperBarWidth, Screen.height), pauseMenuOpaq);
		} else {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), pauseMenuOpaq);
		}
		
		// Order matters only for exclusivity: every Menu value appears in one branch, and Menu
		// values with no branch draw only the backdrop.
		if(currMenu==Menu.Pause) {
			RenderPauseMenu();
		} else if(currMenu==Menu.Settings || currMenu==Menu.SettingsFromSplashScreen) {
			RenderSettingsMenu();
		} else if(currMenu==Menu.Shields) {
			RenderShieldsMenu();
		} else if(currMenu==Menu.Weapons1) {
			RenderWeapons1Menu();
		} else if(currMenu==Menu.Weapons2) {
			RenderWeapons2Menu();
		} else if(currMenu==Menu.Preview) {
			RenderPreviewMenu();
		} else if(currMenu==Menu.Upgrade || currMenu==Menu.UpgradeFromMainMenu) {
			RenderUpgradeMenu();
		} else if(currMenu==Menu.UpgradeBczPrimary || currMenu==Menu.UpgradeBczSecondary) {
			RenderUpgradeBczMenu();
		} else if(currMenu==Menu.ThanksForBuying || currMenu==Menu.ThanksForBuyingMainMenu) {
			RenderThanksForBuyingMenu();
		} else if(currMenu==Menu.InitLangSelect) {
			RenderInitLangSelectMenu();
		} else if(currMenu==Menu.SplashScreen) {
			RenderSplashScreenMenu();
		} else if(currMenu==Menu.CreditsMainMenu) {
			RenderCreditsMainMenu();
		} else if(currMenu==Menu.ConfirmQuitPause || currMenu==Menu.ConfirmQuitSplash) {
			RenderConfirmQuit();
		} else if(isInstructions) {
			RenderInstructions();
		} 
	}
	
	/// <summary>
	/// -1 means the credits have not started; RenderCreditsMainMenu then starts them at the bottom
	/// of the screen.
	/// </summary>
	float creditsY = -1f;
	
	/// <summary>
	/// Hit test shared by every button: the current mouse or touch position must lie inside the
	/// rectangle, edges included. Taps are rejected while the input block is running.
	/// </summary>
	public bool ButtonPushed(Rect btn) {
		if(blockUserInput>0f) return false;
		// Input.mousePosition counts Y from the bottom of the screen, GUI rectangles from the top,
		// so Y is flipped: on a 480 px screen a touch at input Y 400 is GUI Y 80.
		float inputY = Screen.height-Input.mousePosition.y;
		
		if(Input.mousePosition.x >= btn.x) {
			if(Input.mousePosition.x <= btn.x+btn.width) {
				if(inputY >= btn.y) {
					if(inputY <= btn.y+btn.height) {
						return true;
					}
				}
			}
		}
		return false;
	}
	
	/// <summary>
	/// Shows the chosen object on the preview camera, switches the main camera off and opens the
	/// Preview menu. Callers that want another menu overwrite currMenu right after.
	/// </summary>
	void StartPreview(PreviewObject which) {
		currPreviewWeapon = which;
		
		previewCamera.Display(which);	
		previewCamera.camera.enabled = true;
		GameController.Camera.enabled = false;
		currMenu = Menu.Preview;
	}
	
	/// <summary>
	/// Turns the preview camera off and the main camera back on. It does not change the menu, so
	/// callers set the next menu themselves.
	/// </summary>
	public void EndPreview() {
		if(previewCamera!=null) {
			previewCamera.Exit();
			previewCamera.camera.enabled = false;
		}
		GameController.Camera.enabled = true;
	}

	/// <summary>
	/// Opens the given menu and sets the shared Paused flag; music is lowered with HalfMute unless
	/// it is muted.
	/// </summary>
	public void Pause(Menu menu) {
		currMenu = menu;
		Paused = true;
		if(!musicMute) {
			GameController.Current.HalfMute(true);
		}
	}
	
	/// <summary>
	/// Copy of the rectangle moved 1 px right and 1 px down, used to draw a label's shadow under
	/// the real label.
	/// </summary>
	public Rect Shadow(Rect rect) {
		return new Rect(rect.x + 1, rect.y + 1, rect.width, rect.height);
	}
	
	/// <summary>
	/// Yes/No dialog over the pause menu or the splash screen. From the splash screen the splash
	/// art is drawn first, because RenderMenu gives this menu no backdrop.
	/// </summary>
	private void RenderConfirmQuit() {
		if(currMenu==Menu.ConfirmQuitSplash) {
			
			float yOffset = 0;
			// The splash image is drawn at 1.5 times the screen width in height. On 480x800 that
			// is 720 px, so the screen is filled black and the image centred 40 px down; on
			// 600x800 it is 900 px and is drawn from the top, cutting off the bottom 100 px.
			float realHeight = Screen.width*(3f/2f);
			
			if(realHeight> Screen.height) {
				yOffset = -((realHeight-Screen.height)/2f);
			} else if(realHeight < Screen.height) {
				yOffset = (Screen.height-realHeight)/2f;
			}
			
			if(yOffset>0) {
				GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), black);
			}
			
			if(yOffset<0) {
				GUI.DrawTexture(new Rect(0, 0, Screen.width, realHeight), splashBg);
			} else {
				GUI.DrawTexture(new Rect(0, yOffset, Screen.width, realHeight), splashBg);
			}
		}
		
		float bgWidth = Screen.width*0.7f;
		float bgHeight = Screen.height*0.45f;
		
		float btnWidth = Screen.width*0.25f;
		float btnHeight = Screen.height*0.225f;
		
		float pauseBtnWidth = Screen.width*0.5f;
		
		float bgY = (Screen.height/2f) - (bgHeight/2f);
		float bgX = (Screen.width/2f) - (bgWidth/2f);
		GUI.DrawTexture(new Rect(bgX, bgY, bgWidth, bgHeight), pauseMenuHalfHeightBg);
		
		float padding = Screen.width*0.06f;
		
		Rect title = new Rect(bgX + padding, bgY + padding, bgWidth-padding*2, bgHeight*(0.66f));
		GUI.Label(Shadow(title), Text.Get("CONFIRM_QUIT"), textFontNormalCenteredShadow);
		GUI.Label(title, Text.Get("CONFIRM_QUIT"), textFontNormalCentered);
		
		
		
		// Each button is a quarter of the screen width; Yes sits against the left padding and No
		// against the right.
		pauseBtnWidth = Screen.width*0.5f*0.5f;
		btnWidth = pauseBtnWidth;
		
		float btnX = bgX + padding*1.2f;
		float btnY = bgY + bgHeight*(0.66f) + padding;
		
		Rect btn = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		GUI.Label(Shadow(btn), Text.Get("YES"), textFontNormalCenteredShadow);
		GUI.Label(btn, Text.Get("YES"), textFontNormalCentered);
		
		// Yes quits the application directly.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			Application.Quit();
		}
		
		btnX = bgX+bgWidth - pauseBtnWidth - padding*1.2f;
		btn = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		GUI.Label(Shadow(btn), Text.Get("NO"), textFontNormalCenteredShadow);
		GUI.Label(btn, Text.Get("NO"), textFontNormalCentered);
		
		// No returns to whichever screen opened the dialog.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			if(currMenu==Menu.ConfirmQuitPause) {
				currMenu = Menu.Pause;
			} else {
				currMenu = Menu.SplashScreen;
			}
		}
	}
	
	/// <summary>
	/// The credits text split into lines. It is built once and reset to null when the language
	/// changes, so it is rebuilt in the new language.
	/// </summary>
	List<string> creditsEntries;
	
	/// <summary>
	/// Scrolls the credits upward from the bottom of the screen. Lines that start with '*' are
	/// headers drawn in the big font without the star.
	/// </summary>
	private void RenderCreditsMainMenu() {
		if(creditsY==-1f) {
			creditsY = Screen.height;
		}
		
		if(creditsEntries==null) {
			// The credits text is one string with lines separated by '|'.
			string[] entries = Text.Get("CREDITS_CONTENT").Split(new char[]{'|'});
			creditsEntries = new List<string>();
			creditsEntries.AddRange(entries);
		}
		
		float y = 0;
		
		float yPadding = Screen.height*0.025f;
		// Line spacing is 2.5% of the screen height, or 4% on screens 430 px tall or smaller so
		// small text still has room; on a 480 px screen it is 12 px.
		if(Screen.height<=430) {
			yPadding = Screen.height*0.04f;
		}	
		Rect lblRect;
		Rect lblShadowRect;
			
		for(int i=0; i<creditsEntries.Count; i++) {
			string msg = creditsEntries[i];
			
			// A line followed by a header gets extra space below it, which separates sections.
			bool nextIsHeader = false;
			if(i<creditsEntries.Count-1) {
				if(creditsEntries[i+1].StartsWith("*")) {
					nextIsHeader = true;
				}
			}
			
			string msgToShow = msg;
			bool isHeader = false;
			if(msg.StartsWith("*")) {
				isHeader = true;
				msgToShow = msg.Substring(1);
			}
			
			if(isHeader) {
				lblRect = new Rect(0, y+Mathf.Round(creditsY), Screen.width, yPadding*1.5f);
				// Credit shadows are offset 1 px right and 2 px down, unlike the 1 px offset of
				// Shadow.
				lblShadowRect = new Rect(lblRect.x+1, lblRect.y+2, lblRect.width, lblRect.height);
				
				GUI.Label(lblShadowRect, msgToShow, textFontBigCenteredShadow);
				GUI.Label(lblRect, msgToShow, textFontBigCentered);	
			} else {
				lblRect = new Rect(0, y+Mathf.Round(creditsY), Screen.width, yPadding*1.2f);
				lblShadowRect = new Rect(lblRect.x+1, lblRect.y+2, lblRect.width, lblRect.height);
				
				GUI.Label(lblShadowRect, msgToShow, textFontNormalCenteredShadow);
				GUI.Label(lblRect, msgToShow, textFontNormalCentered);	
			}
			
			if(isHeader) {
				y += yPadding*1.6f;
			} else if(nextIsHeader) {
				y += yPadding*2.7f;
			} else {
				y += yPadding;
			}
		}
		
		// Scrolls 20 px per second, counted on Repaint events only.
		if(Event.current.type == EventType.Repaint) creditsY -= 20*Time.deltaTime;
		
		
		// Any tap, or the text scrolling until its start is 80% of a screen above the top, returns
		// to the splash screen and resets the scroll; at 480 px the scroll lasts 864 px, about 43
		// s.
		if(Event.current.type == (EventType.MouseUp) || creditsY< -(Screen.height*0.8f)) {
			creditsY = Screen.height;
			currMenu = Menu.SplashScreen;
		}
	}
	
	/// <summary>
	/// First-run language picker. Each button stores the choice in the langPicked preference and
	/// moves straight on to the splash cut scene.
	/// </summary>
	private void RenderInitLangSelectMenu() {
		float bgWidth = Screen.width*0.7f;
		float bgHeight = Screen.height*0.45f;
		
		float btnWidth = Screen.width*0.25f;
		float btnHeight = Screen.height*0.225f;
		
		float pauseBtnWidth = Screen.width*0.5f;
		
		float ySpace = Screen.height*0.03f;
		
		float padding = Screen.width*0.06f;
		
		// Buttons span the dialog minus padding on both sides and are stacked a third of a button
		// height apart.
		pauseBtnWidth = bgWidth - padding*2;
		ySpace = standardButtonHeight/3;
		
		float bgY = (Screen.height/2f) - (bgHeight/2f);
		float bgX = (Screen.width/2f) - (bgWidth/2f);
		
		GUI.DrawTexture(new Rect(bgX, bgY, bgWidth, bgHeight), pauseMenuHalfHeightBg);
		
		GUI.Label(new Rect(bgX+padding+1, bgY+1, bgWidth-padding*2, bgHeight*0.56f), Text.Get("PICK_LANG"), textFontNormalCenteredShadow);
		GUI.Label(new Rect(bgX+padding, bgY, bgWidth-padding*2, bgHeight*0.56f), Text.Get("PICK_LANG"), textFontNormalCentered);
		
		float btnX = bgX + padding;
		float btnY = bgY + bgHeight*(0.4f) + padding;
		
		Rect btn1 = new Rect(btnX, btnY, pauseBtnWidth, standardButtonHeight);
		Rect btn1Shadow = new Rect(btnX+1, btnY+1, pauseBtnWidth, standardButtonHeight);
		GUI.DrawTexture(btn1, pauseMenuButtonBg);
		
			
		GUI.Label(btn1Shadow, Text.Get("ENGLISH"), textFontNormalCenteredShadow);
		GUI.Label(btn1, Text.Get("ENGLISH"), textFontNormalCentered);
		
		// The chosen language is stored only as 0 or 1 here; currMenu is written directly because
		// SetMenu refuses to leave InitLangSelect.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn1)) {
			PlayerPrefs.SetInt("langPicked", 0);
			currMenu = Menu.None;
			CutSceneManager.Current.ShowSplashScreen();
		}
		
		
		btnY += standardButtonHeight + ySpace;
		btn1 = new Rect(btnX, btnY, pauseBtnWidth, standardButtonHeight);
		btn1Shadow = new Rect(btnX+1, btnY+1, pauseBtnWidth, standardButtonHeight);
		GUI.DrawTexture(btn1, pauseMenuButtonBg);
		
		GUI.Label(btn1Shadow, Text.Get("ICELANDIC"), textFontNormalCenteredShadow);
		GUI.Label(btn1, Text.Get("ICELANDIC"), textFontNormalCentered);
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn1)) {
			PlayerPrefs.SetInt("langPicked", 1);
			currMenu = Menu.None;
			CutSceneManager.Current.ShowSplashScreen();
		}
	}
	
	/// <summary>
	/// Its background textures are replaced on every splash screen draw to follow the external
	/// button state.
	/// </summary>
	public GUIStyle styleButton;
	
	/// <summary>
	/// Counts OnGUI calls in the instructions, up to 11. Taps are accepted only after 10 calls, so
	/// the tap that opened the instructions cannot also close the first page. It is reset only when
	/// the instructions end.
	/// </summary>
	int instructionsTicks = 0;
	/// <summary>
	/// Carries out what the instruction screens and the demo start asked for during OnGUI: page
	/// changes and ending the demo after a tap, and hiding the level's objects once the demo
	/// begins.
	/// </summary>
	void Update() {
		// A tap on an instruction page moves to the next page; the third page ends the demo and
		// returns to the splash screen or the pause menu, depending on where the instructions were
		// opened.
		if(release) {
			if(currMenu==Menu.Instructions1) {
				currMenu = Menu.Instructions2;
			} else if(currMenu==Menu.InstructionsIngame1) {
				currMenu = Menu.InstructionsIngame2;
			} else if(currMenu==Menu.Instructions2) {
				currMenu = Menu.Instructions3;
			} else if(currMenu==Menu.InstructionsIngame2) {
				currMenu = Menu.InstructionsIngame3;
			} else if(currMenu==Menu.Instructions3 || currMenu==Menu.InstructionsIngame3) {
				if(currMenu==Menu.Instructions3) {
					currMenu = Menu.SplashScreen;
				} else {
					currMenu = Menu.Pause;
				}
				// Ending the demo clears SemiStarted, puts the ship back where it was when the
				// demo began and resets the stored position to the sentinel, so the next demo
				// records it afresh.
				GameController.Current.SemiStarted = false;
				
				demoMode = false;
				SpaceShipControl.Current.EndDemoMode(playerOrgPos);
				playerOrgPos = new Vector3(-999, -999, -999);
				
				instructionsTicks = 0;
				// Moves every hidden enemy and boss object back to its recorded position, then
				// forgets the records.
				foreach(Transform t in orgPosses.Keys) {
					t.position = orgPosses[t];
				}
				orgPosses.Clear();
				
				// Removes any demo warheads still in the scene; null entries are skipped.
				GameObject[] gos = GameObject.FindGameObjectsWithTag("WeaponSecondWarhead");
				foreach(GameObject go in gos) {
					if(go==null) continue;
					GameObject.Destroy(go);
				}
			}
			release = false;
		}
		
		// Runs once after the demo starts. Each object is moved to Y 999 but keeps its X and Z, so
		// the level looks empty during the demo.
		if(doHide) {
			// Covers the tags Enemy_1_1 to Enemy_19_2, that is i from 1 to 19 and j from 1 to 2.
			for(int i=1; i<20; i++) {
				for(int j=1; j<3; j++) {
					string s = "Enemy_" + i + "_" + j;
					GameObject[] gos = GameObject.FindGameObjectsWithTag(s);
					foreach(GameObject go in gos) {
						// Storing by transform means an object found twice keeps one entry,
						// holding its position from the last time it was seen.
						orgPosses[go.transform] = go.transform.position;
						go.transform.position = new Vector3(go.transform.position.x, 999, go.transform.position.z);
					}
				}
			}
			
			string[] newObjectsToLose = new string[] {"Boss", "EnemyWeapon", "BossWeapon", "CircleBall", "CircleShooter", "BossHound"};
			foreach(string s in newObjectsToLose) {
				GameObject[] gos = GameObject.FindGameObjectsWithTag(s);
				foreach(GameObject go in gos) {
					orgPosses[go.transform] = go.transform.position;
					go.transform.position = new Vector3(go.transform.position.x, 999, go.transform.position.z);
				}
			}
			
			// Minerals and power-ups are moved away like enemies but are not recorded in
			// orgPosses, so the restore step in Update leaves them at Y 999.
			GameObject[] gos2 = GameObject.FindGameObjectsWithTag("Mineral");
			foreach(GameObject go in gos2) {
				go.transform.position = new Vector3(go.transform.position.x, 999, go.transform.position.z);
			}
			
			gos2 = GameObject.FindGameObjectsWithTag("PowerUpWeapon");
			foreach(GameObject go in gos2) {
				go.transform.position = new Vector3(go.transform.position.x, 999, go.transform.position.z);
			}
			
			gos2 = GameObject.FindGameObjectsWithTag("PowerUpShield");
			foreach(GameObject go in gos2) {
				go.transform.position = new Vector3(go.transform.position.x, 999, go.transform.position.z);
			}
			
			doHide = false;
		}
	}
	
	
	/// <summary>
	/// True while the instructions demo runs; OnGUI then draws a HUD with fixed values and the
	/// instruction overlay instead of normal play.
	/// </summary>
	private bool demoMode;
	/// <summary>
	/// Sentinel value: an X of -999 means the ship position has not been recorded for the current
	/// demo.
	/// </summary>
	private Vector3 playerOrgPos = new Vector3(-999, -999, -999);
	/// <summary>
	/// Original positions of hidden enemies and bosses, used to put them back when the demo ends.
	/// </summary>
	private Dictionary<Transform, Vector3> orgPosses = new Dictionary<Transform, Vector3>();
	
	public Texture2D fingerInstructions1;
	public Texture2D fingerInstructions2;
	public Texture2D[] instructionNumbers;
	/// <summary>
	/// Time in the current hand animation step; handTime is the length of one hand sweep in
	/// seconds.
	/// </summary>
	private float currHandTime = 0;
	private float handTime = 3f;
	
	/// <summary>
	/// Sweeps done in step 1 and the direction of the current sweep; four sweeps move the demo to
	/// step 2.
	/// </summary>
	private int swingCnt = 0;
	private bool goingUp = true;
	
	/// <summary>
	/// Demo animation stage, 1 to 5, looping back to 1; it is not reset when the instructions end.
	/// </summary>
	private int step = 1;
	public GameObject demoWeapon;
	/// <summary>
	/// The demo missile spawned in step 3 and shattered in step 4.
	/// </summary>
	private WeaponShatterBall demoWeaponInst;
	/// <summary>
	/// Set in OnGUI and acted on in Update: release asks for the next instruction page, doHide asks
	/// for the level objects to be hidden.
	/// </summary>
	bool release;
	bool doHide;
	
	/// <summary>
	/// Draws one instruction page: numbered markers over the HUD, a wrapped text box near the
	/// bottom, and an animated hand whose position also steers the ship.
	/// </summary>
	private void RenderInstructions() {
		string msg = string.Empty;
		
		if(currMenu==Menu.Instructions1 || currMenu==Menu.InstructionsIngame1) { 
			msg = Text.Get("INSTRUCTIONS_1");
		} else if(currMenu==Menu.Instructions2 || currMenu==Menu.InstructionsIngame2) { 
			msg = Text.Get("INSTRUCTIONS_2"); 
		} else {
			msg = Text.Get("INSTRUCTIONS_3"); 
		}
		
		
		// The first call of a demo records the ship position and asks Update to hide the level
		// objects.
		if(playerOrgPos.x == -999) {
			playerOrgPos = SpaceShipControl.Current.transform.position;
			doHide = true;
		}
		
		if(instructionsTicks<11) instructionsTicks++;
		
		// Marker size follows screen width, with a floor of 20 px: 800 px wide gives about 30.4 by
		// 21.1, and 480 px wide gives 18.2, raised to 20.
		float labelWidth = Screen.width*0.037953794f;
		
		if(labelWidth<20) {
			labelWidth = 20;
		}
		
		float labelHeight = labelWidth*0.6956522f;
		
		// Each page places its own numbered markers at fixed fractions of the screen; the pages
		// use markers 0-2, 3-6 and 7-9, so instructionNumbers needs at least ten entries.
		if(currMenu==Menu.Instructions1 || currMenu==Menu.InstructionsIngame1) {
			float x = Screen.width*0.01650165f;
			float y = Screen.height*0.0220022f;
			
			GUI.DrawTexture(new Rect(x, y, labelWidth, labelHeight), instructionNumbers[0]);
			
			float x2 = Screen.width/2f - labelWidth/2;
			GUI.DrawTexture(new Rect(x2, y, labelWidth, labelHeight), instructionNumbers[2]);
			
			float x3 = Screen.width - x  - labelWidth;
			GUI.DrawTexture(new Rect(x3, y, labelWidth, labelHeight), instructionNumbers[1]);
		} else if(currMenu==Menu.Instructions2 || currMenu==Menu.InstructionsIngame2) {
			float x = Screen.width*0.885f;
			float y = Screen.height*0.0770077f;
			GUI.DrawTexture(new Rect(x, y, labelWidth, labelHeight), instructionNumbers[3]);
			
			float x2 = Screen.width*0.89f;
			float y2 = Screen.height*0.31683168f;
			GUI.DrawTexture(new Rect(x2, y2, labelWidth, labelHeight), instructionNumbers[4]);
			
			float x3 = Screen.width*0.625f;
			float y3 = Screen.height*0.00417f;
			GUI.DrawTexture(new Rect(x3, y3, labelWidth, labelHeight), instructionNumbers[5]);
			
			float x4 = Screen.width*0.771875f;
			float y4 = Screen.height*0.020833f;
			GUI.DrawTexture(new Rect(x4, y4, labelWidth, labelHeight), instructionNumbers[6]);
		} else if(currMenu==Menu.Instructions3 || currMenu==Menu.InstructionsIngame3) {
			float x = Screen.width*0.240625f;
			float y = Screen.height*0.00417f;
			GUI.DrawTexture(new Rect(x, y, labelWidth, labelHeight), instructionNumbers[7]);
			
			float x2 = Screen.width*0.38943896f;
			float y2 = Screen.height*0.01870187f;
			GUI.DrawTexture(new Rect(x2, y2, labelWidth, labelHeight), instructionNumbers[8]);
			
			float x3 = Screen.width*0.090759076f;
			float y3 = Screen.height*0.22442244f;
			GUI.DrawTexture(new Rect(x3, y3, labelWidth, labelHeight), instructionNumbers[9]);
		}
		
		float sideOff = 10;
		
		float padding = sideOff + 1;
		
		// The shadow label is drawn here; the main label is drawn after the box at the end so it
		// stays on top.
		Rect lblRect = new Rect(padding, Screen.height*(0.4f) + 1, Screen.width-sideOff*2, Screen.height/2f);
		GUI.Label(lblRect, msg, textFontNormalCenteredShadowWrapped);
		
		lblRect = new Rect(sideOff, Screen.height*(0.4f), Screen.width-sideOff*2, Screen.height/2f);
		
		// Measures the wrapped text so the box fits it exactly.
		float height = textFontNormalCenteredWrapped.CalcHeight(new GUIContent(msg), Screen.width-sideOff*2);
		
		float totAllowedHeight = Screen.height/2f;
		float originalY = Screen.height*(0.4f);
		// The box ends 5 px above 90% of the screen height. At 480 px with 60 px of text: 192 plus
		// (240 minus 60 minus 5) gives Y 367.
		float processedY = originalY + (totAllowedHeight - height - 5f);
		
		// The hand is 10% of the screen wide and sits 10 px above the text box: at 800x480 it is
		// 80 by about 192.6 px, with its top at 164.4 when the box starts at 367.
		float width = Screen.width*0.1f;
		float handHeight = width*(65/27f);
		float yOff = processedY-handHeight-10;
		
		float startX = Screen.width*0.25f-width/2;
		float endX = Screen.width*0.75f-width/2f;
		float xOff = Screen.width/2f-width/2f;
		
		// Step 1: the hand sweeps between 25% and 75% of the width, eased by Hermite
		// interpolation, over 3 s per sweep. Starting right, four sweeps end back on the right,
		// where step 2 begins.
		if(step==1) {
			if(goingUp) {
				xOff = Mathfx.Hermite(endX, startX, currHandTime/handTime);
			} else {
				xOff = Mathfx.Hermite(startX, endX, currHandTime/handTime);
			}
			
			if(Event.current.type == EventType.Repaint) currHandTime += Time.deltaTime;
			
			if(currHandTime >= handTime) {
				currHandTime = 0;
				goingUp = !goingUp;
				swingCnt++;
				// After four sweeps the demo moves on; goingUp has been flipped four times and is
				// back to true for the next loop.
				if(swingCnt>=4) {
					step++;
					swingCnt = 0;
				}
			}
			Rect lblRect2 = new Rect(xOff, yOff, width, handHeight);
			GUI.DrawTexture(lblRect2, fingerInstructions1);
			
			// The hand position is turned into bottom-origin screen coordinates, lifted by 2.5% of
			// the height, and fed to the ship as if it were a touch.
			SpaceShipControl.Current.CalculatePosition(new Vector3(xOff, Screen.height-yOff-Screen.height*0.025f));
		} else if(step==2) {
			xOff = Mathfx.Hermite(endX, Screen.width/2f-width/2f, currHandTime/handTime);
			if(Event.current.type == EventType.Repaint) currHandTime += Time.deltaTime;
			
			if(currHandTime >= handTime) {
				currHandTime = 0;
				step++;
				SpaceShipControl.Current.DemoOverrideShoot = false;
			}
			Rect lblRect2 = new Rect(xOff, yOff, width, handHeight);
			GUI.DrawTexture(lblRect2, fingerInstructions1);
			
			SpaceShipControl.Current.CalculatePosition(new Vector3(xOff, Screen.height-yOff-Screen.height*0.025f));
		} else if(step==3) {
			if(Event.current.type == EventType.Repaint) currHandTime += Time.deltaTime;
			
			if(currHandTime >= 2) {
				currHandTime = 0;
				step++;
				demoWeaponInst = ((GameObject)Instantiate(demoWeapon, SpaceShipControl.Current.transform.position, SpaceShipControl.Current.transform.rotation)).GetComponent<WeaponShatterBall>();
				demoWeaponInst.demoMode = true;
			}
			Rect lblRect2 = new Rect(xOff, yOff, width, handHeight);
			GUI.DrawTexture(lblRect2, fingerInstructions1);
			
			SpaceShipControl.Current.CalculatePosition(new Vector3(xOff+5f, Screen.height-yOff-Screen.height*0.025f));
		} else if(step==4) {
			if(Event.current.type == EventType.Repaint) currHandTime += Time.deltaTime;
			
			if(currHandTime >= 4) {
				currHandTime = 0;
				step++;
				demoWeaponInst.Shatter();
				demoWeaponInst = null;
				SpaceShipControl.Current.DemoOverrideShoot = true;
			}
			Rect lblRect2 = new Rect(xOff, yOff, width, handHeight);
			GUI.DrawTexture(lblRect2, fingerInstructions2);
			SpaceShipControl.Current.CalculatePosition(new Vector3(xOff+5f, Screen.height-yOff-Screen.height*0.025f));
		} else if(step==5) {
			xOff = Mathfx.Hermite(Screen.width/2f-width/2f, endX, currHandTime/handTime);
			if(Event.current.type == EventType.Repaint) currHandTime += Time.deltaTime;
			
			if(currHandTime >= handTime) {
				currHandTime = 0;
				step = 1;
			}
			Rect lblRect2 = new Rect(xOff, yOff, width, handHeight);
			GUI.DrawTexture(lblRect2, fingerInstructions1);
			SpaceShipControl.Current.CalculatePosition(new Vector3(xOff, Screen.height-yOff-Screen.height*0.025f));
		}
		
		Rect lblRect3 = new Rect(5, processedY, Screen.width-10, height+10);
		GUI.Box(lblRect3, string.Empty);
		GUI.Label(lblRect, msg, textFontNormalCenteredWrapped);
		
		Rect backIngame = new Rect(0, 0, Screen.width, Screen.height);
		// Any tap anywhere on the screen counts, once the tick count has passed 10.
		if(instructionsTicks>10 && Event.current.type == EventType.MouseUp && ButtonPushed(backIngame)) {
			release = true;
		}
	}
	
	public Texture2D splashBg;
	public Texture2D black;
	public Texture2D mainMenuBullet;
	
	public Texture2D textureInvisible;
	public Texture2D textureNaked;
	public Texture2D textureBadge;
	public Texture2D textureWarning;
	
	/// <summary>
	/// Central pause menu: Upgrade, Shields, Weapons, Settings, Instructions and Exit, stacked from
	/// 22.5% of the screen height down.
	/// </summary>
	private void RenderPauseMenu() {
		bool canUpgradeNormally = false;
		
		canUpgradeNormally = true;
		
		// The panel is 76.6% of the screen height, or 85% on screens 250 px wide or narrower. Its
		// width follows its height: at 480 px it is about 367.6 by 224.4 px, centred at x 288.
		float bgY = Screen.height*0.078f;
		float bgHeight = Screen.height*0.76575345f;
		
		if(Screen.width <=250) {
			bgHeight = Screen.height*0.85f;
		}
		float width = bgHeight*0.6104651f;
		
		float bgX = Mathf.Round((Screen.width/2f) - (width/2f));
		
		float btnWidth = width*0.8f;
		float btnX = Mathf.Round((Screen.width/2f) - (btnWidth/2f));
		float pauseBtnY = Screen.height*0.225f;
		
		float lastBtnGap = Screen.height*0.03f;
		
		float btnGap = Screen.height*0.03f;
		
		
		
		GUI.DrawTexture(new Rect(bgX, bgY, width, bgHeight), pauseMenuBg);
		
		// Upgrade is offered only while the backgroundColor preference is missing or 0; its slot
		// is skipped either way.
		if(!PlayerPrefs.HasKey("backgroundColor") || PlayerPrefs.GetInt("backgroundColor", 0)==0) {
			if(canUpgradeNormally) {
				Rect b = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
				GUI.DrawTexture(b, pauseMenuButtonBg);
				
				GUI.Label(new Rect(btnX+1, pauseBtnY+1, btnWidth, standardButtonHeight), Text.Get("UPGRADE"), textFontNormalCenteredShadow);
				GUI.Label(new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight), Text.Get("UPGRADE"), textFontNormalCentered);
				
				// StartPreview opens Preview first; the assignment after it switches to the
				// Upgrade screen while keeping the preview camera on.
				if(Event.current.type == (EventType.MouseUp) && ButtonPushed(b)) {
					StartPreview(PreviewObject.RotorUpgrade);
					currMenu = Menu.Upgrade;
				}
			}
		}
		
		// A one-and-a-half row gap follows the Upgrade slot: at 480 px with 25 px buttons and 14.4
		// px gaps, the Shields button lands 59.1 px lower.
		pauseBtnY += (standardButtonHeight + btnGap)*1.5f;
		
		Rect btnShadow = new Rect(btnX+1, pauseBtnY + 1, btnWidth, standardButtonHeight);
		Rect btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		
		if(canUpgradeNormally) {
			GUI.DrawTexture(btn, pauseMenuButtonBg);
		}
		
		// Shield level as a whole percentage, put in place of "%%" in the localised label.
		int shieldPerc = (int)Mathf.Round((SpaceShipControl.Current.Shields/SpaceShipControl.BASE_SHIELDS)*100f);
		GUI.Label(btnShadow, Text.Get("SHIELDS_MENU").Replace("%%", "" + shieldPerc), textFontNormalCenteredShadow);
		GUI.Label(btn, Text.Get("SHIELDS_MENU").Replace("%%", "" + shieldPerc), textFontNormalCentered);
		
		if(canUpgradeNormally && Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.Shields;
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		btnShadow = new Rect(btnX+1, pauseBtnY + 1, btnWidth, standardButtonHeight);
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		GUI.Label(btnShadow, Text.Get("WEAPONS"), textFontNormalCenteredShadow);
		GUI.Label(btn, Text.Get("WEAPONS"), textFontNormalCentered);
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.Weapons1;
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		btnShadow = new Rect(btnX+1, pauseBtnY + 1, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		GUI.Label(btnShadow, Text.Get("SETTINGS"), textFontNormalCenteredShadow);
		GUI.Label(btn, Text.Get("SETTINGS"), textFontNormalCentered);
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.Settings;
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		btnShadow = new Rect(btnX+1, pauseBtnY + 1, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		GUI.Label(btnShadow, Text.Get("INSTRUCTIONS"), textFontNormalCenteredShadow);
		GUI.Label(btn, Text.Get("INSTRUCTIONS"), textFontNormalCentered);
		
		// Starts the in-game instructions and puts the ship and the HUD in demo mode. Returning
		// skips the remaining buttons for this event.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.InstructionsIngame1;
			
			// now set demo!
			SpaceShipControl.Current.DemoMode = true;
			SpaceShipControl.Current.DemoOverrideShoot = true;
			demoMode = true;
			return;
		}
		
		
		
		// Exit is set apart from the others by an extra half row plus one more gap.
		pauseBtnY += (standardButtonHeight + btnGap)*1.5f;
		pauseBtnY += lastBtnGap;
		
		btnShadow = new Rect(btnX+1, pauseBtnY + 1, btnWidth, standardButtonHeight);
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		GUI.Label(btnShadow, Text.Get("EXIT"), textFontNormalCenteredShadow);
		GUI.Label(btn, Text.Get("EXIT"), textFontNormalCentered);
		
		// Before the game has started, Exit goes back to the splash screen; during play it starts
		// the fade-out that resumes the game.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			if(!GameController.Current.Started) {
				currMenu = Menu.SplashScreen;
			} else {
				fadeOutPauseMenu = true;
				currPauseFadeInOut = 0;
			}
		}
	}
	
	/// <summary>
	/// Detail panel for a previewed weapon: its description, its status, and activate, buy or back
	/// buttons, drawn under the preview camera view.
	/// </summary>
	private void RenderPreviewMenu() {
		float bgWidth = Screen.width*0.85f;
		float bgHeight = Screen.height*0.77f;
		
		float bgX = (Screen.width*(1/2f))-(bgWidth*(1f/2f));
		
		float btnWidth = Screen.width*0.25f;
		float btnHeight = Screen.height*0.225f;
		
		float btnWidth2 = Screen.width*0.5f;
		float iconSize = Screen.height*0.0273973f;
		
		// A full-screen no-internet notice takes over the panel until OK clears it.
		if(showNoInternetWarning) {
			// Built on first use and kept for later calls.
			if(msgStyle==null) {
				msgStyle = GameController.Current.GetCorrectFont(FontSize.Medium);
				msgStyle.alignment = TextAnchor.UpperCenter;
				msgStyle.wordWrap = true;
			}
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), black);
			
			int noWidth = (int)Mathf.Round(Screen.width*0.66f);
			int noHeight = (int)Mathf.Round(Screen.height*0.25f); 
			
			int noX = (int)Mathf.Round(Screen.width/2f - noWidth/2f);
			int noY = (int)Mathf.Round(Screen.height/2f - noHeight/2f);
			
			Rect m = new Rect(noX, noY, noWidth, noHeight);
			GUI.Label(m, Text.Get("NO_INTERNET"), msgStyle);
			
			int okWidth = (int)Mathf.Round(Screen.width*0.33f);
			int okX = (int)Mathf.Round(Screen.width/2f - okWidth/2f);
			int okY = (int)Mathf.Round(Screen.height/2f + noHeight/2f);
			
			Rect okBtn = new Rect(okX, okY, okWidth, standardButtonHeight);
			GUI.DrawTexture(okBtn, pauseMenuButtonBg);
			
			GUI.Label(Shadow(okBtn), Text.Get("OK"), textFontNormalCenteredShadow);
			GUI.Label(okBtn, Text.Get("OK"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(okBtn)) {
				showNoInternetWarning = false;
			}
			return;
		}
		
		// The panel shrinks to 0.77/1.3 of the height and starts at 40% of it, leaving the preview
		// visible above: at 480 px it is about 284 px tall, starting at 192.
		bgHeight /= 1.3f;
		float bgY = Screen.height*0.4f;
		
		GUI.DrawTexture(new Rect(bgX, bgY, bgWidth, bgHeight), pauseMenuHalfHeightBg);
		
		float padding = Screen.width*0.06f;
		
		// PREVIEW_MISSILE is the default for any preview object not listed below.
		string title = "PREVIEW_MISSILE";
		if(currPreviewWeapon == PreviewObject.RotorDoubleMissile) { 
			title = "PREVIEW_DOUBLEMISSILE";
		} else if(currPreviewWeapon == PreviewObject.RotorTrackingMissile) {
			title = "PREVIEW_TRACKINGMISSILE";
		} else if(currPreviewWeapon == PreviewObject.RotorFireRing) {
			title = "PREVIEW_FIRERING";
		} else if(currPreviewWeapon == PreviewObject.RotorShatterDrone) {
			title = "PREVIEW_SHATTERDRONE";
		} else if(currPreviewWeapon == PreviewObject.RotorFlameThrower) {
			title = "PREVIEW_FLAMETHROWER";
		} else if(currPreviewWeapon == PreviewObject.RotorPlasmaTorpedo) {
			title = "PREVIEW_PLASMATORPEDO";
		} else if(currPreviewWeapon == PreviewObject.RotorIonLaser) {
			title = "PREVIEW_IONLASER";
		} else if(currPreviewWeapon == PreviewObject.RotorMorningStar) {
			title = "PREVIEW_MORNINGSTAR";
		} else if(currPreviewWeapon == PreviewObject.RotorNuclearMissile) {
			title = "PREVIEW_NUCLEARMISSILE";
		}
		
		Rect titleRect = new Rect(bgX + padding, bgY + padding*(0.9f), bgWidth-padding*2, bgHeight*(0.66f));
		
		// While a purchase is pending, the store's error or a waiting text replaces the weapon
		// description.
		if(waitingForAppStore) {
			if(marketError!=null) {
				GUI.Label(Shadow(titleRect), marketError, textFontNormalCenteredShadow);
				GUI.Label(titleRect, marketError, textFontNormalCentered);
			} else {
				string text = Text.Get("WAITING_FOR_APP_STORE");
				GUI.Label(Shadow(titleRect), text, textFontNormalCenteredShadow);
				GUI.Label(titleRect, text, textFontNormalCentered);
			}
		} else {
			string text = Text.Get(title);
			
			// On screens 430 px tall or less, long descriptions of 250 characters or more are
			// swapped for the key with _ALT_SMALL added.
			if(Screen.height <= 430 && text.Length>=250) {
				text = Text.Get(title + "_ALT_SMALL");
			}
			
			GUI.Label(Shadow(titleRect), text, textFontNormalLeftShadow);
			GUI.Label(titleRect, text, textFontNormalLeft);
		}
			
		float availibityX = (bgX + padding);
		float availibityY = bgY + padding + bgHeight*(0.7f);
		
		// Very small screens, 350 px tall or less, pull the status row up.
		if(Screen.height<=350) {
			availibityY = bgY + padding + bgHeight*(0.6f);
		}
		
		if(!waitingForAppStore) {
			SecondaryWeaponStatus status = SpaceShipControl.Current.GetSecondaryWeaponStatus(currPreviewWeapon);
			
			// Active weapons show only an icon and a label; there is nothing to press.
			if(status==SecondaryWeaponStatus.Active) {
				GUI.DrawTexture(new Rect(availibityX, availibityY, iconSize, iconSize), rotorWeaponActive);
				
				Rect availRect = new Rect(availibityX + iconSize + padding, availibityY, iconSize*3.5f, iconSize);
				
				GUI.Label(Shadow(availRect), Text.Get("ACTIVE"), textFontNormalCenteredShadow);
				GUI.Label(availRect, Text.Get("ACTIVE"), textFontNormalCentered);
			} else if(status==SecondaryWeaponStatus.InActiveButAvailable) {
				Rect availRect = new Rect(availibityX, availibityY, iconSize, iconSize);
				GUI.DrawTexture(availRect, rotorWeaponAvailable);
				
				float buttonX = availibityX + iconSize;
				
				Rect availRect2 = new Rect(buttonX, availibityY, iconSize*5, iconSize);
				GUI.Label(Shadow(availRect2), Text.Get("AVAILABLE"), textFontNormalCenteredShadow);
				GUI.Label(availRect2, Text.Get("AVAILABLE"), textFontNormalCentered);
				
				float activateWidth = bgWidth*0.5f;
				float activateX = Screen.width-availibityX-activateWidth;
				
				Rect activateBtn = new Rect(activateX, availibityY-iconSize/3f, activateWidth, standardButtonHeight);
				GUI.DrawTexture(activateBtn, pauseMenuButtonBg);
			
				GUI.Label(Shadow(activateBtn), Text.Get("ACTIVATE"), textFontNormalCenteredShadow);
				GUI.Label(activateBtn, Text.Get("ACTIVATE"), textFontNormalCentered);
				
				if(Event.current.type == (EventType.MouseUp) && ButtonPushed(activateBtn)) {
					SpaceShipControl.Current.ActivateWeapon(currPreviewWeapon);
				}
			} else {
				float y1 = Screen.height*0.0054795f;
				
				float perc = SpaceShipControl.Current.GetPercToNextSecondaryWeaponUpgrade();
				// The percentage is cut to a whole number for the label, not rounded: 39.9 shows
				// as 39.
				int percInt = (int)perc;
				Rect availRect = new Rect(availibityX, availibityY - iconSize*2 - y1*2, bgWidth, iconSize);
				
				
				GUI.Label(Shadow(availRect), Text.Get("ACTIVATION_PROGRESS").Replace("%%", percInt + "%"), textFontNormalLeftShadow);
				GUI.Label(availRect, Text.Get("ACTIVATION_PROGRESS").Replace("%%", percInt + "%"), textFontNormalLeft);
				
				// The progress bar only appears for the weapon that will unlock next; others get a
				// not-next-in-line note instead.
				if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==(int)currPreviewWeapon) {
					
					float percRectWidth = bgWidth-(padding*2);
					float percRectY = (availibityY-iconSize-y1*2);
					GUI.DrawTexture(new Rect(availibityX, percRectY,
					percRectWidth, iconSize), rotorSecoWeaponProgressBackground);
				
					if(perc>0) {
						float progressPadY = iconSize*0.2f;
						float progressPadX = percRectWidth*0.025f;
						float xPos = availibityX + progressPadX;
						float yPos = percRectY+progressPadY;
						float height = iconSize-progressPadY*2;
						
						// The fill scales with the percentage inside the padded bar. At 800 px
						// wide the bar is 584 px, the inner part about 554.8 px, so 40% fills
						// about 221.9 px.
						float width = (perc/100f)*(percRectWidth-progressPadX*2);
						
						GUI.DrawTexture(new Rect(xPos,yPos,width,height), rotorSecoWeaponProgress);
					}
					
					GUI.DrawTexture(new Rect(availibityX, availibityY, iconSize, iconSize), rotorWeaponActivating);
				} else {
					Rect availRect4 = new Rect(availibityX, availibityY - iconSize- y1*2, bgWidth, iconSize);
					GUI.Label(Shadow(availRect4), Text.Get("NOT_NEXT_IN_LINE"), textFontNormalLeftShadow);
					GUI.Label(availRect4, Text.Get("NOT_NEXT_IN_LINE"), textFontNormalLeft);
					
					GUI.DrawTexture(new Rect(availibityX, availibityY, iconSize, iconSize), rotorWeaponNotReached);
				}
				
				float buttonX = availibityX + iconSize;
				
				Rect availRect2 = new Rect(buttonX, availibityY, iconSize*5, iconSize);
				GUI.Label(Shadow(availRect2), Text.Get("INACTIVE"), textFontNormalCenteredShadow);
				GUI.Label(availRect2, Text.Get("INACTIVE"), textFontNormalCentered);
				
				
				bool canBuy = false;
				
				canBuy = true;
				if(canBuy) {
					float buyWidth = bgWidth*0.5f;
					float buyX = Screen.width-availibityX-buyWidth;
					
					Rect buyBtn = new Rect(buyX, availibityY-iconSize/3f, buyWidth, standardButtonHeight);
					GUI.DrawTexture(buyBtn, pauseMenuButtonBg);
				
					GUI.Label(Shadow(buyBtn), Text.Get("WEAPON_BUY"), textFontNormalCenteredShadow);
					GUI.Label(buyBtn, Text.Get("WEAPON_BUY"), textFontNormalCentered);
					
					if(Event.current.type == (EventType.MouseUp) && ButtonPushed(buyBtn)) {
						
						// Without a network the purchase is not started and the no-internet notice
						// is shown on the next draw.
						if(Application.internetReachability==NetworkReachability.NotReachable) {
							showNoInternetWarning = true;
						} else {
							AndroidBuying.PurchaseItem(currPreviewWeapon);
							GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
							waitingForAppStore = true;
						}
					}
				}
				
			}
		}
		
		// Back or Cancel sits centred near the bottom of the panel, half the screen wide.
		float btnX = (Screen.width - btnWidth2)/2f;
		float btnY = (bgY + bgHeight) - standardButtonHeight*(0.725f) - standardButtonHeight;
		
		Rect pauseBtn = new Rect(btnX, btnY, btnWidth2, standardButtonHeight);
		GUI.DrawTexture(pauseBtn, pauseMenuButtonBg);
		
		Rect shadowBtn = new Rect(btnX, btnY, btnWidth2, standardButtonHeight);
		
		if(waitingForAppStore) {
			GUI.Label(Shadow(shadowBtn), Text.Get("CANCEL"), textFontNormalCenteredShadow);
			GUI.Label(shadowBtn, Text.Get("CANCEL"), textFontNormalCentered);
		} else {
			GUI.Label(Shadow(shadowBtn), Text.Get("BACK"), textFontNormalCenteredShadow);
			GUI.Label(shadowBtn, Text.Get("BACK"), textFontNormalCentered);
		}
		
		// Cancel only stops waiting and clears the error. Back returns to the weapons page and
		// shuts the preview camera.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(pauseBtn)) {
			if(waitingForAppStore) {
				waitingForAppStore = false;
				marketError = null;
			} else {
				// Preview object values below 6 go back to the first weapons page, all others to
				// the second.
				if((int)currPreviewWeapon < 6) {
					currMenu = Menu.Weapons1;
				} else {
					currMenu = Menu.Weapons2;
				}
				EndPreview();
			}
		}
	}
	
	/// <summary>
	/// Music, effects and language toggles, each a wide label button with its current value to the
	/// right, plus a Back button.
	/// </summary>
	private void RenderSettingsMenu() {
		if(currMenu==Menu.SettingsFromSplashScreen) {
			float yOffset = 0;
			float realHeight = Screen.width*(3f/2f);
			
			if(realHeight> Screen.height) {
				yOffset = -((realHeight-Screen.height)/2f);
			} else if(realHeight < Screen.height) {
				yOffset = (Screen.height-realHeight)/2f;
			}
			
			if(yOffset>0) {
				GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), black);
			}
			
			if(yOffset<0) {
				GUI.DrawTexture(new Rect(0, 0, Screen.width, realHeight), splashBg);
			} else {
				GUI.DrawTexture(new Rect(0, yOffset, Screen.width, realHeight), splashBg);
			}
		}
		
		float bgY = Screen.height*0.078f;
		float bgHeight = Screen.height*0.76575345f;
		
		if(Screen.width <=250) {
			bgHeight = Screen.height*0.85f;
		}
		float width = bgHeight*0.6104651f;
		
		float bgX = Mathf.Round((Screen.width/2f) - (width/2f));
		
		float btnWidth = width*0.8f;
		float btnX = Mathf.Round((Screen.width/2f) - (btnWidth/2f));
		float pauseBtnY = Screen.height*0.225f;
		
		float lastBtnGap = Screen.height*0.03f;
		
		float btnGap = Screen.height*0.03f;
		
		GUI.DrawTexture(new Rect(bgX, bgY, width, bgHeight), pauseMenuBg);
		
		
		Rect btn = new Rect(btnX, pauseBtnY, btnWidth*0.66f, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		Rect btnShadow = new Rect(btnX, pauseBtnY, btnWidth*0.66f, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MUSIC"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MUSIC"), textFontNormalCentered);
		
		// Muting calls MuteMusic; un-muting calls HalfMute(true), so music returns at the lowered
		// pause volume. The new state is saved at once.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			musicMute = !musicMute;
			if(musicMute) {
				GameController.Current.MuteMusic(true);
				PlayerPrefs.SetInt("musicMute", 1);
			} else {
				GameController.Current.HalfMute(true);
				PlayerPrefs.SetInt("musicMute", 0);
			}
		}
		
		if(!musicMute) {
			Rect btnShadow2 = new Rect(btnX + btnWidth*0.66f, pauseBtnY, btnWidth*0.33f, standardButtonHeight);
			GUI.Label(Shadow(btnShadow2), Text.Get("ON"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow2, Text.Get("ON"), textFontNormalCentered);
		} else {
			Rect btnShadow2 = new Rect(btnX + btnWidth*0.66f, pauseBtnY, btnWidth*0.33f, standardButtonHeight);
			GUI.Label(Shadow(btnShadow2), Text.Get("OFF"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow2, Text.Get("OFF"), textFontNormalCentered);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		
		// The second row is raised by half a gap and the third by a whole gap, packing the three
		// toggles closer than the normal spacing.
		btn = new Rect(btnX, pauseBtnY - btnGap*0.5f, btnWidth*0.66f, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY - (btnGap*0.5f), btnWidth*0.66f, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("EFFECTS"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("EFFECTS"), textFontNormalCentered);
		
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			fxMute = !fxMute;
			if(fxMute) {
				GameController.Current.MuteEffects(true);
				PlayerPrefs.SetInt("fxMute", 1);
			} else {
				GameController.Current.MuteEffects(false);
				PlayerPrefs.SetInt("fxMute", 0);
			}
		}
		
		if(!fxMute) {
			Rect btnShadow2 = new Rect(btnX + btnWidth*0.66f, pauseBtnY - (btnGap*0.5f), btnWidth*0.33f, standardButtonHeight);
			GUI.Label(Shadow(btnShadow2), Text.Get("ON"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow2, Text.Get("ON"), textFontNormalCentered);
		} else {
			Rect btnShadow2 = new Rect(btnX + btnWidth*0.66f, pauseBtnY - (btnGap*0.5f), btnWidth*0.33f, standardButtonHeight);
			GUI.Label(Shadow(btnShadow2), Text.Get("OFF"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow2, Text.Get("OFF"), textFontNormalCentered);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		
		btn = new Rect(btnX, pauseBtnY - (btnGap*0.5f)*2, btnWidth*0.66f, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY - (btnGap*0.5f)*2, btnWidth*0.66f, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("LANGUAGE"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("LANGUAGE"), textFontNormalCentered);
		
		// Flips between the two languages, saves the choice, and drops the cached credits so they
		// are rebuilt in the new language.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			if(Text.CurrLanguage==Language.En) {
				Text.CurrLanguage = Language.Is;
				PlayerPrefs.SetInt("langPicked", 1);
			} else {
				Text.CurrLanguage = Language.En;
				PlayerPrefs.SetInt("langPicked", 0);
			}
			
			creditsEntries = null;
		}
		
		if(Text.CurrLanguage==Language.En) {
			Rect btnShadow2 = new Rect(btnX + btnWidth*0.66f, pauseBtnY - (btnGap*0.5f)*2, btnWidth*0.33f, standardButtonHeight);
			GUI.Label(Shadow(btnShadow2), Text.Get("ENGLISH"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow2, Text.Get("ENGLISH"), textFontNormalCentered);
		} else {
			Rect btnShadow2 = new Rect(btnX + btnWidth*0.66f, pauseBtnY - (btnGap*0.5f)*2, btnWidth*0.33f, standardButtonHeight);
			GUI.Label(Shadow(btnShadow2), Text.Get("ICELANDIC"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow2, Text.Get("ICELANDIC"), textFontNormalCentered);
		}
		
		// Back is placed four rows plus a gap further down, near the bottom of the panel.
		pauseBtnY += (standardButtonHeight + btnGap)*4 + lastBtnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("BACK"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("BACK"), textFontNormalCentered);
		
	
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			if(currMenu==Menu.SettingsFromSplashScreen) {
				currMenu = Menu.SplashScreen;
			} else {
				currMenu = Menu.Pause;
			}
		}
	}
	
	/// <summary>
	/// Shield purchase menu with six store items, or a waiting message while a purchase is pending.
	/// </summary>
	private void RenderShieldsMenu() {
		float bgY = Screen.height*0.078f;
		float bgHeight = Screen.height*0.76575345f;
		
		if(Screen.width <=250) {
			bgHeight = Screen.height*0.85f;
		}
		float width = bgHeight*0.6104651f;
		
		float bgX = Mathf.Round((Screen.width/2f) - (width/2f));
		
		float btnWidth = width*0.8f;
		float btnX = Mathf.Round((Screen.width/2f) - (btnWidth/2f));
		float pauseBtnY = Screen.height*0.225f;
		
		float lastBtnGap = Screen.height*0.03f;
		
		float btnGap = Screen.height*0.03f;
		
		GUI.DrawTexture(new Rect(bgX, bgY, width, bgHeight), pauseMenuBg);
		
		Rect btn;
		Rect btnShadow;
		
		if(waitingForAppStore) {
			// Skipping five rows puts the Cancel button in the same place Back takes when the six
			// buttons are shown.
			pauseBtnY += (standardButtonHeight + btnGap)*5;
			
			Rect marketErrorRect = new Rect(bgX, bgY, width, bgHeight);
			if(marketError!=null) {
				GUI.Label(Shadow(marketErrorRect), marketError, textFontNormalCenteredShadow);
				GUI.Label(marketErrorRect, marketError, textFontNormalCentered);
			} else {
				GUI.Label(Shadow(marketErrorRect), Text.Get("WAITING_FOR_APP_STORE"), textFontNormalCenteredShadow);
				GUI.Label(marketErrorRect, Text.Get("WAITING_FOR_APP_STORE"), textFontNormalCentered);
			}
		} else {
			btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.Label(Shadow(btnShadow), Text.Get("SHIELD_100"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("SHIELD_100"), textFontNormalCentered);
			
			// Each button starts the store purchase of its item, plays the billing sound and
			// enters the waiting state; the result arrives through WaitingForAppStore and
			// MarketError.
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorShields100);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				waitingForAppStore = true;
			}
			
			pauseBtnY += standardButtonHeight + btnGap;
			
			btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.Label(Shadow(btnShadow), Text.Get("SHIELD_200"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("SHIELD_200"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorShields200);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				waitingForAppStore = true;
			}
			
			pauseBtnY += standardButtonHeight + btnGap;
			
			btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.Label(Shadow(btnShadow), Text.Get("SHIELD_500"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("SHIELD_500"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorShields500);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				waitingForAppStore = true;
			}
			
			pauseBtnY += standardButtonHeight + btnGap;
			
			btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.Label(Shadow(btnShadow), Text.Get("SHIELD_2000"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("SHIELD_2000"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorShields2000);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				waitingForAppStore = true;
			}
			
			pauseBtnY += standardButtonHeight + btnGap;
			
			btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.Label(Shadow(btnShadow), Text.Get("SHIELD_10000"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("SHIELD_10000"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorShields10000);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				waitingForAppStore = true;
			}
			
			pauseBtnY += standardButtonHeight + btnGap;
			
			btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
			GUI.Label(Shadow(btnShadow), Text.Get("SHIELD_100000"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("SHIELD_100000"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorShields100000);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				waitingForAppStore = true;
			}
		}
		
		pauseBtnY += standardButtonHeight + btnGap + lastBtnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		
		if(waitingForAppStore) {
			GUI.Label(Shadow(btnShadow), Text.Get("CANCEL"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("CANCEL"), textFontNormalCentered);
		} else {
			GUI.Label(Shadow(btnShadow), Text.Get("BACK"), textFontNormalCenteredShadow);
			GUI.Label(btnShadow, Text.Get("BACK"), textFontNormalCentered);
		}
		
		// Cancel leaves the menu open and only ends the wait; Back returns to the pause menu.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			if(waitingForAppStore) {
				waitingForAppStore = false;
				marketError = null;
			} else {
				currMenu = Menu.Pause;
			}
		}
	}
	
	GUIStyle msgStyle;
	
	bool showNoInternetWarning;
	
	/// <summary>
	/// Whole-number plug counts kept as floats from Mathf.Floor in Init; OnGUI compares loop
	/// indices and clamps against them.
	/// </summary>
	private float numSecoPlugs;
	private float numMainPlugs;
	private float numLifePlugs;
	
	/// <summary>
	/// Main menu over the letterboxed splash art: Play, Intro after the first run, Settings, an
	/// optional Upgrade, Instructions, Credits and an external button at the bottom.
	/// </summary>
	private void RenderSplashScreenMenu() {
		// splashBg
		float yOffset = 0;
		float realHeight = Screen.width*(3f/2f);
		
		if(realHeight> Screen.height) {
			yOffset = -((realHeight-Screen.height)/2f);
		} else if(realHeight < Screen.height) {
			yOffset = (Screen.height-realHeight)/2f;
		}
		
		if(yOffset>0) {
			GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), black);
		}
		
		if(yOffset<0) {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, realHeight), splashBg);
		} else {
			GUI.DrawTexture(new Rect(0, yOffset, Screen.width, realHeight), splashBg);
		}
		
		float fontX = Screen.width*0.5f;
		
		// Entries start at 21% of the height plus the letterbox offset, or at a fixed 22% when the
		// image is cropped.
		float bulletX = Screen.width*0.085f;
		float bulletY = Screen.height*0.21f + yOffset;
		if(yOffset<0) {
			bulletY = Screen.height*0.22041f;
		}
		
		float bulletPad = standardButtonHeight/4f;
		
		// The big font row is 5% of the screen height but at least 32 px; on short screens under
		// 430 px the gap between rows drops to an eighth of a button height.
		float fontHeight = Mathf.Max(32,Screen.height*0.05f);
		
		float fontXoffset = fontHeight*1.5f;
		
		if(Screen.height<430) {
			bulletPad = standardButtonHeight/8f;
		}
		
		GUI.DrawTexture(new Rect(bulletX,bulletY,fontHeight,fontHeight), mainMenuBullet);
		Rect lblRect = new Rect(bulletX + fontXoffset,bulletY,fontX, fontHeight);
		
		GUI.Label(Shadow(lblRect), Text.Get("PLAY"), textFontBigLeftShadow);
		GUI.Label(lblRect, Text.Get("PLAY"), textFontBigLeft);			
			
		// The hit area covers bullet and text together, wider than the label itself.
		Rect btnRect = new Rect(bulletX,bulletY,fontX + fontHeight+fontXoffset,fontHeight);
		
		// The first run loads scene 1; later runs load scene CurrLevel + 1. Menu music is silenced
		// first, and returning skips the rest of the menu for this event.
		if(Event.current.type == EventType.MouseUp && ButtonPushed(btnRect)) {
			GameController.Current.MenuPlayer.volume = 0;
			GameController.Current.audio.PlayOneShot(GameController.Current.buttonBleep);
			
			if(PlayerPrefs.GetInt("gameRuns", 0)==0) {
				Application.LoadLevel(1);
			} else {
				Application.LoadLevel(GameController.Current.CurrLevel + 1);
			}
			return;
		} 
		
		
		
		// Intro is offered only after the game has been played once, and always loads scene 1.
		if(PlayerPrefs.GetInt("gameRuns", 0)>0) {
			bulletY += fontHeight + bulletPad;
			
			GUI.DrawTexture(new Rect(bulletX,bulletY,fontHeight,fontHeight), mainMenuBullet);
			lblRect = new Rect(bulletX + fontXoffset,bulletY,fontX, fontHeight);
			
			GUI.Label(Shadow(lblRect), Text.Get("INTRO"), textFontBigLeftShadow);
			GUI.Label(lblRect, Text.Get("INTRO"), textFontBigLeft);			
				
			btnRect = new Rect(bulletX,bulletY,fontX + fontHeight+fontXoffset,fontHeight);
			
			if(Event.current.type == EventType.MouseUp && ButtonPushed(btnRect)) {
				GameController.Current.MenuPlayer.volume = 0;
				GameController.Current.audio.PlayOneShot(GameController.Current.buttonBleep);
				Application.LoadLevel(1);
				return;
			}
		}
		
		
		
		
		bulletY += fontHeight + bulletPad;
		
		GUI.DrawTexture(new Rect(bulletX,bulletY,fontHeight,fontHeight), mainMenuBullet);
		lblRect = new Rect(bulletX + fontXoffset,bulletY,fontX, fontHeight);
		
		GUI.Label(Shadow(lblRect), Text.Get("SETTINGS"), textFontBigLeftShadow);
		GUI.Label(lblRect, Text.Get("SETTINGS"), textFontBigLeft);			
			
		btnRect = new Rect(bulletX,bulletY,fontX + fontHeight+fontXoffset,fontHeight);
		
		if(Event.current.type == EventType.MouseUp && ButtonPushed(btnRect)) {
			currMenu = Menu.SettingsFromSplashScreen;
			return;
		}
		
			
		bulletY += fontHeight + bulletPad;
		
		// Same backgroundColor gate as the pause menu; when it hides Upgrade, the next entries
		// move up one row.
		if(!PlayerPrefs.HasKey("backgroundColor") || PlayerPrefs.GetInt("backgroundColor", 0)==0) {
			bool canUgradeCommercialized = false;
			
			canUgradeCommercialized = true;
			if(canUgradeCommercialized) {
				GUI.DrawTexture(new Rect(bulletX,bulletY,fontHeight,fontHeight), mainMenuBullet);
				lblRect = new Rect(bulletX + fontXoffset,bulletY,fontX, fontHeight);
				
				GUI.Label(Shadow(lblRect), Text.Get("UPGRADE"), textFontBigLeftShadow);
				GUI.Label(lblRect, Text.Get("UPGRADE"), textFontBigLeft);			
					
				btnRect = new Rect(bulletX,bulletY,fontX + fontHeight+fontXoffset,fontHeight);
				
				if(Event.current.type == EventType.MouseUp && ButtonPushed(btnRect)) {
					currMenu = Menu.UpgradeFromMainMenu;
					return;
				}
				
				
				bulletY += fontHeight + bulletPad;
			}
		}
		
		GUI.DrawTexture(new Rect(bulletX,bulletY,fontHeight,fontHeight), mainMenuBullet);
		lblRect = new Rect(bulletX + fontXoffset,bulletY,fontX, fontHeight);
		
		GUI.Label(Shadow(lblRect), Text.Get("INSTRUCTIONS"), textFontBigLeftShadow);
		GUI.Label(lblRect, Text.Get("INSTRUCTIONS"), textFontBigLeft);			
			
		btnRect = new Rect(bulletX,bulletY,fontX + fontHeight+fontXoffset,fontHeight);
		
		// Starts the instructions from the main menu: SemiStarted is set so the level's HUD is
		// drawn, and the ship enters demo mode.
		if(Event.current.type == EventType.MouseUp && ButtonPushed(btnRect)) {
			currMenu = Menu.Instructions1;
			GameController.Current.SemiStarted = true;
			
			// now set demo!
			SpaceShipControl.Current.DemoMode = true;
			SpaceShipControl.Current.DemoOverrideShoot = true;
			demoMode = true;
			return;
		}
		
		bulletY += fontHeight + bulletPad;
		
		GUI.DrawTexture(new Rect(bulletX,bulletY,fontHeight,fontHeight), mainMenuBullet);
		lblRect = new Rect(bulletX + fontXoffset,bulletY,fontX, fontHeight);
		
		GUI.Label(Shadow(lblRect), Text.Get("CREDITS"), textFontBigLeftShadow);
		GUI.Label(lblRect, Text.Get("CREDITS"), textFontBigLeft);			
			
		btnRect = new Rect(bulletX,bulletY,fontX + fontHeight+fontXoffset,fontHeight);
		
		if(Event.current.type == EventType.MouseUp && ButtonPushed(btnRect)) {
			currMenu = Menu.CreditsMainMenu;
			return;
		}
		
		bulletY += fontHeight + bulletPad;
		
		// The button background follows the external binding's state and is refreshed on every
		// draw.
		styleButton.active.background = GetGiftizButtonTexture();
		styleButton.normal.background = styleButton.active.background;
		
		// A square-ish button, 1.7 font heights wide and 1.25 times that tall, nudged left by a
		// quarter font height; a press is reported to the binding.
		btnRect = new Rect(bulletX - fontHeight/4, bulletY, fontHeight*1.7f, fontHeight*1.7f*1.25f);
		if(GUI.Button(btnRect, string.Empty, styleButton)) {
			GiftizBinding.buttonClicked();
		}
	}
	
	
	
	/// <summary>
	/// Maps the binding's four button states to their textures; any other state gives null, leaving
	/// the button without a background.
	/// </summary>
	private Texture2D GetGiftizButtonTexture() {
		Texture2D result = null;
		
		if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Invisible){
			result = textureInvisible;
		} else if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Naked) {
			result = textureNaked;
		} else if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Badge) {
			result = textureBadge;
		} else if(GiftizBinding.giftizButtonState == GiftizBinding.GiftizButtonState.Warning) {
			result = textureWarning;
		}
		
		return result;
	}
	
	/// <summary>
	/// Confirmation after a purchase. In game it also closes the preview and fades out the pause
	/// menu; from the main menu it returns to the splash screen.
	/// </summary>
	private void RenderThanksForBuyingMenu() {
		float bgWidth = Screen.width*0.7f;
		float bgHeight = Screen.height*0.45f;
		
		float btnWidth = Screen.width*0.25f;
		float btnHeight = Screen.height*0.225f;
		
		float bgY = (Screen.height/2f) - (bgHeight/2f);
		float bgX = (Screen.width/2f) - (bgWidth/2f);
		GUI.DrawTexture(new Rect(bgX, bgY, bgWidth, bgHeight), pauseMenuHalfHeightBg);
		
		float padding = Screen.width*0.06f;
		
		Rect title = new Rect(bgX + padding, bgY + padding*1.25f, bgWidth-padding*2, bgHeight*(0.66f));
		GUI.Label(Shadow(title), Text.Get("THANKS_FOR_BUYING"), textFontNormalLeftShadow);
		GUI.Label(title, Text.Get("THANKS_FOR_BUYING"), textFontNormalLeft);
		
		
		
		btnWidth = bgWidth - padding*2;
		
		float btnX = bgX + padding;
		float btnY = bgY + bgHeight*(0.66f) + padding;
		
		Rect yesBtn = new Rect(btnX, btnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(yesBtn, pauseMenuButtonBg);
		
		GUI.Label(Shadow(yesBtn), Text.Get("YIPPIE"), textFontNormalCenteredShadow);
		GUI.Label(yesBtn, Text.Get("YIPPIE"), textFontNormalCentered);
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(yesBtn)) {
			if(currMenu==Menu.ThanksForBuying) {
				fadeOutPauseMenu = true;
				currPauseFadeInOut = 0;
				EndPreview();
			} else {
				currMenu = Menu.SplashScreen;
			}
		}
	}
	
	/// <summary>
	/// Offers the upgrade purchase when progress is blocked, with a message for primary or
	/// secondary weapons, or shows the waiting state with Cancel.
	/// </summary>
	private void RenderUpgradeBczMenu() {
		float bgWidth = Screen.width*0.7f;
		float bgHeight = Screen.height*0.45f;
		
		float btnWidth = Screen.width*0.25f;
		float btnHeight = Screen.height*0.225f;
		
		float pauseBtnWidth = Screen.width*0.5f;
		
		float bgY = (Screen.height/2f) - (bgHeight/2f);
		float bgX = (Screen.width/2f) - (bgWidth/2f);
		GUI.DrawTexture(new Rect(bgX, bgY, bgWidth, bgHeight), pauseMenuHalfHeightBg);
		
		float padding = Screen.width*0.06f;
		
		if(waitingForAppStore) {
			Rect title = new Rect(bgX + padding, bgY + padding, bgWidth-padding*2, bgHeight*(0.66f));
			if(marketError!=null) {
				GUI.Label(Shadow(title), marketError, textFontNormalCenteredShadow);
				GUI.Label(title, marketError, textFontNormalCentered);
			} else {
				GUI.Label(Shadow(title), Text.Get("WAITING_FOR_APP_STORE"), textFontNormalCenteredShadow);
				GUI.Label(title, Text.Get("WAITING_FOR_APP_STORE"), textFontNormalCentered);
			}
			
			float btnX = bgX + (bgWidth/2 - pauseBtnWidth/2);
			float btnY = bgY + bgHeight*(0.66f) + padding;
			
			Rect btn = new Rect(btnX, btnY, pauseBtnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			GUI.Label(Shadow(btn), Text.Get("CANCEL"), textFontNormalCenteredShadow);
			GUI.Label(btn, Text.Get("CANCEL"), textFontNormalCentered);
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				waitingForAppStore = false;
				marketError = null;
			}
		} else {
			if(currMenu==Menu.UpgradeBczPrimary) {
				Rect title = new Rect(bgX + padding, bgY + padding, bgWidth-padding*2, bgHeight*(0.66f));
				GUI.Label(Shadow(title), Text.Get("PROGRESSION_BLOCKED_1"), textFontNormalLeftShadow);
				GUI.Label(title, Text.Get("PROGRESSION_BLOCKED_1"), textFontNormalLeft);
			} else {
				Rect title = new Rect(bgX + padding, bgY + padding, bgWidth-padding*2, bgHeight*(0.66f));
				GUI.Label(Shadow(title), Text.Get("PROGRESSION_BLOCKED_2"), textFontNormalLeftShadow);
				GUI.Label(title, Text.Get("PROGRESSION_BLOCKED_2"), textFontNormalLeft);
			}
			
			float btnX = bgX + padding*1.2f;
			float btnY = bgY + bgHeight*(0.66f) + padding;
			// Yes and No each take a quarter of the screen width, set against the left and right
			// padding.
			pauseBtnWidth = pauseBtnWidth/2f;
			Rect btn = new Rect(btnX, btnY, pauseBtnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			GUI.Label(Shadow(btn), Text.Get("UH_YES"), textFontNormalCenteredShadow);
			GUI.Label(btn, Text.Get("UH_YES"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorUpgrade);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				
				waitingForAppStore = true;
			}
			
			
			btnX = (bgX+bgWidth-pauseBtnWidth-padding*1.2f);
			btn = new Rect(btnX, btnY, pauseBtnWidth, standardButtonHeight);
			GUI.DrawTexture(btn, pauseMenuButtonBg);
			
			GUI.Label(Shadow(btn), Text.Get("NO"), textFontNormalCenteredShadow);
			GUI.Label(btn, Text.Get("NO"), textFontNormalCentered);
			
			// Declining closes the pause menu with the normal fade-out and resumes play.
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
				fadeOutPauseMenu = true;
				currPauseFadeInOut = 0;
			}
		}
	}
	
	/// <summary>
	/// Upgrade offer screen with Upgrade Now and Back, or the waiting text and Cancel while a
	/// purchase is pending.
	/// </summary>
	private void RenderUpgradeMenu() {
		float bgWidth = Screen.width*0.75f;
		
		// On screens 250 px wide or narrower the panel uses the full width and buttons sit closer.
		if(Screen.width<=250) {
			bgWidth = Screen.width;
		}
		float bgHeight = Screen.height*0.77f;
		
		float bgX = (Screen.width*(1/2f))-(bgWidth*(1f/2f));
		float bgY;
		
		float btnWidth = Screen.width*0.25f;
		float btnHeight = Screen.height*0.225f;
		
		float btnWidth2 = Screen.width*0.5f;
		
		float btnPad = standardButtonHeight/3f;
		if(Screen.width<=250) {
			btnPad = standardButtonHeight/6f;
		}
		
		bgHeight /= 1.3f;
		bgY = Screen.height*0.4f;
		
		// From the main menu the panel is centred vertically; in game it starts at 40% of the
		// height, under the preview.
		if(currMenu==Menu.UpgradeFromMainMenu) {
			bgY = (Screen.height-bgHeight)/2f;
		}
		
		GUI.DrawTexture(new Rect(bgX, bgY, bgWidth, bgHeight), pauseMenuHalfHeightBg);
		
		float padding = Screen.width*0.06f;
		
		Rect mainText = new Rect(bgX + padding, bgY + padding, bgWidth-padding*2, bgHeight*(0.66f));
		
		if(waitingForAppStore) {
			if(marketError!=null) {
				GUI.Label(Shadow(mainText), marketError, textFontNormalCenteredShadow);
				GUI.Label(mainText, marketError, textFontNormalCentered);
			} else {
				string t = Text.Get("WAITING_FOR_APP_STORE");
				GUI.Label(Shadow(mainText), t, textFontNormalCenteredShadow);
				GUI.Label(mainText, t, textFontNormalCentered);
			}
		} else {
			string t = Text.Get("UPGRADE_NOW_ELABORATION");
			GUI.Label(Shadow(mainText), t, textFontNormalLeftShadow);
			GUI.Label(mainText, t, textFontNormalLeft);
		}
		
		float btnX = (Screen.width - btnWidth2)/2f;
		float btnY = (bgY + bgHeight) - padding - standardButtonHeight;
		
		Rect pauseBtn = new Rect(btnX, btnY, btnWidth2, standardButtonHeight);
		GUI.DrawTexture(pauseBtn, pauseMenuButtonBg);
		
		Rect shadowBtn = new Rect(btnX, btnY, btnWidth2, standardButtonHeight);
		
		if(waitingForAppStore) {
			GUI.Label(Shadow(shadowBtn), Text.Get("CANCEL"), textFontNormalCenteredShadow);
			GUI.Label(shadowBtn, Text.Get("CANCEL"), textFontNormalCentered);
		} else {
			GUI.Label(Shadow(shadowBtn), Text.Get("BACK"), textFontNormalCenteredShadow);
			GUI.Label(shadowBtn, Text.Get("BACK"), textFontNormalCentered);
		}
		
		
		// Back from the main menu version returns to the splash screen; in game it returns to the
		// pause menu and turns the preview camera off.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(pauseBtn)) {
			if(waitingForAppStore) {
				waitingForAppStore = false;
				marketError = null;
			} else if(currMenu==Menu.UpgradeFromMainMenu) {
				currMenu = Menu.SplashScreen;
			} else {
				currMenu = Menu.Pause;
				EndPreview();
			}
		}
		
		// Upgrade Now sits one button plus a gap above Back. It is drawn after Back is handled, so
		// a Cancel that ends the wait shows it again in the same event.
		if(!waitingForAppStore) {
			btnY = (bgY + bgHeight) - padding - standardButtonHeight - btnPad - standardButtonHeight;
			
			pauseBtn = new Rect(btnX, btnY, btnWidth2, standardButtonHeight);
			GUI.DrawTexture(pauseBtn, pauseMenuButtonBg);
			
			shadowBtn = new Rect(btnX, btnY, btnWidth2, standardButtonHeight);
			
			GUI.Label(Shadow(shadowBtn), Text.Get("UPGRADE_NOW"), textFontNormalCenteredShadow);
			GUI.Label(shadowBtn, Text.Get("UPGRADE_NOW"), textFontNormalCentered);
			
			if(Event.current.type == (EventType.MouseUp) && ButtonPushed(pauseBtn)) {
				AndroidBuying.PurchaseItem(PreviewObject.RotorUpgrade);
				GameController.Current.audio.PlayOneShot(GameController.Current.inAppBillingBleep);
				waitingForAppStore = true;
			}
		}
	}
	
	
	/// <summary>
	/// First weapons page: five weapons, each opening its preview, plus Next and Back. A small
	/// status icon sits at the left edge of each button.
	/// </summary>
	private void RenderWeapons1Menu() {
		float bgY = Screen.height*0.078f;
		float bgHeight = Screen.height*0.76575345f;
		
		if(Screen.width <=250) {
			bgHeight = Screen.height*0.85f;
		}
		
		float width = bgHeight*0.6104651f;
		
		float bgX = Mathf.Round((Screen.width/2f) - (width/2f));
		
		float btnWidth = width*0.8f;
		float btnX = Mathf.Round((Screen.width/2f) - (btnWidth/2f));
		float pauseBtnY = Screen.height*0.225f;
		
		float lastBtnGap = Screen.height*0.03f;
		
		float btnGap = Screen.height*0.03f;
		
		// Icon inset and size follow screen height; the icon is centred vertically in its button.
		float fieldX = Screen.height*0.015f;
		float fieldWidthHeight = Screen.height*0.0273973f;
		
		GUI.DrawTexture(new Rect(bgX, bgY, width, bgHeight), pauseMenuBg);
		
		Rect btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		Rect btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_MISSILE"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_MISSILE"), textFontNormalCentered);
		
		// The first weapon is only ever shown as active or available.
		if(SpaceShipControl.Current.GetWeaponInUse()==1) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		}
		
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorMissile);
		}
			
		pauseBtnY += standardButtonHeight + btnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_DOUBLEMISSILE"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_DOUBLEMISSILE"), textFontNormalCentered);
		
		// Icon priority for the other weapons: in use, then next in line to unlock, then bought
		// but inactive, then not reached. The numbers compared run from 1 to 10 down both pages.
		if(SpaceShipControl.Current.GetWeaponInUse()==2) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else  if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==2) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorDoubleMissile)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorDoubleMissile);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_TRACKINGMISSILE"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_TRACKINGMISSILE"), textFontNormalCentered);
		
		if(SpaceShipControl.Current.GetWeaponInUse()==3) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else  if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==3) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorTrackingMissile)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
		
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorTrackingMissile);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_PLASMARING"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_PLASMARING"), textFontNormalCentered);
		
		if(SpaceShipControl.Current.GetWeaponInUse()==4) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else  if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==4) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorFireRing)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
			
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorFireRing);
		}
	
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_SCATTERDRONE"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_SCATTERDRONE"), textFontNormalCentered);
		

		if(SpaceShipControl.Current.GetWeaponInUse()==5) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else  if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==5) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorShatterDrone)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
			
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorShatterDrone);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("NEXT_GT"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("NEXT_GT"), textFontNormalCentered);
		
		// Switches to the second page without leaving the pause flow.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.Weapons2;
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		
		pauseBtnY += lastBtnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("BACK"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("BACK"), textFontNormalCentered);
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.Pause;
		}
	}
	
	/// <summary>
	/// Second weapons page: five more weapons with the same icon rules, a button back to the first
	/// page and Back to the pause menu.
	/// </summary>
	private void RenderWeapons2Menu() {
		float bgY = Screen.height*0.078f;
		float bgHeight = Screen.height*0.76575345f;
		
		if(Screen.width <=250) {
			bgHeight = Screen.height*0.85f;
		}
		
		float width = bgHeight*0.6104651f;
		
		float bgX = Mathf.Round((Screen.width/2f) - (width/2f));
		
		float btnWidth = width*0.8f;
		float btnX = Mathf.Round((Screen.width/2f) - (btnWidth/2f));
		float pauseBtnY = Screen.height*0.225f;
		
		float lastBtnGap = Screen.height*0.03f;
		
		float btnGap = Screen.height*0.03f;
		
		float fieldX = Screen.height*0.015f;
		float fieldWidthHeight = Screen.height*0.0273973f;
		
		GUI.DrawTexture(new Rect(bgX, bgY, width, bgHeight), pauseMenuBg);
		
		Rect btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		Rect btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_FLAMETHROWER"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_FLAMETHROWER"), textFontNormalCentered);
		
		if(SpaceShipControl.Current.GetWeaponInUse()==6) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else  if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==6) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorFlameThrower)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorFlameThrower);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_PLASMATORPEDO"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_PLASMATORPEDO"), textFontNormalCentered);
		
		if(SpaceShipControl.Current.GetWeaponInUse()==7) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==7) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorPlasmaTorpedo)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorPlasmaTorpedo);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_IONLASER"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_IONLASER"), textFontNormalCentered);
		
		if(SpaceShipControl.Current.GetWeaponInUse()==8) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==8) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorIonLaser)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorIonLaser);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_MORNINGSTAR"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_MORNINGSTAR"), textFontNormalCentered);
		
		if(SpaceShipControl.Current.GetWeaponInUse()==9) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==9) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorMorningStar)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorMorningStar);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("MENU_NUCLEARMISSILE"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("MENU_NUCLEARMISSILE"), textFontNormalCentered);
		
		if(SpaceShipControl.Current.GetWeaponInUse()==10) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActive);
		} else if(SpaceShipControl.Current.GetNextSecondaryWeaponInLine()==10) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponActivating);
		} else if(SpaceShipControl.Current.GetSecondaryWeaponStatus(PreviewObject.RotorNuclearMissile)==SecondaryWeaponStatus.InActiveButAvailable) {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponAvailable);
		} else {
			GUI.DrawTexture(new Rect(btnX+fieldX, pauseBtnY + (standardButtonHeight/2 - fieldWidthHeight/2), fieldWidthHeight, fieldWidthHeight), rotorWeaponNotReached);
		}
		
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			StartPreview(PreviewObject.RotorNuclearMissile);
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
	
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("BACK_LT"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("BACK_LT"), textFontNormalCentered);
		// Returns to the first weapons page.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.Weapons1;
		}
		
		pauseBtnY += standardButtonHeight + btnGap;
		
		pauseBtnY += lastBtnGap;
		
		btn = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.DrawTexture(btn, pauseMenuButtonBg);
		
		btnShadow = new Rect(btnX, pauseBtnY, btnWidth, standardButtonHeight);
		GUI.Label(Shadow(btnShadow), Text.Get("BACK"), textFontNormalCenteredShadow);
		GUI.Label(btnShadow, Text.Get("BACK"), textFontNormalCentered);
		// Leaves the weapon pages for the pause menu.
		if(Event.current.type == (EventType.MouseUp) && ButtonPushed(btn)) {
			currMenu = Menu.Pause;
		}
	}
}
