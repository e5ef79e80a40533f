/*
 * Waits until the x scale reaches properScale or forceQuiver is set, then loops a squash and
 * stretch. Phase 1 narrows x and z while y grows, and phase 2 reverses it, each lasting phaseTime.
 */
using UnityEngine;

public class QuiverEffect : MonoBehaviour {
	public float properScale;
	public bool forceQuiver = false;
	private bool quivering = false;
	
	private float minXZ;
	private float maxXZ;
	private float minY;
	private float maxY;
	private int phase = 1;
	private float currPhaseTime = 0.0f;
	private float phaseTime = 0.1f;
	// Use this for initialization
	void Start () {
		// For example, a properScale of 2 gives a range of 1.5 to 2 on every axis.
		minXZ = properScale * 0.75f;
		minY = properScale * 0.75f;
		maxXZ = properScale;
		maxY = properScale;
	}
	
	void FixedUpdate () {
		if (!quivering) {
			if (forceQuiver) {
				quivering = true;
			}
			// Once quivering starts it never stops, so clearing forceQuiver later changes nothing.
			if (transform.localScale.x >= properScale) {
				quivering = true;
			}
		} else {
			if (phase == 1) {
				float currX = Mathfx.Hermite(maxXZ, minXZ, currPhaseTime / phaseTime);
				float currY = Mathfx.Hermite(minY, maxY, currPhaseTime/phaseTime);
				transform.localScale = new Vector3(currX, currY, currX);
				// Time advances after the scale is set, so each phase's first update uses t = 0.
				currPhaseTime += Time.deltaTime;
				if (currPhaseTime > phaseTime) {
					phase = phase + 1;
					currPhaseTime = 0.0f;
				}

			} else if (phase == 2) {
				float currX = Mathfx.Hermite(minXZ, maxXZ, currPhaseTime / phaseTime);
				float currY = Mathfx.Hermite(maxY, minY, currPhaseTime/phaseTime);
				transform.localScale = new Vector3(currX, currY, currX);
				currPhaseTime += Time.deltaTime;
				if (currPhaseTime > phaseTime) {
					phase = 1;
					currPhaseTime = 0.0f;
				}
			}
		}
	}
}
