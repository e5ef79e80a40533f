using UnityEngine;

/**
 * Interpolation with easing. t is held to 0..1, so a caller that lets it run past 1 gets the end value.
 */
public static class Mathfx {
	
	// Ease in and out
	public static float Hermite(float start, float end, float t) {
		t = Mathf.Clamp01(t);
		return Mathf.Lerp(start, end, t * t * (3f - 2f * t));
	}
	
	// Ease out
	public static float Sinerp(float start, float end, float t) {
		t = Mathf.Clamp01(t);
		return Mathf.Lerp(start, end, Mathf.Sin(t * Mathf.PI * 0.5f));
	}
	
	// Ease in
	public static float Coserp(float start, float end, float t) {
		t = Mathf.Clamp01(t);
		return Mathf.Lerp(start, end, 1f - Mathf.Cos(t * Mathf.PI * 0.5f));
	}
	
	// Ease in and out between two angles in degrees, the short way round
	public static float Shermite(float start, float end, float t) {
		t = Mathf.Clamp01(t);
		float turn = ((end - start) % 360f + 540f) % 360f - 180f;
		return start + turn * t * t * (3f - 2f * t);
	}
}
