/*
 * Runs one step of a cut-scene chain with immediate-mode GUI: a background scaled to the screen
 * width, optional animated portraits with speech boxes, and localized text. Start picks the fonts
 * and the vertical offset of the background, and OnGUI draws every pass, either fading in,
 * cross-fading out, or showing the scene and waiting for a timer or tap. Exit either spawns the
 * nextScene prefab or tells CutSceneManager the chain is finished. With fadeBetween, this scene
 * stays drawn over the new one for fadeTime, then ShootMe destroys it and can restore the ship's
 * hull, shields and lives.
 */
using UnityEngine;

public class Scene : MonoBehaviour {
	public Texture2D background;
	/// <summary>
	/// Seconds before the scene exits by itself; zero or less means it waits for a tap.
	/// </summary>
	public float sceneTime;
	public bool fadeBetween;
	public float fadeTime;
	public string[] text;
	public string textID;
	/// <summary>
	/// Only the exact value "bottom" selects the bottom layout; any other value, including empty,
	/// is treated as top.
	/// </summary>
	public string textPos;
	public GameObject nextScene;
	
	public bool semiStartLevel;
	public bool fadeIn;
	public float fadeInTime = 3f;
	
	/// <summary>
	/// Frames for the portrait drawn top left; person2 holds frames for the portrait drawn bottom
	/// right, and empty arrays hide them.
	/// </summary>
	public Texture2D[] person1;
	public Texture2D[] person2;
	/// <summary>
	/// Seconds per frame, shared by both portraits; hangOnNextToLast can raise it to 3 while the
	/// scene runs.
	/// </summary>
	public float frameSeconds;
	public bool animationOneShot;
	public bool hangOnNextToLast;
	public bool giveLifeAndHealthBig;
	public bool giveLifeAndHealthSmall;
	
	public bool thematic;
	public AudioClip connOpen;
	
	private Texture2D black;
	/// <summary>
	/// Shared by both portraits, so a one-shot animation ending on either one stops both.
	/// </summary>
	private bool animate = true;
	
	private GUIStyle textFont;
	private GUIStyle shadowFont;
	
	private int currFrame1;
	private int currFrame2;
	private float currFrameSeconds1;
	private float currFrameSeconds2;
	private float currFadeTime;
	private float currSceneTime;
	private bool fading;
	
	/// <summary>
	/// bgHeight and adjustedTop give the height and top y of the background rectangle, computed
	/// once in Start.
	/// </summary>
	private float bgHeight;
	private float adjustedTop;
	
	/// <summary>
	/// Cleared when the scene exits without a fade, so OnGUI stops drawing before the deferred
	/// Destroy takes effect.
	/// </summary>
	private bool alive = true;
	
	public bool goesBackToMainMenu;
	
	/// <summary>
	/// Pixel offset of the shadow label; the portrait layouts set it to 1 for the rest of this
	/// instance's life.
	/// </summary>
	private int shadowPush = 2;
	
	private bool adBudzShown;
	
