/*
 * A loading screen that draws "LOADING" with a black copy behind it. After one second it loads the
 * scene whose index is one past the stored reached level.
 */
using UnityEngine;

public class TweenIntroAndLevel : MonoBehaviour {
	private GUIStyle fonter;
	private GUIStyle fonterShadow;
	private float lifeTime;
	
	void Start () {
		fonter = GameController.Current.GetCorrectFont(FontSize.Big);
		fonter.alignment = TextAnchor.MiddleCenter;
		fonterShadow = GameController.Current.GetCorrectFont(FontSize.Big);
		fonterShadow.alignment = TextAnchor.MiddleCenter;
		fonterShadow.normal.textColor = new Color(0f, 0f, 0f);
	}
	
	void FixedUpdate () {
		lifeTime += Time.deltaTime;
		if (lifeTime > 1f) {
			// If nothing is stored, reached level defaults to 1 and scene 2 loads. A stored value
			// of 3 loads scene 4.
			int reached = PlayerPrefs.GetInt("reachedLevel", 1);
			Application.LoadLevel(reached + 1);
		}
	}
	
	public void OnGUI() {
		Rect shadow = new Rect(1, 1, Screen.width - 2, Screen.height - 2);
		Rect rect = new Rect(0f, 0f, Screen.width, Screen.height);
		// The black label is drawn first so that the coloured label is painted over it.
		GUI.Label(shadow, Text.Get("LOADING"), fonterShadow);
		GUI.Label(rect, Text.Get("LOADING"), fonter);
	}
}
