using UnityEngine;

/**
 * A part of a big enemy ship that is shot down on its own ("EnemyTurret…" of the juggernauts, "StructurePart…" of
 * the ships that break apart). When it is destroyed it tells the ship through OnElementBlowUp.
 */
public class EnemyPartBehaviour : MonoBehaviour, IEnemy {
	
	public float hull = 300f;
	public GameObject explosion;
	
	private bool blownUp;
	
	void OnTriggerEnter(Collider coll) {
		if (HUDManager.Paused) {
			return;
		}
		// Objects named "Weapon…" damage the part, except those named "WeaponBoss…", which pass
		// through it.
		if (coll.gameObject.name.StartsWith("Weapon") && !coll.gameObject.name.StartsWith("WeaponBoss")) {
			WeaponBase wep = (WeaponBase)coll.gameObject.GetComponent(typeof(WeaponBase));
			// Tells the weapon which side of the part it struck from.
			bool derailLeft = coll.transform.position.x < transform.position.x;
			ApplyDamage(wep.hpDamage, coll.transform.position);
			wep.ApplyDamage(gameObject, wep.hpDamage, derailLeft, 0f);
		}
	}
	
	public Transform GetTransform() {
		if (this == null) {
			return null;
		}
		return transform;
	}
	
	public void ApplyDamage(float hp, Vector3 pos) {
		// A part can be hit again before Destroy takes effect at the end of the frame, so it must
		// not blow up or report to the ship twice.
		if (blownUp) {
			return;
		}
		hull -= hp;
		if (hull <= 0f) {
			BlowUp();
		}
	}
	
	private void BlowUp() {
		// Set first so any later hit returns early.
		blownUp = true;
		Instantiate(explosion, transform.position, transform.rotation);
		EnemyBase ship = FindShip();
		GameController.Current.audio.PlayOneShot(ship.PickBlowUpSound());
		ship.OnElementBlowUp(transform);
		Destroy(gameObject);
	}
	
	private EnemyBase FindShip() {
		Transform t = transform.parent;
		while (t != null) {
			EnemyBase ship = (EnemyBase)t.GetComponent(typeof(EnemyBase));
			if (ship != null) {
				return ship;
			}
			t = t.parent;
		}
		return null;
	}
}
