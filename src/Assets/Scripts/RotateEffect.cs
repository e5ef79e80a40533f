/*
 * Spins the object each physics step by rotateSpeed degrees about every enabled axis, so its speed
 * follows the fixed timestep.
 */
using UnityEngine;

public class RotateEffect : MonoBehaviour {
	public bool rotateX = false;
	public bool rotateY = true;
	public bool rotateZ = true;
	
	public float rotateSpeed = 12f;
	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {
		float x = 0.0f;
		float y = 0.0f;
		float z = 0.0f;
		
		if (rotateX) {
			x = rotateSpeed;
		}
		
		if (rotateY) {
			y = rotateSpeed;
		}
		
		if (rotateZ) {
			z = rotateSpeed;
		}
		// Rotate uses local space by default.
		transform.Rotate(x, y, z);
	}
}
