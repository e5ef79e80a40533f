/*
 * Fires from two child chutes on a timer: once the accumulated time passes timeBetweenShots, it
 * spawns a shot effect and a bullet at each chute, then restarts the timer.
 */
using UnityEngine;

public class PreviewFirerEffect : MonoBehaviour {
	private float currTime = 0.0f;
	public float timeBetweenShots;
	
	public GameObject bullet;
	public GameObject shootExplosion;
	private Transform chute1;
	private Transform chute2;
	
	// Use this for initialization
	void Start () {
		// Find searches direct children by name, and every shot uses both chutes.
		chute1 = transform.Find("CannonChute1");
		chute2 = transform.Find("CannonChute2");
	}
	
	void FixedUpdate () {
		currTime += Time.deltaTime;
		if (currTime > timeBetweenShots) {
			Instantiate (shootExplosion, chute1.position, Quaternion.Euler(0, 0, 0));
			Instantiate (shootExplosion, chute2.position, Quaternion.Euler(0, 0, 0));
			
			// Bullets are turned 180 degrees about y.
			Instantiate (bullet, chute1.position, Quaternion.Euler(0, 180, 0));
			Instantiate (bullet, chute2.position, Quaternion.Euler(0, 180, 0));
			currTime = 0;
		}
	}
}
