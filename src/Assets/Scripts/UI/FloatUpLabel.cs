/*
 * Shows a text label that rises up the screen and fades out, then destroys its GameObject once
 * three seconds have passed. Init must run first to set the text, position and colour and to pick
 * a style by screen height; FixedUpdate advances the rise and the timer that OnGUI draws from.
 */
using UnityEngine;

public class FloatUpLabel : MonoBehaviour {
	
	private const float time = 3.0f;	// seconds
	private const float upPushSpeed = 0.17f;
	
	private UnityEngine.GUIStyle labelStyle;
	private string label = string.Empty;
	private Vector3 pos;
	private float currTime = 0.0f;
	
	private float upPush = 0.0f;
	
	LabelColor color;
	
	public void Init(string label, Vector3 pos, LabelColor color) {
		this.label = label;
		this.pos = pos;
		this.color = color;
		
		if(Screen.height <= 500) {
			labelStyle = HUDManager.Current.floatLabelStyleSmall;
		}
		else if(Screen.height <= 850) {
			labelStyle = HUDManager.Current.floatLabelStyleMedium;
		}
		else {
			labelStyle = HUDManager.Current.floatLabelStyleBig;
		}
	}
	
	void FixedUpdate() {
		// Grows by a fixed amount per physics step, not per second, so the rise speed follows the
		// fixed timestep.
		upPush += upPushSpeed;
		
		currTime += Time.deltaTime;
		if(currTime > time) {
			Destroy(this.gameObject);
		}
	}
	
	private Color GetColor() {
		// Calculate a normalized (0.0f - 1.0 scale) of how much time has passed
		float alpha = 1.0f - currTime / time;
		
		
		// Alpha falls from 1 to 0 as currTime nears time; at 1.5 s it is 0.5.
		if (color == LabelColor.Green){
			return new Color(0, 255.0f/255.0f, 84.0f/255.0f, alpha);
        }else if(color == LabelColor.Blue){
	        return new Color(0, 84.0f/255.0f, 255.0f/255.0f, alpha);
        } else {
            return new Color(204 / 255f, 206 / 255f, 221 / 255f, alpha);
        }
	}
	
	void OnGUI() {
		
		labelStyle.normal.textColor = GetColor();
		
		// pos.y counts up from the screen bottom while GUI rectangles count down from the top, so
		// it is flipped, and subtracting upPush lifts the label.
		GUI.Label(new Rect(pos.x, Screen.height - pos.y - 20.0f - upPush, 200.0f, 40.0f), label, labelStyle);
	}
}
