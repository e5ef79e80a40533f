/*
 * Controls a boss that slides back to a fixed arena center once parked. After 20 seconds parked,
 * it sends out a satellite that orbits it on an ellipse and keeps firing a laser back at it, with
 * a red warning glow before each shot. FixedUpdate runs the satellite as two nested counters:
 * sapSatPhase moves it from deploy to pause to speed-up to orbit, and sapSatShootPhase moves it
 * from glow-in to laser to glow-out. InitShootingPhase sets the timing, start angle and direction
 * that each ShootBullets call then advances bullet by bullet. BlowUp removes any live laser before
 * the base teardown.
 */
using UnityEngine;

public class Boss5 : BossBehaviour
{
	public AudioClip laserSound;
	public AudioClip terrorSound;
	public GameObject laser;
	public GameObject dimensionBall;
	private GameObject laserInstance;
	private float postParkTime = 0;
	private bool checkOutOfPlace = false;
	/// <summary>
	/// Starts far outside the spawn area, so the first dimension ball is only kept away from the
	/// boss.
	/// </summary>
	Vector3 lastDimensionBallPos = new Vector3(999, 999, 999);
	
	private Vector3 startAdjustCenter;
	private bool adjustCenter = false;
	float adjustCenterTime = 1;
	float currAdjustCenterTime = 0;
	private bool connSatLasering = false;
	Transform sapSat;
	Transform rotare;
	/// <summary>
	/// 1 slides the satellite out, 2 pauses, 3 ramps up the orbit speed, and 4 orbits while running
	/// the shoot cycle.
	/// </summary>
	int sapSatPhase = 1;
	float initSapSatDeployTime = 3;
	float currInitSapSatDeployTime = 0;
	Vector3 initSapSatPos;
	Vector3 deploySapSatPos;
	bool sapSapInited = false;
	float waitTime = 0.7f;
	float currWaitTime = 0;
	float sapSatRotateSpeedupTime = 10;
	float currSapSatRotateSpeedupTime = 0;
	/// <summary>
	/// Radians added to currRad on each FixedUpdate, not scaled by deltaTime.
	/// </summary>
	float sapSatRotateSpeed = 0;
	float sapSatDesiredSpeedMax = 0.04f;
	
	float currPostSpeedupWaitTime = 0;
	float currFinalAdjustSpeedTime = 0;
	
	Material glowSpotMaterial;
	string colorPropName = "_TintColor";
	/// <summary>
	/// 1 fades the glow in, 2 fires the laser, and 3 fades it out; 999 matches no branch, so the
	/// cycle stops.
	/// </summary>
	int sapSatShootPhase = 1;
	float glowOnTime = 2f;
	float currGlowOnTime = 0;
	float zapTime = 3.5f;
	float currZapTime = 0;
	bool laserConfigured = false;
	float glowOffTime = 3f;
	float currGlowOffTime = 0;
	float smallEllAxis = 120;
	float bigEllAxis = 230;
	float maxRad = 360 * Mathf.Deg2Rad; // 6.28f = max rad
	/// <summary>
	/// Starts at 90 degrees, the same angle phase 1 uses for the deploy point.
	/// </summary>
	float currRad = 90 * Mathf.Deg2Rad;
	int terrCount = 0;
	
	Vector3 center = new Vector3(-6, 0, -160.9758f);
	
	public float laserScale = 1f;
	Transform bulletPos1;
	
	private float dir = 1f;
	private int half = 1;
	private float aimAndShootTime = 0.5f;
	private float currAimAndShootTime = 0;
	private float aimAndShootCoolTime = 0.9f;
	private float currAimAndShootCoolTime = 0;
	private bool aimingAndShooting = true;
	Transform dummy;

	// Use this for initialization
	protected void Start () {
		base.Start();
		
		// rotare and glowSpotMaterial are used on every FixedUpdate, so these children must exist.
		bulletPos1 = transform.Find("cannonChute");
		
		sapSat = transform.Find("SapSat");
		rotare = sapSat.Find("Rotare");
		Transform warning = sapSat.Find("Warning");
		glowSpotMaterial = ((MeshRenderer)warning.GetComponent(typeof(MeshRenderer))).materials[0];
		
		dummy = transform.Find("Dummy");
	}
	
	protected override void Update () {
		if (HUDManager.Paused) {
			return;
		}		
		
		// Returning before base.Update freezes the base boss logic while paused.
		base.Update();
	}
	
