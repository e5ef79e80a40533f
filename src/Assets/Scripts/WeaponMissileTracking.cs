/*
 * Homing player missile that picks a target at start and again whenever the old one is gone. It
 * turns to face the target on the yaw axis only and flies along local negative z, with speed
 * growing up to a cap of 300. ApplyDamage subtracts from a 200-point life and shows an explosion
 * for each hit. Once life drops below zero, it plays a sound and blows up.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponMissileTracking : WeaponBase
{
	private const float orgSpeed = 20f;

	public AudioClip fireSound;

	public AudioClip explosionSound;

	private float speed;

	private GameObject trackingObject;

	private float acceleration = 4f;

	private float life = 200f;

	private void Start()
	{
		myTransform = base.transform;
		speed = orgSpeed;
		hpDamage = 160f;
		trackingObject = GetTrackingSubject();
		speed = orgSpeed;
		// acceleration is reset to 1 here, replacing the field's initial 4.
		acceleration = 1f;
		GameController.Current.audio.PlayOneShot(fireSound);
	}

	private void Update()
	{
		if (HUDManager.Paused)
		{
			return;
		}
		Tick();
		if (trackingObject == null)
		{
			trackingObject = GetTrackingSubject();
		}
		if (trackingObject != null)
		{
			// LookAt points +z at the target; subtracting 180 from the yaw turns local negative z,
			// the travel direction, toward it, while pitch and roll are cleared.
			myTransform.LookAt(trackingObject.transform, Vector3.left);
			Quaternion rotation = myTransform.rotation;
			rotation.eulerAngles = new Vector3(0f, rotation.eulerAngles.y - 180f, 0f);
			myTransform.rotation = rotation;
		}
		else if (trackingObject == null)
		{
			Quaternion rotation2 = myTransform.rotation;
			rotation2.eulerAngles = new Vector3(0f, 0f, 0f);
			myTransform.rotation = rotation2;
		}
		float step = Time.deltaTime * speed;
		// Acceleration grows by its own size times the frame time, so it rises roughly
		// exponentially: from 1 it is about 1.017 after one 1/60 s frame.
		acceleration += acceleration * Time.deltaTime;
		speed += acceleration;
		speed = Mathf.Min(300f, speed);
		myTransform.Translate(0f, 0f, 0f - step);
		if (GameController.CheckOutsideBoundsOther(myTransform.position))
		{
			Object.Destroy(base.gameObject);
		}
	}

	private GameObject GetTrackingSubject()
	{
		// Search order is the first object tagged "BreakApartModule", then the first tagged
		// "Boss". After those comes the first non-empty tag from Enemy_19_2 down to Enemy_1_1,
		// taking its nearest enemy, or its first if none is within 999 units.
		GameObject[] breakApartModules = GameObject.FindGameObjectsWithTag("BreakApartModule");
		if (breakApartModules.Length > 0)
		{
			return breakApartModules[0];
		}
		GameObject[] bosses = GameObject.FindGameObjectsWithTag("Boss");
		if (bosses.Length > 0)
		{
			return bosses[0];
		}
		string enemyTag = string.Empty;
		for (int i = 19; i > 0; i--)
		{
			for (int j = 2; j > 0; j--)
			{
				enemyTag = "Enemy_" + i + "_" + j;
				GameObject[] enemies = GameObject.FindGameObjectsWithTag(enemyTag);
				List<GameObject> availableEnemies = new List<GameObject>();
				foreach (GameObject enemy in enemies)
				{
					availableEnemies.Add(enemy);
				}
				int targetIndex = 0;
				float closestDistance = 999f;
				if (availableEnemies.Count > 0)
				{
					int index = 0;
					foreach (GameObject potentialTarget in availableEnemies)
					{
						float distance = Vector3.Distance(potentialTarget.transform.position, myTransform.position);
						if (closestDistance > distance)
						{
							closestDistance = distance;
							targetIndex = index;
						}
						index++;
					}
					return availableEnemies[targetIndex];
				}
			}
		}
		return null;
	}

	public override void ApplyDamage(GameObject src, float damage, bool derailLeft, float shipSpeed)
	{
		life -= damage;
		if (life < 0f)
		{
			GameController.Current.audio.PlayOneShot(explosionSound);
			BlowUp();
		}
		else
		{
			Object.Instantiate(explosion, myTransform.position, myTransform.rotation);
		}
	}

	public void Derail(bool derailLeft)
	{
		Quaternion rotation = default(Quaternion);
		speed = orgSpeed;
		float y = myTransform.rotation.eulerAngles.y;
		if (derailLeft)
		{
			y = -Random.Range(45, 90);
		}
		else
		{
			y = Random.Range(45, 90);
		}
		rotation.eulerAngles = new Vector3(myTransform.rotation.eulerAngles.x, y, myTransform.rotation.eulerAngles.z);
		myTransform.rotation = rotation;
	}
}
