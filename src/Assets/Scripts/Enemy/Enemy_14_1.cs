/*
 * Runs a bomber enemy. It scatters drop-down bombs across the play area and runs its exhaust
 * particles for a limited burst whenever a visual effect is requested.
 */
using UnityEngine;

public class Enemy_14_1 : EnemyBase {
	
	// Assigned objects
	public GameObject dropDownBomb;
	
	private float rotDamp;
	
	// Assigned components
	private ParticleEmitter partEmitter;
	private float currEmitTime;

	private float speed = 127.0f;
	private float emitTime = 3;

	void Start () {
		base.Start();
		
		shipClass = 14;
		mass = 65.0f;
		
		partEmitter = (ParticleEmitter)transform.Find("exhaust").gameObject.GetComponent(typeof(ParticleEmitter));
		
		shipSpeed = speed;
		behaviour = new EnemyBehaviourUpperDropper(this);
	}
	
	protected override void Update () {
		if(HUDManager.Paused)
			return;
		
		base.Update();

		behaviour.ResolveBehaviour();

		// The timer counts up to emitTime (3 s), then turns emission off. Once past it, the timer
		// stays idle until ShowVisualEffect resets it to zero.
		if(currEmitTime < emitTime) {
			currEmitTime += Time.deltaTime;
			if(currEmitTime >= emitTime) {
				partEmitter.emit = false;
			}
		}
    }
	
	public override void ShowVisualEffect () {
		// A request made while the emitter is already on does not extend the burst, so bursts last
		// three seconds from their first request.
		if(!partEmitter.emit) {
			currEmitTime = 0;
			partEmitter.emit = true;
		}
	}
	
	public override void ShootMissile (int intensity) {
		// The int overload of Random.Range gives x from -100 to 99 and z from -300 to 9, at the
		// bomber's height. The spawn point ignores the bomber's own x and z.
		Vector3 pos = new Vector3(Random.Range(-100, 100), transform.position.y, Random.Range(-300, 10));
		GameObject bomb = (GameObject)Object.Instantiate(dropDownBomb, pos, transform.rotation);
		EnemyDropDownBomb dropDownBombScript = (EnemyDropDownBomb)bomb.GetComponent(typeof(EnemyDropDownBomb));
		dropDownBombScript.isMother = true;
	}
	public override void ShootBullet (int intensity) {
	}
}