	void FixedUpdate ()
	{
		if (HUDManager.Paused) {
			return;
		}
		
		rotare.LookAt(transform);
		
		if (parked) {
			// checkOutOfPlace is never reset, so the distance check runs only on the first parked
			// step.
			if (!checkOutOfPlace) {
				checkOutOfPlace = true;
				float distToCenter = Vector3.Distance(transform.position, center);
				if (distToCenter > 0.1f) {
					startAdjustCenter = new Vector3(transform.position.x, transform.position.y, transform.position.z);
					adjustCenter = true;
				}
			}
			
			if (adjustCenter) {
				currAdjustCenterTime += Time.deltaTime;
				// Eases over adjustCenterTime seconds. For example, a boss parked at (10,0,-150)
				// arrives at (-6,0,-160.98) after 1 s, with y forced to 0. The return holds back
				// all satellite logic until it arrives.
				float newX = Mathfx.Hermite(startAdjustCenter.x, center.x, (currAdjustCenterTime / adjustCenterTime));
				float newZ = Mathfx.Hermite(startAdjustCenter.z, center.z, (currAdjustCenterTime / adjustCenterTime));
				transform.position = new Vector3(newX, 0, newZ);
				if (currAdjustCenterTime > adjustCenterTime) {
					adjustCenter = false;
				}
				return;
			}
		}
		
		if (parked) {
			postParkTime += Time.deltaTime;
		}
		
		// Counts only parked time; once set, lasering stays on.
		if (postParkTime > 20 && !connSatLasering) {
			connSatLasering = true;
		}
		
		
		if (!connSatLasering) {
			return;
		}

		if (sapSatPhase == 1) {
			if (!sapSapInited) {
				sapSapInited = true;
				Vector2 deployPoint = GameController.CalculateEllipse(smallEllAxis, bigEllAxis, Mathf.Deg2Rad * 90, transform.position);
				initSapSatPos = new Vector3(sapSat.position.x, sapSat.position.y, sapSat.position.z);
				deploySapSatPos = new Vector3(deployPoint.x, sapSat.position.y, deployPoint.y);
			}
			// Only z is eased toward the ellipse point; the satellite keeps its x and y.
			float newZ = Mathfx.Hermite(initSapSatPos.z, deploySapSatPos.z, currInitSapSatDeployTime / initSapSatDeployTime);
			sapSat.position = new Vector3(sapSat.position.x, sapSat.position.y, newZ);
			currInitSapSatDeployTime += Time.deltaTime;
			if (currInitSapSatDeployTime > initSapSatDeployTime) {
				sapSatPhase = sapSatPhase + 1;
			}
		} else if (sapSatPhase == 2) {
			currWaitTime += Time.deltaTime;
			if (currWaitTime > waitTime) {
				sapSatPhase = sapSatPhase + 1;
			}
		} else if (sapSatPhase == 3) {
			currSapSatRotateSpeedupTime += Time.deltaTime;
			// Eases from 0 to 0.04 radians per step over 10 s; phase 4 keeps the final speed.
			sapSatRotateSpeed = Mathfx.Hermite(0, sapSatDesiredSpeedMax, (currSapSatRotateSpeedupTime / sapSatRotateSpeedupTime));
			RotateSapSatOnEllipsis();
			if (currSapSatRotateSpeedupTime > sapSatRotateSpeedupTime) {
				sapSatPhase = sapSatPhase + 1;
			}
		} else if (sapSatPhase == 4) {
			RotateSapSatOnEllipsis();
			if (sapSatShootPhase == 1) {
				currGlowOnTime += Time.deltaTime;
				// Alpha rises from 0 to 1 over 2 s; at 1 s it is 0.5.
				float glow = Mathf.Min(1, (currGlowOnTime / glowOnTime));
				Color glowCol = new Color(1, 0, 0, glow);
				glowSpotMaterial.SetColor(colorPropName, glowCol);
				if (currGlowOnTime > glowOnTime) {
					// After a win, the cycle stops here with the glow left at full.
					if (iWon) {
						sapSatShootPhase = 999;
					} else {
						currGlowOnTime = 0;
						sapSatShootPhase = sapSatShootPhase + 1;
					}
				}
			} else if (sapSatShootPhase == 2) {
				if (!laserConfigured) {
					laserConfigured = true;
					GameController.Current.audio.PlayOneShot(laserSound);
					// One laser is created per zap, re-aimed on each step by PositionLaser, and
					// destroyed after 3.5 s.
					laserInstance = (GameObject)Instantiate(laser, sapSat.position, Quaternion.Euler(0,0,0));
				}
				PositionLaser();
				currZapTime += Time.deltaTime;
				if (currZapTime > zapTime) {
					currZapTime = 0;
					laserConfigured = false;
					sapSatShootPhase = sapSatShootPhase + 1;
					Destroy(laserInstance);
				}
			} else if (sapSatShootPhase == 3) {
				currGlowOffTime += Time.deltaTime;
				// Fades over half of glowOffTime, so 1.5 s, then stays dark for the other 1.5 s.
				// At 0.75 s the alpha is 0.5.
				float glow = Mathf.Max(0, 1 - (currGlowOffTime / (glowOffTime / 2)));
				Color glowCol = new Color(1, 0, 0, glow);
				glowSpotMaterial.SetColor(colorPropName, glowCol);
				if (currGlowOffTime > glowOffTime) {
					currGlowOffTime = 0;
					sapSatShootPhase = 1;
				}
			}
		}
	}
	
