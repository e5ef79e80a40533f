/*
 * Shows a preview of a chosen rotor item. Display spawns the matching prefab 300 units below and
 * 100 units behind this object. On each fixed step, FixedUpdate then circles this transform around
 * the item and keeps it aimed at a point 100 units below the item. The ion laser preview is the
 * exception: it is only aimed at, never circled. Exit removes the spawned item.
 */
using UnityEngine;

public class PreviewController : MonoBehaviour {
	public GameObject rotorMissile;
	public GameObject rotorDoubleMissile;
	public GameObject rotorTrackingMissile;
	public GameObject rotorFireRing;
	public GameObject rotorShatterDrone;
	public GameObject rotorFlameThrower;
	public GameObject rotorPlasmaTorpedo;
	public GameObject rotorIonLaser;
	public GameObject rotorMorningStar;
	public GameObject rotorNuclearMissile;
	public GameObject rotorUpgrade;
	
	private GameObject previewItem;
	/// <summary>
	/// The kind of item last passed to Display. FixedUpdate uses it to decide whether to orbit.
	/// </summary>
	private PreviewObject previewing;
	
	// Use this for initialization
	void Start () {
	}
	
	void FixedUpdate () {
		if (previewItem != null && previewing != PreviewObject.RotorIonLaser) {
			// Orbits one degree per fixed step around the world up axis that passes through the
			// item.
			transform.RotateAround(previewItem.transform.position, Vector3.up, 1f);
			// Aiming 100 units below the item keeps the view pointed down past it while the orbit
			// continues.
			Vector3 target = new Vector3(previewItem.transform.position.x, previewItem.transform.position.y - 100f, previewItem.transform.position.z);
			transform.LookAt(target);
		} else if (previewItem != null && previewing == PreviewObject.RotorIonLaser) {
			Vector3 target = new Vector3(previewItem.transform.position.x, previewItem.transform.position.y - 100f, previewItem.transform.position.z);
			transform.LookAt(target);
		}
	}
	
	public void Display(PreviewObject which) {
	
		// For example, if this object is at (0, 400, 50), the item spawns at (0, 100, −50), and
		// FixedUpdate aims at (0, 0, −50).
		Vector3 loc = new Vector3(transform.position.x, transform.position.y - 300f, transform.position.z - 100f);
		if (which == PreviewObject.RotorMissile) {
			previewItem = (GameObject)Instantiate(rotorMissile, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorDoubleMissile) {
			previewItem = (GameObject)Instantiate(rotorDoubleMissile, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorTrackingMissile) {
			previewItem = (GameObject)Instantiate(rotorTrackingMissile, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorFireRing) {
			previewItem = (GameObject)Instantiate(rotorFireRing, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorShatterDrone) {
			previewItem = (GameObject)Instantiate(rotorShatterDrone, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorFlameThrower) {
			previewItem = (GameObject)Instantiate(rotorFlameThrower, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorPlasmaTorpedo) {
			previewItem = (GameObject)Instantiate(rotorPlasmaTorpedo, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorIonLaser) {
			previewItem = (GameObject)Instantiate(rotorIonLaser, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorMorningStar) {
			previewItem = (GameObject)Instantiate(rotorMorningStar, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorNuclearMissile) {
			previewItem = (GameObject)Instantiate(rotorNuclearMissile, loc, Quaternion.Euler(0f, 0f, 0f));
		} else if (which == PreviewObject.RotorUpgrade) {
			previewItem = (GameObject)Instantiate(rotorUpgrade, loc, Quaternion.Euler(0f, 0f, 0f));
		}
		// This is recorded even when no branch matched. In that case previewItem keeps whatever it
		// held before.
		previewing = which;
	}
	
	public void Exit() {
		if (previewItem != null) {
			// Once the object has been destroyed, Unity's overloaded null check makes previewItem
			// compare equal to null, so FixedUpdate stops moving this transform.
			Destroy(previewItem);
		}
	}
}
