/*
 * Runs a large enemy with four turrets and two superstructures. Spawns alternate between x = 25
 * and x = -25. Each unpaused frame the live turrets track the player, and a superstructure blows
 * up once the turrets it depends on are gone. When no turret remains, or BlowUp is called, the
 * behaviour is told the enemy is beaten and the fading flag stops further turret handling. Bullets
 * and plasma balls come from each turret's two chutes in turn, and the Pair entries in the
 * turret-to-chute map record which chute fires next.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy_15_1 : EnemyBase {
	
	// Assigned objects
	public GameObject dyingExplosions;
	public GameObject plasmaBall;
	public GameObject bullet;
	
	// Assigned components
	private Transform turret1;
	private Transform turret2;
	private Transform turret3;
	private Transform turret4;
	
	private Transform superstruct1;
	private Transform superstruct2;
	
	/// <summary>
	/// Maps each turret to its two chutes and a flag for which chute fires next.
	/// </summary>
	private Dictionary<Transform, Pair> turretToChute = new Dictionary<Transform, Pair>();
	
	private float rotDamp;

	private float speed = 37.0f;
	
	// Variables
	private bool fading;

	void Start () {
		base.Start();
		
		shipClass = 15;
		mass = 165.0f;
		bigShip = true;

		// The static flag starts false, so the first spawn is placed at x = 25, the next at x =
		// -25, and so on.
		if(posi)
			transform.position = new Vector3(-25, transform.position.y, transform.position.z);
		else
			transform.position = new Vector3(25, transform.position.y, transform.position.z);
		posi = !posi;
		
		turret1 = transform.Find("EnemySuperstructureContainer/EnemyTurret1");
		turret2 = transform.Find("EnemySuperstructureContainer/EnemyTurret2");
		turret3 = transform.Find("EnemySuperstructureContainer/EnemyTurret3");
		turret4 = transform.Find("EnemySuperstructureContainer/EnemyTurret4");
		turretToChute[turret1] = new Pair(false, new Transform[2] {turret1.Find("Chute1"), turret1.Find("Chute2")});
		turretToChute[turret2] = new Pair(false, new Transform[2] {turret2.Find("Chute1"), turret2.Find("Chute2")});
		turretToChute[turret3] = new Pair(false, new Transform[2] {turret3.Find("Chute1"), turret3.Find("Chute2")});
		turretToChute[turret4] = new Pair(false, new Transform[2] {turret4.Find("Chute1"), turret4.Find("Chute2")});
		
		superstruct1 = transform.Find("EnemySuperstructureContainer/EnemySuperstructure2");
		superstruct2 = transform.Find("EnemySuperstructureContainer/EnemySuperstructure3");
		
		shipSpeed = speed;
		behaviour = new EnemyBehaviourJuggernaut(this, false);
	}

	private static bool posi = false;
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();
		
		behaviour.ResolveBehaviour();
		
		//Check if all turrets are dead and, if so, dispose of juggernaut
		if(!fading)
		{
			// A destroyed turret compares equal to null, so a null result means all four are gone.
			if(GetAvailableTurret() == null)
			{
				((EnemyBehaviourJuggernaut)behaviour).JuggernautBeaten();
				fading = true;
			}
			else
			{
				Quaternion look = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
				// Turrets 1, 3 and 4 share a rotation eased at rate deltaTime * 4 from the
				// rotation of the highest-numbered live turret. Turret2 eases on its own at rate
				// deltaTime * 1, so it lags behind the others.
				Quaternion currLook = Quaternion.Slerp(GetAvailableTurret().rotation, look, Time.deltaTime*4);
				
				Quaternion currLook2 = currLook;
				
				if(turret2 != null)
					currLook2 = Quaternion.Slerp(turret2.rotation, look, Time.deltaTime*1);
				
				if(turret1 != null)
					turret1.rotation = currLook;
				if(turret2 != null)
					turret2.rotation = currLook2;
				if(turret3 != null)
					turret3.rotation = currLook;
				if(turret4 != null)
					turret4.rotation = currLook;
				
				// If turrets are dead then explode superstructure too
				if(turret1 == null && turret4 == null && superstruct1 != null) {
					Vector3 sPos = superstruct1.position;
					Vector3 temp1 = new Vector3(sPos.x, sPos.y, sPos.z-25);
					Vector3 temp2 = new Vector3(sPos.x, sPos.y, sPos.z+25);
					Object.Instantiate(dyingExplosions, sPos, superstruct1.rotation);
					Object.Instantiate(dyingExplosions, temp1, superstruct1.rotation);
					Object.Instantiate(dyingExplosions, temp2, superstruct1.rotation);
					Object.Destroy(superstruct1.gameObject);
				}
				// The second superstructure depends on turret3 alone.
				if(turret3 == null && superstruct2 != null) {
					Vector3 sPos = superstruct2.position;
					Vector3 temp1 = new Vector3(sPos.x, sPos.y, sPos.z-25);
					Vector3 temp2 = new Vector3(sPos.x, sPos.y, sPos.z+25);
					Object.Instantiate(dyingExplosions, sPos, superstruct2.rotation);
					Object.Instantiate(dyingExplosions, temp1, superstruct2.rotation);
					Object.Instantiate(dyingExplosions, temp2, superstruct2.rotation);
					Object.Destroy(superstruct2.gameObject);
				}
			}
		}
    }
	
	public override void ShowVisualEffect() {
		Vector3 pos = new Vector3(transform.position.x+Random.Range(-50f, 50f), transform.position.y, transform.position.z+Random.Range(-100f, 100f));
		Object.Instantiate(dyingExplosions, pos, transform.rotation);
	}

	/// <summary>
	/// Later checks overwrite earlier ones, so this returns the highest-numbered live turret (4,
	/// then 3, 2, 1), or null when none remain.
	/// </summary>
	private Transform GetAvailableTurret()
	{
		Transform trans = null;

		if(turret1 != null)
			trans = turret1;
		if(turret2 != null)
			trans = turret2;
		if(turret3 != null)
			trans = turret3;
		if(turret4 != null)
			trans = turret4;

		return trans;
	}
	
	public override void ShootMissile (int intensity) {
		if(turret3 != null) {
			Object.Instantiate(plasmaBall ,GetShootPos(turret3), turret3.rotation);
		}
		if(turret4 != null) {
			Object.Instantiate(plasmaBall ,GetShootPos(turret4), turret4.rotation);
		}
	}
	public override void ShootBullet (int intensity) {
		if(turret1 != null) {
			Object.Instantiate(bullet ,GetShootPos(turret1), turret1.rotation);
		}
		if(turret2 != null) {
			Object.Instantiate(bullet ,GetShootPos(turret2), turret2.rotation);
		}
	}
	
	/// <summary>
	/// A false flag fires Chute1 and a true flag fires Chute2. The flag then flips, so each turret
	/// alternates between its chutes on every shot.
	/// </summary>
	private Vector3 GetShootPos(Transform trans) {
		Transform chute = turretToChute[trans].val[0];
		if(turretToChute[trans].key) {
			chute = turretToChute[trans].val[1];
		}
		turretToChute[trans].key = !turretToChute[trans].key;
		return chute.position;
	}

	/// <summary>
	/// Sets fading as the all-turrets-gone path does, so the turret and superstructure handling in
	/// Update stops.
	/// </summary>
	public override void BlowUp()
	{
		((EnemyBehaviourJuggernaut)behaviour).JuggernautBeaten();
		fading = true;
	}

	private void OnDestroy() {
		turretToChute = null;
	}
}

/// <summary>
/// Holds one turret's next-chute flag in key and its two chute transforms in val.
/// </summary>
class Pair
{
	public bool key;
	public Transform[] val;

	public Pair(bool k, Transform[] vals)
	{
		key = k;
		val = vals;
	}
}
