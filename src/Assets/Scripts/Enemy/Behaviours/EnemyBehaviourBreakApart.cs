/*
 * Drives a ship built from separate part transforms. It flies in while its Z is below -250, slows
 * to a stop over 2 s, spreads its parts sideways, then slides surviving parts backward one at a
 * time while firing. Once the ship stops, breakingApart selects the spreading phase. When that
 * phase's speed has eased back to 0 the flag clears, and the attack phase runs from then on. Parts
 * that are gone read as null entries, which the code skips.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBehaviourBreakApart : EnemyBehaviourBase {

	private float stopTime = 2f;
	private float currStopTime = 0f;
	
	private List<Transform> parts;
	
	private float breakApartSpeed = 15f;
	private float currAccBreakApartSpeedTime = 0;
	private float accBreakApartSpeedTime = 3f;
	private bool breakingApart = false;
	
	private float startBreakApartSpeed;
	private float desiredBreakApartSpeed;
	
	private Transform partMovingDown;
	
	private float timeBetweenQuickShots = 0.2f;
	private float timeSinceLastQuickShot;
	
	private float timeBetweenNormalShots = 0.9f;
	private float timeSinceLastNormalShot;
	
	private float timeBetweenMissiles = 2f;
	private float timeSinceLastMissile;
	
	private bool quickCool = false;
	
	private int quickShots = 0;

	public EnemyBehaviourBreakApart(EnemyBase behav, List<Transform> parts) : base (behav) {
		this.parts = parts;
		
		orgSpeed = enemyBase.GetShipSpeed();
		
		transform.position = new Vector3(0, transform.position.y, transform.position.z);
	}
	
	public override void ResolveBehaviour() {
		
		// Below Z -250 the ship moves at orgSpeed without writing any speed back.
		if (transform.position.z < -250f) {
			float dist = (Time.deltaTime * orgSpeed);
			transform.Translate(0, 0, dist);
		}
		else if (currStopTime < stopTime) {
			float newFlySpeed = Mathf.Lerp(orgSpeed, 0f, currStopTime / stopTime);
			enemyBase.SetShipSpeed(newFlySpeed);
			
			currStopTime += Time.deltaTime;
			// On the last stop frame the spreading ramp is set to run from 0 to 15 over the 3 s
			// accBreakApartSpeedTime.
			if (currStopTime >= stopTime) {
				enemyBase.ShowVisualEffect();
				enemyBase.SetShipSpeed(0f);
				breakingApart = true;
				startBreakApartSpeed = 0f;
				desiredBreakApartSpeed = breakApartSpeed;
			}
			
			float dist = (Time.deltaTime * newFlySpeed);
			transform.Translate(0, 0, dist);
		}
		else if (!breakingApart)
		{
			// A new random part is chosen only after the current one is gone; the retry loop ends
			// because AllPartsDown has confirmed that a non-null entry exists.
			if (partMovingDown == null && !AllPartsDown()) {
				currAccBreakApartSpeedTime = 0f;
				desiredBreakApartSpeed = 45f;
				startBreakApartSpeed = 0f;
				accBreakApartSpeedTime = 2f;
				
				int index = Random.Range (0, parts.Count);
				while (parts[index] == null){
					index = Random.Range (0, parts.Count);
				}
				partMovingDown = parts[index];
			}
			
			float newBreakApartSpeed = desiredBreakApartSpeed;
			// Because start and target swap at the end, speed ramps from 0 to 45 over 2 s, then
			// back to 0 over 2 s, and stays 0 until another part is picked.
			if (currAccBreakApartSpeedTime < accBreakApartSpeedTime){ 
				newBreakApartSpeed = Mathf.Lerp(startBreakApartSpeed, desiredBreakApartSpeed, currAccBreakApartSpeedTime / accBreakApartSpeedTime);
				currAccBreakApartSpeedTime += Time.deltaTime;
				
				if (currAccBreakApartSpeedTime >= accBreakApartSpeedTime && desiredBreakApartSpeed > 0f) {
					startBreakApartSpeed = desiredBreakApartSpeed;
					desiredBreakApartSpeed = 0f;
					currAccBreakApartSpeedTime = 0f;
				}
			}
			
			// Six quick shots at 0.2 s spacing, then three silent ticks until quickShots reaches 9
			// and resets.
			if (timeSinceLastQuickShot > timeBetweenQuickShots) {
				if (quickCool) {
					timeSinceLastQuickShot = 0f;
					quickShots += 1;
					if (quickShots >= 9) {
						quickCool = false;
						quickShots = 0;
					}
				}
				else {
					timeSinceLastQuickShot = 0f;
					enemyBase.ShootBullet(2);
					quickShots += 1;
					
					if (quickShots >= 6) {
						quickCool = true;
					}
				}
			}
			
			if (timeSinceLastNormalShot > timeBetweenNormalShots) {
				timeSinceLastNormalShot = 0f;
				enemyBase.ShootBullet(1);
			}
			
			if (timeSinceLastMissile > timeBetweenMissiles) {
				timeSinceLastMissile = 0f;
				enemyBase.ShootMissile(1);
			}
			
			timeSinceLastQuickShot += Time.deltaTime;
			timeSinceLastNormalShot += Time.deltaTime;
			timeSinceLastMissile += Time.deltaTime;
			
			float sideBreakApartSpeed = (Time.deltaTime * newBreakApartSpeed);
			if (partMovingDown != null) {
				partMovingDown.Translate(0, 0, -sideBreakApartSpeed);
			}
		}
		else if (breakingApart) {
			float newBreakApartSpeed = desiredBreakApartSpeed;
			if (currAccBreakApartSpeedTime < accBreakApartSpeedTime){ 
				newBreakApartSpeed = Mathf.Lerp(startBreakApartSpeed, desiredBreakApartSpeed, currAccBreakApartSpeedTime / accBreakApartSpeedTime);
				currAccBreakApartSpeedTime += Time.deltaTime;
				
				if (currAccBreakApartSpeedTime >= accBreakApartSpeedTime && desiredBreakApartSpeed == 0f) {
					breakingApart = false;
				}
			}
			
			
			
			// Sideways speeds step by 1.2 × speed ÷ half the count: 4 parts at speed 15 give a
			// step of 9, so parts 0 and 1 move at -15 and -6, and parts 3 and 2 at +15 and +6.
			float breakApartFraction = newBreakApartSpeed / (parts.Count / 2);
			float breakApartSideways = -newBreakApartSpeed;
			
			for (int i = 0; i < (parts.Count / 2); i++) {
				if (i == parts.Count / 2 && parts.Count % 2 == 1) {
					breakApartSideways = 0;
				}
				float dist = Time.deltaTime * breakApartSideways;
				if (parts[i] != null) {
					parts[i].Translate(dist, 0, 0);
				}
				breakApartSideways += breakApartFraction * 1.2f;
			}
			
			breakApartSideways = newBreakApartSpeed;
			
			for (int i = parts.Count - 1; i >= (parts.Count / 2); i--) {
				if (i == parts.Count / 2 && parts.Count % 2 == 1) {
					breakApartSideways = 0;
				}
				float dist = Time.deltaTime * breakApartSideways;
				if (parts[i] != null) {
					parts[i].Translate(dist, 0, 0);
				}
				breakApartSideways -= breakApartFraction * 1.2f;
			}
			
			// When the first surviving part nears the left edge, or part 0 is gone, the spread
			// eases from 15 to 0 over 1 s; the desiredBreakApartSpeed > 0 test keeps this from
			// triggering again.
			Vector3 pos = GameController.Camera.WorldToViewportPoint(PickPartPositionAlive());
					
			if ((pos.x <= 0.2f || parts[0] == null) && desiredBreakApartSpeed > 0f) {
				currAccBreakApartSpeedTime = 0f;
				startBreakApartSpeed = breakApartSpeed;
				desiredBreakApartSpeed = 0f;
				accBreakApartSpeedTime = 1f;
			}
		}
	}
	
	/// <summary>
	/// Returns the first surviving part's position, or the origin if none remain.
	/// </summary>
	private Vector3 PickPartPositionAlive() {
		foreach (Transform trans in parts) {
			if (trans != null) {
				return trans.position;
			}
		}
		return new Vector3(0, 0, 0);
	}
	
	/// <summary>
	/// True for an empty list or when every entry is null.
	/// </summary>
	private bool AllPartsDown() {
		bool result = true;
		
		foreach (Transform trans in parts) {
			if (trans != null) {
				result = false;
			}
		}
	
		return result;	
	}
}
