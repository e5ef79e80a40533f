/*
 * Moves the object back and forth between its starting position and a point 6 units along its
 * local z axis. Each leg lasts goingTime seconds, and goingOut chooses which way the current leg
 * runs.
 */
using UnityEngine;

public class MoveInOutEffect : MonoBehaviour {
	private Vector3 startPos;
	private Vector3 endPos;
	private float currGoingTime = 0.0f;
	private float goingTime = 4.0f;
	private bool goingOut = true;
	// Use this for initialization
	void Start () {
		startPos = transform.position;
		// Translate works in local space by default, so the end point follows the object's facing;
		// the position is then restored so motion begins at startPos.
		transform.Translate(0, 0, 6.0f);
		endPos = transform.position;
		transform.position = startPos;
	}
	
	void FixedUpdate () {
		if (goingOut) {
			// Time.deltaTime returns the fixed step here, so with a 0.02 step a 4 second leg takes
			// about 200 updates.
			currGoingTime += Time.deltaTime;
			float currX = Mathfx.Hermite(startPos.x, endPos.x, currGoingTime / goingTime);
			float currY = Mathfx.Hermite(startPos.y, endPos.y, currGoingTime / goingTime);
			float currZ = Mathfx.Hermite(startPos.z, endPos.z, currGoingTime / goingTime);
			
			transform.position = new Vector3(currX, currY, currZ);
			// Flip direction and reset the timer so the return leg starts from endPos.
			if (currGoingTime >= goingTime) {
				goingOut = false;
				currGoingTime = 0;
			}
		} else {
			currGoingTime += Time.deltaTime;
			float currX = Mathfx.Hermite(endPos.x, startPos.x, currGoingTime / goingTime);
			float currY = Mathfx.Hermite(endPos.y, startPos.y, currGoingTime / goingTime);
			float currZ = Mathfx.Hermite(endPos.z, startPos.z, currGoingTime / goingTime);
			transform.position = new Vector3(currX, currY, currZ);
			if (currGoingTime >= goingTime) {
				goingOut = true;
				currGoingTime = 0;
			}
		}
	}
}
