using UnityEngine;

public class WeaponLaser : MonoBehaviour
{
	private const float applyDamageTime = 0.35f;

	private const float width = 2f;

	private const float hpDamage = 600f;

	public AudioClip fireSound;

	private float length = 950f;

	private float offset = 470f;

	private float shootDurationSeconds = 2f;

	private SpaceShipControl rotor;

	private float shootTimer;

	private Vector3 originalScale;

	private IEnemy obstacle;

	private Vector3 gap;

	public LayerMask mask;

	private float currApplyDamageTime;

	private float widening;

	private Transform myTransform;

	private bool barrierHit;

	private void Start()
	{
		rotor = SpaceShipControl.Current;
		originalScale = base.transform.localScale;
		base.transform.localScale = new Vector3(0f, 0f, base.transform.localScale.z);
		GameController.Current.audio.PlayOneShot(fireSound);
		myTransform = base.transform;
	}

	private void Update()
	{
		if (HUDManager.Paused)
		{
			return;
		}
		// An IEnemy whose transform is gone has been destroyed, so it is dropped before any use.
		if (obstacle != null && obstacle.GetTransform() == null)
		{
			obstacle = null;
		}
		shootTimer += Time.deltaTime;
		if (shootTimer >= shootDurationSeconds)
		{
			Object.Destroy(base.gameObject);
			return;
		}
		if (widening < width)
		{
			widening += Time.deltaTime * 2f;
			if (widening > width)
			{
				widening = width;
			}
			myTransform.localScale = new Vector3(widening, widening, myTransform.localScale.z);
		}
		Vector3 position = rotor.transform.position;
		Vector3 end = new Vector3(position.x, position.y, position.z - length);
		RaycastHit hitInfo = default(RaycastHit);
		if (Physics.Linecast(position, end, out hitInfo, mask.value))
		{
			// Prefix order matters: "Enemy_" is tested before the broader "Enemy" branch, and
			// names starting with "Boss_2" fall through to the later checks.
			if (hitInfo.collider.gameObject.name.StartsWith("Enemy_") || hitInfo.collider.gameObject.name.StartsWith("EnemyTurret") || hitInfo.collider.gameObject.name.StartsWith("fourship") || hitInfo.collider.gameObject.name.StartsWith("StructurePart") || (hitInfo.collider.gameObject.name.StartsWith("Boss") && !hitInfo.collider.gameObject.name.StartsWith("Boss_2")))
			{
				barrierHit = false;
				HitEnemy(hitInfo.collider.gameObject, hitInfo.point);
			}
			else if (hitInfo.collider.gameObject.name.StartsWith("BarrierShield"))
			{
				barrierHit = true;
				HitEnemy(hitInfo.collider.gameObject, hitInfo.point);
			}
			else if (hitInfo.collider.gameObject.name.StartsWith("Enemy"))
			{
				barrierHit = false;
				EnemyWeaponBase enemyWeapon = hitInfo.collider.gameObject.GetComponent<EnemyWeaponBase>();
				if (enemyWeapon != null)
				{
					enemyWeapon.BlowUp();
				}
			}
			else if (hitInfo.collider.gameObject.name.StartsWith("WeaponBoss"))
			{
				barrierHit = false;
				BossWeaponBase bossWeapon = hitInfo.collider.gameObject.GetComponent<BossWeaponBase>();
				if (bossWeapon != null)
				{
					bossWeapon.ApplyDamage(hpDamage, false);
				}
			}
			else
			{
				barrierHit = false;
				obstacle = null;
			}
		}
		else
		{
			obstacle = null;
		}
		// With nothing in the way, the beam is centred offset units ahead of the ship and its
		// length is reset to the original z scale.
		if (obstacle == null)
		{
			myTransform.position = new Vector3(rotor.transform.position.x, myTransform.position.y, rotor.transform.position.z - offset);
			myTransform.localScale = new Vector3(myTransform.localScale.x, myTransform.localScale.y, originalScale.z);
			return;
		}
		currApplyDamageTime += Time.deltaTime;
		if (currApplyDamageTime > applyDamageTime)
		{
			if (!barrierHit)
			{
				obstacle.ApplyDamage(hpDamage, obstacle.GetTransform().position);
			}
			currApplyDamageTime = 0f;
		}
		float distance = 0f;
		Vector3 hitPoint = obstacle.GetTransform().position;
		hitPoint -= gap;
		distance = Vector3.Distance(hitPoint, rotor.transform.position);
		// For example, an obstacle 475 units away gives cutFraction 0.5, a z scale of 475 and a
		// centre 235 units ahead of the ship.
		float cutFraction = 1f - distance / length;
		float cutLength = cutFraction * length;
		myTransform.localScale = new Vector3(myTransform.localScale.x, myTransform.localScale.x, length - cutLength);
		myTransform.position = new Vector3(rotor.transform.position.x, myTransform.position.y, rotor.transform.position.z - offset * (distance / length));
	}

	private void HitEnemy(GameObject hitObject, Vector3 hitPos)
	{
		// A new hit replaces the tracked obstacle only when none is held or the new one lies at
		// larger z. Switching targets resets the damage timer.
		if (obstacle == null || hitObject.transform.position.z > obstacle.GetTransform().position.z)
		{
			currApplyDamageTime = 0f;
			obstacle = (IEnemy)hitObject.GetComponent(typeof(IEnemy));
		}
		// gap holds the offset from the obstacle's origin to the hit point, so the beam end can be
		// found from the obstacle's position alone.
		gap = obstacle.GetTransform().position - hitPos;
	}
}
