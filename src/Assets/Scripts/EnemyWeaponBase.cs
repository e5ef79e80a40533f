/*
 * Shared per-frame logic for enemy shots: subclasses set myTransform in Start, then call Tick from
 * Update and use a false result to skip their own movement. Tick zeroes damage during cutscenes
 * and parks and delays destruction of shots outside bounds. It also slides the shot's height from
 * its first-seen y to 0 over adjustLevelTime seconds.
 */
using UnityEngine;

public class EnemyWeaponBase : MonoBehaviour
{
	public float hpDamage = 21f;

	private float adjustLevelTime = 0.8f;

	private float currAdjustLevelTime;

	private float startElev;

	private bool inited;

	protected float waitDestroy;

	public GameObject explosion;

	private bool dying;

	protected Transform myTransform;

	protected virtual bool Tick()
	{
		if (HUDManager.Paused)
		{
			return false;
		}
		if (GameController.Current.PlayingCutScene)
		{
			hpDamage = 0f;
		}
		if (!inited)
		{
			startElev = myTransform.position.y;
			inited = true;
		}
		if (GameController.CheckOutsideBoundsOther(myTransform.position) && !dying)
		{
			myTransform.position = new Vector3(1000f, 1000f, 1000f);
			Object.Destroy(base.gameObject, waitDestroy);
			dying = true;
			return false;
		}
		if (dying)
		{
			return false;
		}
		if (currAdjustLevelTime < adjustLevelTime)
		{
			// For example, starting at y 4 with 0.8 s, the height is 2 after 0.4 s, and the final
			// step snaps it to exactly 0.
			float elevation = Mathf.Lerp(startElev, 0f, currAdjustLevelTime / adjustLevelTime);
			currAdjustLevelTime += Time.deltaTime;
			if (currAdjustLevelTime >= adjustLevelTime)
			{
				elevation = 0f;
			}
			myTransform.position = new Vector3(myTransform.position.x, elevation, myTransform.position.z);
		}
		return true;
	}

	public virtual void BlowUp()
	{
		Object.Instantiate(explosion, myTransform.position, myTransform.rotation);
		Object.Destroy(base.gameObject);
	}
}
