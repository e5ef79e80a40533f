using UnityEngine;

public class WeaponBase : MonoBehaviour
{
	public bool blockDerail;

	public float hpDamage;

	protected float afterCollisionAngle;

	public float derailedY;

	public GameObject explosion;

	protected Transform myTransform;

	protected void Tick()
	{
		if (HUDManager.Paused)
		{
			return;
		}
		// When derailedY is above zero, each unpaused tick forces the yaw to that angle while
		// keeping the current x and z rotation.
		if (derailedY > 0f)
		{
			Quaternion rotation = default(Quaternion);
			rotation.eulerAngles = new Vector3(base.transform.rotation.eulerAngles.x, derailedY, base.transform.rotation.eulerAngles.z);
			base.transform.rotation = rotation;
		}
	}

	/// <summary>
	/// Does nothing here, so hits are ignored unless a subclass overrides it.
	/// </summary>
	public virtual void ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed)
	{
	}

	public virtual void BlowUp()
	{
		// The explosion spawns 4 units lower on z than this object, then this object is destroyed.
		Vector3 position = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 4f);
		Object.Instantiate(explosion, position, base.transform.rotation);
		Object.Destroy(base.gameObject);
	}
}
