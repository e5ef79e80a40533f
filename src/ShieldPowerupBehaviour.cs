using UnityEngine;

/**
 * On the "PowerupShield" pickup (a tzo crystal): how much shield the ship gets from it.
 */
public class ShieldPowerupBehaviour : MonoBehaviour {
	
	public float shieldAdd = 50f;
}
