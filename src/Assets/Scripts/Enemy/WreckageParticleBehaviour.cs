using UnityEngine;

/**
 * A piece of wreckage thrown off a destroyed part of a big ship; it spins away and is gone after a while.
 */
public class WreckageParticleBehaviour : MonoBehaviour {
	
	private const float MASS_PER_PIECE = 10f;
	private const float MIN_SPEED = 20f;
	private const float MAX_SPEED = 60f;
	private const float MAX_ROTATE_SPEED = 360f;
	private const float LIFE_TIME = 2f;
	
	private Vector3 velocity;
	private float rotateSpeed;
	private float lifeTime;
	
	/**
	 * Throws pieces of wreckage off the source, more of them the heavier it was
	 */
	public static void SpreadWreckage(GameObject source, float mass) {
		// One piece per 10 units of mass, rounded, and never fewer than one: mass 60 gives 6
		// pieces, and mass 4 still gives 1.
		int pieceCount = Mathf.Max(1, Mathf.RoundToInt(mass / MASS_PER_PIECE));
		for (int i = 0; i < pieceCount; i++) {
			GameObject piece = new GameObject("Wreckage");
			piece.transform.position = source.transform.position;
			WreckageParticleBehaviour wreckage = piece.AddComponent<WreckageParticleBehaviour>();
			// Directions lie in the horizontal plane. Speed and spin are drawn separately for each
			// piece.
			Vector3 direction = new Vector3(Random.Range(-1f, 1f), 0f, Random.Range(-1f, 1f));
			direction.Normalize();
			wreckage.velocity = direction * Random.Range(MIN_SPEED, MAX_SPEED);
			wreckage.rotateSpeed = Random.Range(-MAX_ROTATE_SPEED, MAX_ROTATE_SPEED);
		}
	}
	
	void Update() {
		if (HUDManager.Paused) {
			return;
		}
		transform.position = transform.position + velocity * Time.deltaTime;
		transform.Rotate(0, rotateSpeed * Time.deltaTime, 0);
		lifeTime += Time.deltaTime;
		// Only unpaused time counts, so a piece lasts just over 2 s of play.
		if (lifeTime > LIFE_TIME) {
			Destroy(gameObject);
		}
	}
}
