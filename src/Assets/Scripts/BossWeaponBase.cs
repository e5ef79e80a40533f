/*
 * Base of boss shots: each unpaused frame it zeroes hpDamage during cut scenes and, while
 * afterCollisionAngle is positive, locks the shot's yaw to that angle; ApplyDamage blows the shot
 * up, spawning its explosion, on any positive damage.
 */
using UnityEngine;

public class BossWeaponBase : MonoBehaviour
{
	public float hpDamage;

	public GameObject explosion;

	protected float afterCollisionAngle;

	protected virtual void Update()
	{
		if (HUDManager.Paused)
		{
			return;
		}
		if (GameController.Current.PlayingCutScene)
		{
			hpDamage = 0f;
		}
		if (afterCollisionAngle > 0f)
		{
			Quaternion rotation = default(Quaternion);
			rotation.eulerAngles = new Vector3(base.transform.rotation.eulerAngles.x, afterCollisionAngle, base.transform.rotation.eulerAngles.z);
			base.transform.rotation = rotation;
		}
	}

	public virtual void ApplyDamage(float damage, bool derailLeft)
	{
		if (damage > 0f)
		{
			BlowUp();
		}
	}

	public virtual void HitAt(Vector3 pos)
	{
	}

	public virtual void BlowUp()
	{
		Object.Instantiate(explosion, base.transform.position, base.transform.rotation);
		Object.Destroy(base.gameObject);
	}
}
