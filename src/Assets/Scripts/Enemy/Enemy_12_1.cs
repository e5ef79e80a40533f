/*
 * Runs a mine-laying enemy with two turrets. Each frame, after its behaviour runs, the turrets
 * swing together toward the player. Mines and a smoke effect come from a rear chute, and bullets
 * alternate between the turrets.
 */
using UnityEngine;

public class Enemy_12_1 : EnemyBase {
	
	// Assigned objects
	public GameObject mine;
	public GameObject bullet;
	public GameObject layMineSmoke;
	
	// Assigned components
	private Transform deflector;
	private Transform mineChute;
	private Transform turret1;
	private Transform turret2;
	
	private bool tick;
	
	private float speed = 50.0f;
	
	void Start () {
		base.Start();
		
		shipClass = 12;
		mass = 60.0f;
		
		turret1 = transform.Find("Turret1");
		turret2 = transform.Find("Turret2");
		mineChute = transform.Find("MineChute");
		
		shipSpeed = speed;
		behaviour = new EnemyBehaviourMineLayer(this, 1.5f, 2);
	}
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();
		
		behaviour.ResolveBehaviour();
		
		// Both turrets ease from turret1's current rotation toward the player at rate deltaTime *
		// 2. Turret2 is given the same result, so the two always point the same way.
		Quaternion look = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - transform.position);
		Quaternion currLook = Quaternion.Slerp(turret1.rotation, look, Time.deltaTime*2);
		
		turret1.rotation = currLook;
		turret2.rotation = currLook;
    }
	
	public override void ShowVisualEffect () {
		Object.Instantiate(layMineSmoke ,mineChute.position, transform.rotation);
	}
	
	public override void ShootMissile (int intensity) {
		Object.Instantiate(mine, mineChute.position, transform.rotation);
	}
	public override void ShootBullet (int intensity) {
		// The flag starts false, so the first bullet comes from turret2 and later bullets
		// alternate. Each spawns 0.5 units above its turret.
		if(tick) {
			var pos1 = new Vector3(turret1.position.x, turret1.position.y + 0.5f, turret1.position.z);
			Object.Instantiate(bullet, pos1, turret1.rotation);
		} else {
			var pos2 = new Vector3(turret2.position.x, turret2.position.y + 0.5f, turret2.position.z);
			Object.Instantiate(bullet, pos2, turret2.rotation);
		}
		tick = !tick;
	}
}
