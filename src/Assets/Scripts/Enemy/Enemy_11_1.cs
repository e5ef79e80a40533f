/*
 * Runs an enemy ringed by eight satellites under an Axis transform, and the satellites are
 * stripped away as the enemy loses health. Start collects the satellites and gives the axis, ship
 * body and sphere collider to the behaviour object. Update advances that behaviour each unpaused
 * frame, then runs a half-second satellite check. Missiles come from points on alternating sides
 * of the ship, and bullets come from the live satellite nearest the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy_11_1 : EnemyBase {

	// Assigned objects
	public GameObject bullet;
	public GameObject missile;
	public GameObject satFireVisualExplosion;
	public GameObject satExplosion;
	
	// Assigned components
	private List<Transform> sats;
	private Transform axis;
	private Transform ship;
	
	// Constants
	private float speed = 99.0f;
	private float checkKillSatTime = 0.5f;
	
	// Variables
	private float currCheckKillSatTime;
	
	private float orgShieldHull;
	
	private bool inc;
    void Start() {
		base.Start();

		shipClass = 11;
		mass = 45.0f;
		
		// Shields plus hull at spawn. This is the baseline for the health fraction that decides
		// how many satellites may stay alive.
		orgShieldHull = shields + hull;
		
		sats = new List<Transform>();
		sats.Add(transform.Find("Axis/Sat1"));
		sats.Add(transform.Find("Axis/Sat2"));
		sats.Add(transform.Find("Axis/Sat3"));
		sats.Add(transform.Find("Axis/Sat4"));
		sats.Add(transform.Find("Axis/Sat5"));
		sats.Add(transform.Find("Axis/Sat6"));
		sats.Add(transform.Find("Axis/Sat7"));
		sats.Add(transform.Find("Axis/Sat8"));
		axis = transform.Find("Axis");
		ship = transform.Find("Ship");
		
		shipSpeed = speed;
		behaviour = new EnemyBehaviourChmmr(this, axis, ship, (SphereCollider)GetComponent(typeof(SphereCollider)), 1);
    }
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();
		
		behaviour.ResolveBehaviour();
		
		// Sats kill
		
		if(currCheckKillSatTime > checkKillSatTime) {
			// The number of satellites allowed shrinks with health: at half health, round(0.5 * 8)
			// gives 4. The floor of 1 keeps one satellite even at zero health.
			int limit = (int)Mathf.Round(((shields+hull)/orgShieldHull) * sats.Count);
			if(limit <= 0) limit = 1;
			
			int lastExists = 0;
			foreach(Transform sat in sats) {
				if(sat == null) continue;
				lastExists++;
			}
			// At most one satellite is removed per check. For example, six alive with a limit of
			// four takes two checks, about one second.
			if(lastExists > limit) {
				Transform sat = null;
				// The int overload of Random.Range excludes its maximum, so the start is 0 to 7.
				// The loop then walks forward, wrapping to 0, to the first satellite not yet
				// destroyed.
				int index = (int)Mathf.Round(Random.Range(0, sats.Count));
				for(int i = 0; i < sats.Count; i++) {
					if(sats[index] != null) {
						sat = sats[index];
						break;
					}
					index++;
					if(index >= sats.Count)
						index = 0;
				}
				
				if(sat != null) {
					Object.Instantiate(satExplosion, sat.position, sat.rotation);
					Destroy(sat.gameObject);
				}
			}
			currCheckKillSatTime = 0;
		}
		currCheckKillSatTime += Time.deltaTime;
    }
	
	public override void ShowVisualEffect() {
		foreach(Transform sat in sats) {
			if(sat == null) continue;
			Object.Instantiate(satFireVisualExplosion ,sat.position, sat.rotation);
		}
	}
	
	public override void ShootMissile(int intensity) {
		Vector3 pos1 = new Vector3(transform.position.x-15, transform.position.y, transform.position.z);
		Vector3 pos2 = new Vector3(transform.position.x+15, transform.position.y, transform.position.z);
		// The flag flips before it is tested, so the first call fires from x - 15 and later calls
		// alternate sides.
		inc = !inc;
		
		if(inc) {
			Object.Instantiate(missile, pos1, transform.rotation);
		}
		else {
			Object.Instantiate(missile, pos2, transform.rotation);
		}
	}
	
	public override void ShootBullet(int intensity) {
		float closestDist = 9999;
		Transform closest = null;
		foreach(Transform sat in sats) {
			if(sat == null) continue;
			float currDist = Vector3.Distance(sat.position, SpaceShipControl.Current.transform.position);
			if(currDist < closestDist) {
				closestDist = currDist;
				closest = sat;
			}
		}
		// The bullet spawns at the satellite chosen above and is turned toward the player's
		// current position.
		Object.Instantiate(bullet ,closest.position, Quaternion.LookRotation(SpaceShipControl.Current.transform.position - closest.position));
	}
}
