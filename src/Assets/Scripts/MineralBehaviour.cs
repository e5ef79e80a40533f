using UnityEngine;

/**
 * A part jettisoned by an exploding enemy (mineral, or a powerup with mineral == null):
 * it flies off from the explosion, slows down and drifts down the screen until the ship picks it up.
 */
public class MineralBehaviour : MonoBehaviour {
	
	private const float DEFLECTION_SPEED = 40f;
	private const float ENEMY_MOVEMENT_PART = 0.5f;
	private const float DRIFT_SPEED = 30f;
	private const float SLOW_DOWN_TIME = 1.5f;
	
	public MineralInstance mineral;
	
	private Vector3 startVelocity;
	private float currSlowDownTime;
	
	public void Init(MineralInstance mineral, Vector3 deflection, Vector3 enemyMovement) {
		this.mineral = mineral;
		if (mineral != null) {
			gameObject.name = mineral.gameObjectName;
		}
		startVelocity = deflection * DEFLECTION_SPEED + enemyMovement * ENEMY_MOVEMENT_PART;
		startVelocity.y = 0f;
	}
	
	void Update() {
		if (HUDManager.Paused) {
			return;
		}
		Vector3 velocity = Vector3.Lerp(startVelocity, new Vector3(0f, 0f, DRIFT_SPEED), currSlowDownTime / SLOW_DOWN_TIME);
		currSlowDownTime += Time.deltaTime;
		transform.position = transform.position + velocity * Time.deltaTime;
		
		if (GameController.CheckOutsideBoundsOther(transform.position)) {
			Destroy(gameObject);
		}
	}
}
