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
		float num = Time.deltaTime * speed;
		acceleration += acceleration * Time.deltaTime;
		speed += acceleration;
		speed = Mathf.Min(300f, speed);
		myTransform.Translate(0f, 0f, 0f - num);
		if (GameController.CheckOutsideBoundsOther(myTransform.position))
		{
			Object.Destroy(base.gameObject);
		}
	}

	private GameObject GetTrackingSubject()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("BreakApartModule");
		if (array.Length > 0)
		{
			return array[0];
		}
		GameObject[] array2 = GameObject.FindGameObjectsWithTag("Boss");
		if (array2.Length > 0)
		{
			return array2[0];
		}
		string text = string.Empty;
		for (int num = 19; num > 0; num--)
		{
			for (int num2 = 2; num2 > 0; num2--)
			{
				text = "Enemy_" + num + "_" + num2;
				GameObject[] array3 = GameObject.FindGameObjectsWithTag(text);
				List<GameObject> list = new List<GameObject>();
				GameObject[] array4 = array3;
				foreach (GameObject value in array4)
				{
					list.Add(value);
				}
				int item = 0;
				float num3 = 999f;
				if (list.Count > 0)
				{
					int num4 = 0;
					foreach (GameObject item2 in list)
					{
						float num5 = Vector3.Distance(item2.transform.position, myTransform.position);
						if (num3 > num5)
						{
							num3 = num5;
							item = num4;
						}
						num4++;
					}
					return list[item];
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
