using UnityEngine;

/**
 * The ship's shield bubble: flashes when a shot hits the shields, bursts when they collapse.
 */
public class ShieldEffectModule : MonoBehaviour {
	
	private const float FLASH_TIME = 0.4f;
	
	private float currFlashTime = FLASH_TIME;
	private bool collapsed;
	private bool noShields;
	
	/**
	 * collapsed: the shields are down (just now, or already); noShields: the hit went to the hull
	 */
	public void Show(bool collapsed, bool noShields) {
		this.collapsed = collapsed;
		this.noShields = noShields;
		currFlashTime = 0f;
	}
	
	void Update() {
		if (currFlashTime < FLASH_TIME) {
			currFlashTime += Time.deltaTime;
		}
	}
}