	protected override void ShootBullets()
	{
		inc = !inc;
		float dist = 50;
		// Spiral: each bullet turns 17 degrees in dir, wrapped into 0..360, so 350 becomes 7.
		if (currShootPhase == 13) {
			GameObject inst1 = (GameObject)Instantiate(bullet, bulletPos1.position, Quaternion.Euler(0, lastBaseAngle, 0));
			// Bullets spawn at cannonChute and are then pushed 50 units along their own heading.
			inst1.transform.Translate(0, 0, dist);
			lastBaseAngle += 17f * dir;
			
			if (lastBaseAngle < 0) {
				lastBaseAngle = 360f + lastBaseAngle;
			}
			if (lastBaseAngle > 360) {
				lastBaseAngle = lastBaseAngle - 360f;
			}
		}
		else if (currShootPhase == 14) {
			GameObject inst1 = (GameObject)Instantiate(bullet, bulletPos1.position, Quaternion.Euler(0, lastBaseAngle, 0));
			inst1.transform.Translate(0, 0, dist);
			// Sweeps in 10 degree steps and bounces inside one half-circle. The direction flips
			// only after the angle crosses the limit, so the half with half > 0 fires from -10 up
			// to 190.
			if (half > 0) {
				lastBaseAngle += 10f * dir;
				if (lastBaseAngle > 180) {
					dir = -1f;
				} else if (lastBaseAngle < 0) {
					dir = 1f;
				}
			} else {
				lastBaseAngle += 10f * dir;
				if (lastBaseAngle > 360) {
					dir = -1f;
				} else if (lastBaseAngle < 180) {
					dir = 1f;
				}
			}
		}
		else if (currShootPhase == 15) {
			// Bursts aimed at the player, with a yaw offset going from +10 to -10 degrees over 0.5
			// s, then 0.9 s of silence.
			if (aimingAndShooting) {
				float y = Mathf.Lerp(10f, -10f, currAimAndShootTime / aimAndShootTime);
				
				GameObject inst1 = (GameObject)Instantiate(bullet, bulletPos1.position, Quaternion.Euler(0, lastBaseAngle, 0));
				
				Transform t = inst1.transform;
				t.LookAt(SpaceShipControl.Current.transform);
				Quaternion desiredRotation = Quaternion.Euler(0, t.rotation.eulerAngles.y + y, 0);
				t.rotation = desiredRotation;
				t.Translate(0, 0, dist);
				
				
				// Both timers advance by secondsBetweenBullets, so they assume one call per bullet
				// interval.
				currAimAndShootTime += secondsBetweenBullets;
				if (currAimAndShootTime > aimAndShootTime) {
					currAimAndShootTime = 0;
					aimingAndShooting = false;
				}
			} else {
				currAimAndShootCoolTime += secondsBetweenBullets;
				if (currAimAndShootCoolTime > aimAndShootCoolTime) {
					currAimAndShootCoolTime = 0;
					aimingAndShooting = true;
				}
			}
		}
	}
	
	protected override void InitShootingPhase()
	{	
		if (currShootPhase == 13) {
			// A random start angle and direction make each spiral different.
			lastBaseAngle = Random.Range(0f, 350f);
			secondsForShootingPhase = Random.Range(3.0f, 6.0f);
			secondsBetweenBullets = 0.17f;
			if (Random.Range(0f, 1f) > 0.5f) {
				dir = 1;
			} else {
				dir = -1;
			}
		}
		else if (currShootPhase == 14) {
			secondsForShootingPhase = Random.Range(6.0f, 10f);
			secondsBetweenBullets = 0.1f;
			
			if (Random.Range(0f, 1f) > 0.5f) {
				dir = 1;
				half = 1;
				// half picks the arc, and the start angle sits at its edge: 0 for 0..180, 360 for
				// 180..360.
				lastBaseAngle = 0;
			} else {
				dir = -1;
				half = -1;
				lastBaseAngle = 360;
			}
		}
		else if (currShootPhase == 15) {
			secondsForShootingPhase = 10;
			secondsBetweenBullets = 0.1f;
			// Each aimed phase starts with a fresh burst.
			currAimAndShootTime = 0;
			aimingAndShooting = true;
			currAimAndShootCoolTime = 0;
		}
	}
	