	// Use this for initialization
	void Start () {
		black = CutSceneManager.Current.background;
		if (connOpen != null) {
			GameController.Current.audio.PlayOneShot(connOpen);
		}
		FontSize size = FontSize.Medium;
		// Portrait scenes use the small font because their text shares the box with a face.
		if (person1.Length > 0 || person2.Length > 0) {
			size = FontSize.Small;
		}
		textFont = GameController.Current.GetCorrectFont(size);
		shadowFont = GameController.Current.GetCorrectFont(size);
		shadowFont.normal.textColor = new Color(0f, 0f, 0f, 1f);
		if (textPos == "bottom") {
			textFont.alignment = TextAnchor.LowerCenter;
			shadowFont.alignment = TextAnchor.LowerCenter;
		} else {
			textFont.alignment = TextAnchor.UpperCenter;
			shadowFont.alignment = TextAnchor.UpperCenter;
		}
		
		// The game over scene overrides the top or bottom alignment chosen above.
		if (CutSceneManager.Current.CurrScene == SceneType.GameOver) {
			textFont.alignment = TextAnchor.MiddleCenter;
			shadowFont.alignment = TextAnchor.MiddleCenter;	
		}
		
		textFont.wordWrap = true;
		shadowFont.wordWrap = true;
		
		if (semiStartLevel) {
			GameController.Current.SemiStarted = true;
		}
		
		if (fadeIn) {
			fading = true;
		}
		
		// The background is drawn at a 2:3 aspect and centred vertically: at 480x800, bgHeight is
		// 720 and adjustedTop is (800 - 720) / 2 = 40; at 480x640 it is -40, cropping top and
		// bottom equally. If the two are equal adjustedTop stays 0.
		bgHeight = Screen.width * 1.5f;
		if (bgHeight > Screen.height) {
			adjustedTop = -((bgHeight - Screen.height) / 2f);
		} else if (bgHeight < Screen.height) {
			adjustedTop = (Screen.height - bgHeight) / 2f;
		}
	}
	
	void FixedUpdate () {
		// Adds to a counter held by CutSceneManager; OnGUI ignores taps on the background until it
		// passes 3 seconds.
		CutSceneManager.Current.IgnoreUserInputTicker += Time.deltaTime;
	}
	
	public void OnGUI() {
		// Fade-out, entered after Exit sets fading on a fadeBetween scene: alpha falls linearly,
		// e.g. fadeTime 2 and currFadeTime 0.5 gives 0.75, and once past fadeTime the scene stops
		// and destroys itself.
		if (fadeBetween && fading) {
			if (currFadeTime > fadeTime) {
				fadeBetween = false;
				fading = false;
				alive = false;
				ShootMe();
			}
			
			// OnGUI runs several times per frame for layout and input events, so time is counted
			// only on Repaint to keep the fade at real speed.
			if (Event.current.type == EventType.Repaint) {
				currFadeTime += Time.deltaTime;
			}
			float percAlpha = 1f - (currFadeTime / fadeTime);
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, percAlpha);
		
			if (thematic) {
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
			}
			
			// A text-only scene whose background is shorter than the screen gets a black fill
			// behind it, covering the bands above and below.
			if (adjustedTop > 0f && person1.Length == 0 && person2.Length == 0) {
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
			}
			
			Rect bgRect = new Rect(0f, adjustedTop, Screen.width, bgHeight);
			if (background == null) {
				GUI.DrawTexture(bgRect, GameController.Current.transparentBg);
			} else {
				GUI.DrawTexture(bgRect, background);
			}
			
			DisplayText();
			
			// GUI.color is global, so full alpha is restored to keep later GUI drawing undimmed.
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);			
			
