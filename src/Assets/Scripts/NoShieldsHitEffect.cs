/*
 * Spawns a particle burst at a hit point, parented here, sized by the damage share.
 */
using UnityEngine;

public class NoShieldsHitEffect : MonoBehaviour {
	public GameObject particleObject;

	// Use this for initialization
	void Start () {
		
	}
	
	public void Hit (Vector3 position, float damagePoints, float totalShieldsAndHull) {
		GameObject burst = (GameObject)Instantiate(particleObject, position, transform.rotation);
		burst.transform.parent = gameObject.transform;
		ParticleSystem ps = (ParticleSystem)burst.GetComponent(typeof(ParticleSystem));
		// Particle count is 200 times the damage fraction: 25 of 100 emits 50, and the int cast
		// truncates.
		float pct = damagePoints / totalShieldsAndHull;
		int full = (int)(pct * 200.0f);
		ps.Emit(full); //number of particles fired out
	}
}
