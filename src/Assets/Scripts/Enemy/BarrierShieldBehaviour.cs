using UnityEngine;

/**
 * The "BarrierShield" in front of a barrier shield ship (Enemy_16_1): shots glance off it while the ship's shields
 * take the damage. When the shields are gone the ship jettisons it (SendMessage "OnJettisonComponent").
 */
public class BarrierShieldBehaviour : MonoBehaviour, IEnemy {
	
	private const float JETTISONED_TIME = 2f;
	
	private EnemyBase ship;
	private bool jettisoned;
	
	void Start() {
		// The shield must be a child of an object carrying EnemyBase, or the hits below fail.
		ship = (EnemyBase)transform.parent.GetComponent(typeof(EnemyBase));
	}
	
	void OnTriggerEnter(Collider coll) {
		if (HUDManager.Paused || jettisoned) {
			return;
		}
		if (coll.gameObject.name.StartsWith("Weapon") && !coll.gameObject.name.StartsWith("WeaponBoss")) {
			WeaponBase wep = (WeaponBase)coll.gameObject.GetComponent(typeof(WeaponBase));
			bool derailLeft = coll.transform.position.x < transform.position.x;
			ApplyDamage(wep.hpDamage, coll.transform.position);
			// The weapon always gets 0 damage back, whatever the ship took.
			wep.ApplyDamage(gameObject, 0f, derailLeft, 0f);
		}
	}
	
	public Transform GetTransform() {
		if (this == null) {
			return null;
		}
		return transform;
	}
	
	public void ApplyDamage(float hp, Vector3 pos) {
		if (!jettisoned) {
			ship.ApplyDamage(hp, pos);
		}
	}
	
	void OnJettisonComponent() {
		jettisoned = true;
		// Unparenting leaves the shield behind while the ship moves on; the flag stops any further
		// hits from reaching the ship.
		transform.parent = null;
		Destroy(gameObject, JETTISONED_TIME);
	}
}