	protected override void ShootSpecial() {
		float dist = 55;
		if (currSpecialPhase == 13) {
			connSatLasering = true;
		}
		else if (currSpecialPhase == 14) {
			// Rejection sampling: it looks for a point at least 100 units from the boss and from
			// the last ball, and on screen. After 1000 tries, the last sample is used as it is.
			int count = 0;
			float minX = -150;
			float maxX = 150;
			float minZ = -400;
			float maxZ = 60;
			Vector3 randPos = new Vector3(Random.Range(minX, maxX), 0, Random.Range(minZ, maxZ));
			for (; (Vector3.Distance(randPos, transform.position) < 100 || Vector3.Distance(randPos, lastDimensionBallPos) < 100 || GameController.OutsideScreen(randPos)) && count < 1000; count++) {
				randPos = new Vector3(Random.Range(minX, maxX), 0, Random.Range(minZ, maxZ));
			}
			lastDimensionBallPos = randPos;
			
			Instantiate(dimensionBall, randPos, Quaternion.Euler(0, 0, 0));
		}
		else if (currSpecialPhase == 15) {
			// terrCount cycles 0, 1, 2, so the sound plays once per three missiles.
			if (terrCount == 0) {
				GameController.Current.audio.PlayOneShot(terrorSound);
			}
			terrCount++;
			if (terrCount > 2) {
				terrCount = 0;
			}
			
			Quaternion uprightQuaternion = new Quaternion();
			// Integer Range excludes 90, so the yaw runs from -90 to 89. The missile is then
			// pushed 55 units ahead.
			int angleY = Random.Range(-90, 90);
			uprightQuaternion.eulerAngles = new Vector3(0, angleY, 0);
			GameObject inst1 = (GameObject)Instantiate(weaponBossTerrorMissile, transform.position, uprightQuaternion);
			inst1.transform.Translate(0, 0, dist);
		}
	}
	
	protected override void InitSpecialPhase() {
		currSpecialPhase = 15;
		if (currSpecialPhase == 13) {
			secondsBetweenSpecial = 0f;
		}
		else if (currSpecialPhase == 14) {
			secondsBetweenSpecial = 1.6f;
		}
		else if (currSpecialPhase == 15) {
			// A terror missile every 0.2 s.
			secondsBetweenSpecial = 0.2f;
		}
	}
	
	void PositionLaser()
	{
		// Dummy is placed 55 units from the boss center, toward the satellite. The laser spans
		// from the satellite to that point, times laserScale: a satellite 230 away gives a length
		// of 175.
		dummy.position = transform.position;
		dummy.LookAt(sapSat);
		dummy.Translate(0, 0, 55);
		
		float dist = Vector3.Distance(sapSat.position, dummy.position);
		laserInstance.transform.localScale = new Vector3(laserInstance.transform.localScale.x, laserInstance.transform.localScale.y, dist * (laserScale));
		laserInstance.transform.position = sapSat.position;
		laserInstance.transform.LookAt(transform.position, Vector3.up);
	}

	void RotateSapSatOnEllipsis() {
		currRad += sapSatRotateSpeed;
		// The speed is never negative, so only the upward wrap is needed.
		if (currRad > maxRad) {
			currRad = currRad - maxRad;
		}
		// After a win, both axes ease toward 65 on each step, shrinking the orbit to a circle
		// around the boss.
		if (iWon) {
			smallEllAxis = Mathf.Lerp(smallEllAxis, 65, Time.deltaTime);
			bigEllAxis = Mathf.Lerp(bigEllAxis, 65, Time.deltaTime);
		}
		Vector2 deployPoint = GameController.CalculateEllipse(smallEllAxis, bigEllAxis, currRad, transform.position);
		sapSat.position = new Vector3(deployPoint.x, sapSat.position.y, deployPoint.y);
	}
	
	/// <summary>
	/// end acts as the amount of change, not the target. t runs from 0 to 1; start 0, end 10 and t
	/// 0.25 give 0.625.
	/// </summary>
	float CubicEaseInOut (float start, float end, float t){
		t *= 2f;
		if (t < 1f) {
			return (end * 0.5f) * (t * t * t) + start;
		}
		t -= 2f;
		return (end * 0.5f) * (t * t * t + 2f) + start;
	}
	
	public override void BlowUp() {
		// A laser exists only during a zap; destroying it keeps the beam from outliving the boss.
		if (laserInstance != null) {
			Destroy(laserInstance);
		}
		base.BlowUp();
	}
}
