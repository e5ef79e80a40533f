/*
 * Runs a gun enemy whose behaviour aims and shoots from its stoop limit. Each gun picks that limit
 * in Start so it stays apart from the guns that have already started. Bullets leave in pairs from
 * two cannon chutes, and mines drop from a rear chute.
 */
using UnityEngine;

public class Enemy_14_2 : EnemyBase {
	
	// Assigned objects
	public GameObject mine;
	public GameObject bullet;
	
	// Assigned components
	private Transform buttChute;
	private Transform cannonChute1;
	private Transform cannonChute2;
	
	void Start () {
		base.Start();
		
		shipClass = 14;
		mass = 65.0f;

		shipSpeed = 122;
		
		buttChute = transform.Find("ButtChute");
		cannonChute1 = transform.Find("CannonChute1");
		cannonChute2 = transform.Find("CannonChute2");

		//Aim calculation
		int its = 0;
		float stoopLimit = 0;
		GameObject[] guns = GameObject.FindGameObjectsWithTag("Enemy_14_2");
		bool repeat = true;

		while(repeat)
		{
			// The candidate falls between -300 and -150.
			stoopLimit = -(Random.Range(0.5f, 1f) * 300);
			repeat = false;

			foreach(GameObject gameO in guns)
			{
				// The tagged objects include this one, so it is skipped by identity.
				if(gameO.GetHashCode() == gameObject.GetHashCode())
					continue;

				Enemy_14_2 gun = (Enemy_14_2)gameO.GetComponent(typeof(Enemy_14_2));
				// A gun whose Start has not run yet has no behaviour to compare against.
				if(gun.behaviour == null)
					continue; // not started yet, it keeps clear of this one itself

				float diff = Mathf.Abs(gun.GetStoopLimit() - stoopLimit);

				// Candidates within 30 of any started gun are redrawn. With another gun at -200, a
				// draw of -215 differs by 15 and is retried.
				if(diff < 30)
				{
					repeat = true;
					break;
				}
			}

			its++;

			// After 201 attempts the last candidate is kept even if it still lies within 30 of
			// another gun.
			if(its > 200)
				break;
		}

		// Passes the chosen limit and the player's ship object into the aim-and-shoot behaviour.
		behaviour = new EnemyBehaviourAimAndShoot(this, stoopLimit, SpaceShipControl.Current.gameObject, 3.5f, 1.5f);
	}
	
	public float GetStoopLimit() {
		return ((EnemyBehaviourAimAndShoot)behaviour).GetStoopLimit();
	}
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();
		
		behaviour.ResolveBehaviour();
    }
	
	public override void ShootMissile (int intensity) {
		Object.Instantiate(mine, buttChute.position, transform.rotation);
	}
	public override void ShootBullet (int intensity) {
		Object.Instantiate(bullet, cannonChute1.position, transform.rotation);
		Object.Instantiate(bullet, cannonChute2.position, transform.rotation);
	}
}