			return;
		} else if (fadeIn && fading) {
			if (Event.current.type == EventType.Repaint) {
				currFadeTime += Time.deltaTime;
			}
			// Alpha rises from 0 and is clamped at 1, e.g. fadeInTime 3 and 1.5 seconds gives 0.5.
			float percAlpha = currFadeTime / fadeInTime;
			if (percAlpha > 1f) {
				percAlpha = 1f;
			}
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, percAlpha);
			if (currFadeTime > fadeInTime) {
				fading = false;
				// Reset so a later fade-out starts counting from zero.
				currFadeTime = 0f;
				GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);
				if (CutSceneManager.Current.CurrScene == SceneType.GameOver) {
					MothershipFactory.Current.DestroyAllEnemiesOnScreen();
				}
			}
			
			if (thematic) {
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
			}
			
			if (adjustedTop > 0f && person1.Length == 0 && person2.Length == 0) {
				GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
			}
			
			Rect bgRect = new Rect(0f, adjustedTop, Screen.width, bgHeight);
			if (background == null) {
				GUI.DrawTexture(bgRect, GameController.Current.transparentBg);
			} else {
				GUI.DrawTexture(bgRect, background);
			}
			
			DisplayText();
			
			GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1f);			
			
			return;
		}
		
		if (!alive) {
			return;
		}
		
		if (thematic) {
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
		}
		if (adjustedTop > 0f && person1.Length == 0 && person2.Length == 0) {
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), black);
		}
		
		Rect bgRect1 = new Rect(0f, adjustedTop, Screen.width, bgHeight);
		if (background == null) {
			GUI.DrawTexture(bgRect1, GameController.Current.transparentBg);
		} else {
			GUI.DrawTexture(bgRect1, background);
		}
		
		if (CutSceneManager.Current.CurrScene == SceneType.GameOver) {
			if (!adBudzShown) {
				// adBudzShown limits the ad to the first pass of this scene.
				AdBuddizBinding.onStart();
				AdBuddizBinding.showAd();
				adBudzShown = true;
			}
			// Buttons are inset a tenth of the screen width from the left and from the background
			// top, and are four times that wide: width 480 gives a 48 px inset and 192 px buttons.
			float top = Screen.width * 0.1f;
			float yInterval = top + adjustedTop;
			Rect retry = new Rect(top, yInterval, top * 4f, HUDManager.Current.StandardButtonHeight);
			GUI.Box(retry, string.Empty);
			GUI.Label(HUDManager.Current.Shadow(retry), Text.Get("RETRY"), shadowFont);
			GUI.Label(retry, Text.Get("RETRY"), textFont);
			
			// Only MouseUp triggers a button; returning stops drawing for this pass once the level
			// load is requested.
			if (Event.current.type == EventType.MouseUp && HUDManager.Current.ButtonPushed(retry)) { 
				Application.LoadLevel(9);
				return;
			}
			
			// The second button sits one and a third button heights below the first.
			yInterval += HUDManager.Current.StandardButtonHeight * 0.33f + HUDManager.Current.StandardButtonHeight;

			Rect main = new Rect(top, yInterval, top * 4f, HUDManager.Current.StandardButtonHeight);
			GUI.Box(main, string.Empty);
			GUI.Label(HUDManager.Current.Shadow(main), Text.Get("MAIN_MENU"), shadowFont);
			GUI.Label(main, Text.Get("MAIN_MENU"), textFont);
			if (Event.current.type == EventType.MouseUp && HUDManager.Current.ButtonPushed(main)) { 
				Application.LoadLevel(0);
				return;
			}
		} else {
			// Outside game over, a tap anywhere on the background advances once the input ticker
			// exceeds 3 seconds.
			if (Event.current.type == EventType.MouseUp && HUDManager.Current.ButtonPushed(bgRect1) && CutSceneManager.Current.IgnoreUserInputTicker > 3f) { 
				Exit();
				return;
			}
		}
		
		
		DisplayText();
		
		if (Event.current.type == EventType.Repaint) {
			currSceneTime += Time.deltaTime;
		}
		// Auto-exit only applies when sceneTime is positive.
		if (currSceneTime > sceneTime && sceneTime > 0f) {
			Exit();
		}
	}
	
	/// <summary>
	/// Checks run in order, so the 0.40 case only applies to heights 441 to 500 with over 360
	/// characters; e.g. 200 characters at 400 px gives 0.43 * 400 = 172.
	/// </summary>
	private float GetApproTextHeight(int textLen) {
		float retval = 0f;
		if (textLen >= 211 && Screen.height <= 440) {
			retval = (float)Screen.height * 0.55f;
		} else if (textLen >= 150 && Screen.height <= 440) {
			retval = (float)Screen.height * 0.43f;	
		} else if (textLen > 360 && Screen.height <= 500) {
			retval = (float)Screen.height * 0.40f;	
		} else {
			retval = (float)Screen.height * 0.3333f;
		}
		
		return retval;
	}
	
	/// <summary>
	/// Draws portraits, speech corners and text, and advances portrait animation on Repaint; an
	/// empty textID returns before any of it, portraits included.
	/// </summary>
	private void DisplayText() {
		if (textID.Length == 0) {
			return;
		}
		string textShow = Text.Get(textID);
		// On short screens, long text in a portrait scene is swapped for the textID + "_ALT_SMALL"
		// entry.
		if (Screen.height <= 350 && textShow.Length >= 260) {
			if (person1.Length > 0 || person2.Length > 0) {
				textShow = Text.Get(textID + "_ALT_SMALL");
			}
		} 
		
		// Margins are 5% of the width: at 480 wide, 24 px, leaving 432 px of text width.
		float textLeftRightMargin = (float)Screen.width * 0.05f;
		float textUpDownMargin = textLeftRightMargin;
		
		float textWidth = Screen.width - (textLeftRightMargin * 2f);
		float textHeight = Screen.height - (textUpDownMargin * 2f);
		
		if (person1.Length > 0) {
			
			float textAreaHeight = GetApproTextHeight(textShow.Length);
			
			GUI.Box(new Rect(textLeftRightMargin, textUpDownMargin, textWidth, textAreaHeight), string.Empty);
			
			float margin1 = Screen.width * 0.015f;
			
			float x1 = textLeftRightMargin + margin1;
			float y1 = x1;
			
			float faceWidth = Screen.width * 0.25f;
			
			GUI.DrawTexture(new Rect(x1, y1, faceWidth, faceWidth), person1[currFrame1]);
			
			float cornerWidth = textWidth * 0.5231482f;
			float y2 = textUpDownMargin - (Screen.height * 0.3333f * 0.06716418f);
			float x2 = textLeftRightMargin - (textWidth * 0.04166667f);
			// The face width is widened 3% after drawing, so the text placed from it starts a
			// little right of the portrait.
			faceWidth += (faceWidth * 0.03f);
			GUI.DrawTexture(new Rect(x2, y2, cornerWidth, cornerWidth), CutSceneManager.Current.speechCornerUpperLeft);
			
			// Advances one frame per frameSeconds on Repaint; past the end a one-shot holds the
			// last frame and clears animate, otherwise it wraps to 0. With hangOnNextToLast,
			// entering frame 2 of 4 sets frameSeconds to 3.
			if (person1.Length > 1 && animate && Event.current.type == EventType.Repaint) {
				currFrameSeconds1 += Time.deltaTime;
				if (currFrameSeconds1 >= frameSeconds) {
					currFrame1++;
					if (currFrame1 >= person1.Length) {
						if (animationOneShot) {
							currFrame1 = person1.Length - 1;
							animate = false;
						} else {
							currFrame1 = 0;
						}
					} else {
						if (hangOnNextToLast && currFrame1 == (person1.Length - 2)) {
							frameSeconds = 3f;
						}
					}
					currFrameSeconds1 = 0f;
				}
			}
			
			// The first portrait's text is drawn beside the face only for top layout.
			if (textPos != "bottom") {
				
				textLeftRightMargin = x1 + faceWidth + margin1;
				textWidth = textWidth - ((margin1 * 3f) + faceWidth);
				textHeight = GetApproTextHeight(textShow.Length);
				
				// These alignment changes stay on the shared styles for all later passes.
				textFont.alignment = TextAnchor.UpperLeft;
				shadowFont.alignment = TextAnchor.UpperLeft;
				shadowPush = 1;
				textUpDownMargin = textUpDownMargin + margin1 + (faceWidth * 0.02f);
				
				GUI.Label(new Rect(textLeftRightMargin + shadowPush, textUpDownMargin + shadowPush, textWidth, textHeight), textShow, shadowFont);
				GUI.Label(new Rect(textLeftRightMargin, textUpDownMargin, textWidth, textHeight), textShow, textFont);	
			}
		}
		if (person2.Length > 0) {
			
			// Margins and sizes are reset because the first portrait block may have changed them.
			textLeftRightMargin = (float)Screen.width * 0.05f;
			textUpDownMargin = textLeftRightMargin;
			
			textWidth = Screen.width - (textLeftRightMargin * 2f);
			textHeight = Screen.height - (textUpDownMargin * 2f);
			
			// Despite its name this is the top y of the bottom speech box, a third of the screen
			// tall and ending one margin above the bottom: at 480x800, 800 - 266.64 - 24 = 509.36.
			float textAreaHeight = Screen.height - (Screen.height * 0.3333f) - textLeftRightMargin;
			
			GUI.Box(new Rect(textLeftRightMargin, textAreaHeight, textWidth, Screen.height * 0.3333f), string.Empty);
			
			float margin1 = Screen.width * 0.015f;
			
			float faceWidth = Screen.width * 0.25f;
			// The second portrait sits at the right edge inside the box, with text to its left.
			float x1 = Screen.width - textLeftRightMargin - margin1 - faceWidth;
			float y1 = textAreaHeight + margin1;
			
			GUI.DrawTexture(new Rect(x1, y1, faceWidth, faceWidth), person2[currFrame2]);
			
			float cornerWidth = textWidth * 0.5231482f;
			float y2 = textAreaHeight - (textAreaHeight * 0.035f);
			float x2 = (Screen.width * 0.98f) - cornerWidth;
			faceWidth += (faceWidth * 0.03f);
			GUI.DrawTexture(new Rect(x2, y2, cornerWidth, cornerWidth), CutSceneManager.Current.speechCornerLowerRight);
			
			if (person2.Length > 1 && animate && Event.current.type == EventType.Repaint) {
				currFrameSeconds2 += Time.deltaTime;
				if (currFrameSeconds2 >= frameSeconds) {
					currFrame2++;
					if (currFrame2 >= person2.Length) {
						if (animationOneShot) {
							currFrame2 = person2.Length - 1;
							animate = false;
						} else {
							currFrame2 = 0;
						}
					} else {
						if (hangOnNextToLast && currFrame2 == (person2.Length - 2)) {
							frameSeconds = 3f;
						}
					}
					currFrameSeconds2 = 0f;
				}
			}
			
			if (textPos == "bottom") {
			
				textUpDownMargin = y1;
				textLeftRightMargin = textLeftRightMargin + margin1;
				textWidth = textWidth - ((margin1 * 3f) + faceWidth);
				textHeight = Screen.height * 0.3333f;
				
				textFont.alignment = TextAnchor.UpperLeft;
				shadowFont.alignment = TextAnchor.UpperLeft;
				shadowPush = 1;
			
				GUI.Label(new Rect(textLeftRightMargin + shadowPush, textUpDownMargin + shadowPush, textWidth, textHeight), textShow, shadowFont);
				GUI.Label(new Rect(textLeftRightMargin, textUpDownMargin, textWidth, textHeight), textShow, textFont);
			}
		}
		// Text-only layout sizes its box from the measured text height with 5 px padding on each
		// side.
		if (person1.Length == 0 && person2.Length == 0) {
			float extra = 5f;
			if (adjustedTop > 0f) {
				if (textPos == "bottom") {
					float heighter = textFont.CalcHeight(new GUIContent(textShow), textWidth);
					GUI.Box(new Rect(textLeftRightMargin - extra, (Screen.height - (textUpDownMargin + adjustedTop)) - (heighter + extra), textWidth + (extra * 2f), heighter + (extra * 2f)), string.Empty);
					// With LowerCenter alignment the label bottom lands one margin above the
					// background bottom (screen height minus adjustedTop), and the box above ends
					// 5 px below the text.
					GUI.Label(new Rect(textLeftRightMargin + shadowPush, (textUpDownMargin - adjustedTop) + shadowPush, textWidth, textHeight), textShow, shadowFont);
					GUI.Label(new Rect(textLeftRightMargin, (textUpDownMargin - adjustedTop), textWidth, textHeight), textShow, textFont);
                } else {
					float heighter = textFont.CalcHeight(new GUIContent(textShow), textWidth);
					
					GUI.Box(new Rect(textLeftRightMargin - extra, (textUpDownMargin + adjustedTop) - extra, textWidth + (extra * 2f), heighter + (extra * 2f)), string.Empty);
					
					GUI.Label(new Rect(textLeftRightMargin + shadowPush, (textUpDownMargin + adjustedTop) + shadowPush, textWidth, textHeight), textShow, shadowFont);
					GUI.Label(new Rect(textLeftRightMargin, (textUpDownMargin + adjustedTop), textWidth, textHeight), textShow, textFont);
				}
			} else {
				
				float heighter = textFont.CalcHeight(new GUIContent(textShow), textWidth);
				
				if (textPos == "bottom") {
					GUI.Box(new Rect(textLeftRightMargin - extra, (Screen.height - (textUpDownMargin - extra)) - (heighter + (extra * 2f)), textWidth + (extra * 2f), heighter + (extra * 2f)), string.Empty);
				} else {
					GUI.Box(new Rect(textLeftRightMargin - extra, textUpDownMargin - extra, textWidth + (extra * 2f), heighter + (extra * 2f)), string.Empty);
				}
				
				GUI.Label(new Rect(textLeftRightMargin + shadowPush, textUpDownMargin + shadowPush, textWidth, textHeight), textShow, shadowFont);
				GUI.Label(new Rect(textLeftRightMargin, textUpDownMargin, textWidth, textHeight), textShow, textFont);
			}
		}
	}
	
	/// <summary>
	/// Unity defers Destroy to the end of the frame, so the reward code below still runs.
	/// </summary>
	private void ShootMe() {
		GameObject.Destroy(gameObject);
		// give one life and health for surviving an episode
		if (giveLifeAndHealthBig || giveLifeAndHealthSmall) {
			// Shields are only raised to BASE_SHIELDS, never lowered, while hull is always reset
			// to BASE_HULL.
			if (SpaceShipControl.Current.Shields < SpaceShipControl.BASE_SHIELDS) {
				SpaceShipControl.Current.Shields = SpaceShipControl.BASE_SHIELDS;
			}
			SpaceShipControl.Current.hull = SpaceShipControl.BASE_HULL;
			if (giveLifeAndHealthBig) {
				SpaceShipControl.Current.Lives++;
				if (SpaceShipControl.Current.Lives > SpaceShipControl.MAX_PLAYER_LIVES) {
					SpaceShipControl.Current.Lives = SpaceShipControl.MAX_PLAYER_LIVES;
				}
			}
		}
	}
	
	private void Exit() {
		
		if (goesBackToMainMenu) {
			GameController.Current.RestartGameGameWon();
			return;
		}
		
		// Exit also clears the ship's ignoreNextMovement before the next step begins.
		SpaceShipControl.Current.ignoreNextMovement = 0f;
		if (fadeBetween) {
			// need to set up the next scene to run until it is done fading in		
			fading = true;
			if (nextScene != null) {
				GameObject go2 = (GameObject)Instantiate(nextScene, transform.position, transform.rotation);
				Scene scene2 = (Scene)go2.GetComponent(typeof(Scene));
				// The new scene's timer runs while this one is still fading over it, so fadeTime
				// is added: sceneTime 5 with fadeTime 2 becomes 7. A sceneTime of 0 becomes
				// positive, so that scene also auto-exits.
				scene2.sceneTime += fadeTime;
			} else {
				// Here the scene is not destroyed; the fade-out branch destroys it after fadeTime.
				CutSceneManager.Current.Finished();
			}
		} else {
			if (nextScene != null) {
				Instantiate(nextScene, transform.position, transform.rotation);
			} else {
				CutSceneManager.Current.Finished();
			}
			// Without a fade the scene vanishes at once, and alive blocks drawing until Destroy
			// completes.
			alive = false;
			ShootMe();
		}
	}
}
