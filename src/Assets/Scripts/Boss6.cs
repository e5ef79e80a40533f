/*
 * Runs a boss with three shooting patterns, three special attacks and a timed group-laser attack.
 * The BossBehaviour overrides set up each numbered phase (16 to 18) and then fire during it.
 * Special phase 16 sets fireGroupLaser. After that, FixedUpdate steps HandleGroupLaser through a
 * state machine kept in groupPhaseStep and the timer fields. That machine fades in warning lights,
 * spawns lasers into the lasers list, grows them and sweeps the platform, then shrinks and
 * destroys them and fades the lights out. While fireGroupLaser is true, ShootBullets fires nothing
 * and no hound is spawned.
 */
using UnityEngine;
using System.Collections.Generic;

public class Boss6 : BossBehaviour {
	
	//for group laser
	private string colorPropName = "_TintColor";
	/// <summary>
	/// Seconds for the warning lights to fade in; with 2.0, alpha is 0.5 after one second.
	/// </summary>
	private float warningLightsTime = 2.0f;
	private float currWarningLightsTime = 0.0f;
	
	private Transform bulletPos1;
	private Transform bulletPos2;
	
	private Transform groupLaserPlatform;
	private Transform groupLaserSpigot1;
	private Transform groupLaserSpigot2;
	private Transform groupLaserSpigot3;
	private Transform groupLaserSpigot4;
	/// <summary>
	/// Material of the LaserLights mesh; its tint alpha is the visible warning before the lasers
	/// fire.
	/// </summary>
	private Material glowSpotMaterial;
	
	public AudioClip circleBallSpawn;
	public AudioClip bossHoundSPawn;
	public GameObject redLaser;
	public GameObject orangeLaser;
	public GameObject yellowLaser;
	public GameObject circleBall;
	public GameObject bossHound;
	public AudioClip laserFire;
	
	/// <summary>
	/// Step of the group laser: 0 idle, 1 lights fade in, 2 warmup wait, 3 spawn, 4 grow, 5 rotate
	/// platform, 6 shrink and remove, 7 lights fade out.
	/// </summary>
	private int groupPhaseStep = 0;
	/// <summary>
	/// True while a group laser cycle runs; it gates FixedUpdate and blocks ShootBullets and the
	/// hound special.
	/// </summary>
	private bool fireGroupLaser = false;
	
	/// <summary>
	/// Platform yaw range for the current sweep; both ends advance by 90 after each sweep, so
	/// successive cycles turn 0 to 90, then 90 to 180, and so on.
	/// </summary>
	private float angleStart = 0.0f;
	private float angleEnd = 90.0f;
	/// <summary>
	/// Flips after each sweep; when true, the side lasers of each spigot are offset along the other
	/// world axis.
	/// </summary>
	private bool odd = false;
	private float currGroupLaserWarmupTime = 0.0f;
	private float groupLaserWarmupTime = 0.9f;
	
	private float endLaserScaleX = 0.0f; //cant set to 1 yet, or you see a laser before groupOnWaitTime finishes
	private float currGroupOnWaitTime = 0.0f;
	private float groupOnWaitTime = 0.3f;
	
	private float currLasersRotateTime = 0.0f;
	private float lasersRotateTime = 0.8f;
	
	private float currPostLaserShotTime = 0.0f;
	/// <summary>
	/// Lasers spawned in step 3 that are still fully on; step 6 drains it one at a time.
	/// </summary>
	private List<Transform> lasers = new List<Transform>();
	private float currWaitBetweenEachTurnoff = 0.0f;
	private float waitBetweenEachTurnoff = 0.04f;
	/// <summary>
	/// Each entry is {elapsed seconds as a boxed float, laser Transform}; entries stay until all
	/// have shrunk, then are destroyed together.
	/// </summary>
	private List<object[]> transToTurnoffScale = new List<object[]>();
	
	private float currRotateBackTime = 0.0f;
	private float warningLightsOffTime = 0.5f;
	private float currWarningLightsOffTime = 0.0f;
	// Use this for initialization
	protected void Start () {
		base.Start ();
		bulletPos1 = transform.Find("cannonChute");
		bulletPos2 = transform.Find ("cannonChute");
		groupLaserPlatform = transform.Find("GroupLaserPlatform");
		groupLaserSpigot1 = groupLaserPlatform.Find("Spigot1");
		groupLaserSpigot2 = groupLaserPlatform.Find("Spigot2");
		groupLaserSpigot3 = groupLaserPlatform.Find("Spigot3");
		groupLaserSpigot4 = groupLaserPlatform.Find("Spigot4");
		// Renderer.materials hands back this renderer's own material instances, so tint changes
		// through this reference affect only this boss's lights.
		glowSpotMaterial = ((MeshRenderer)transform.Find ("GroupLaserPlatform/LaserLights").gameObject.GetComponent(typeof(MeshRenderer))).materials[0];
	}
	
	/// <summary>
	/// Runs the laser state machine on the physics tick; inside FixedUpdate, Time.deltaTime reports
	/// the fixed step, so every timer below advances by that amount.
	/// </summary>
	private void FixedUpdate () {
		if (!fireGroupLaser) {
			return;
		}
		HandleGroupLaser();
	}
	
	private void HandleGroupLaser () {
		if (groupPhaseStep == 1) {
			currWarningLightsTime += Time.deltaTime;
			// Alpha ramps linearly, and Min caps it at 1 on the tick that overshoots.
			float valOnScale = Mathf.Min(1.0f, currWarningLightsTime / warningLightsTime);
			Color pulseColor = new Color(1f, 0f, 0f, valOnScale);
			glowSpotMaterial.SetColor(colorPropName, pulseColor);
			
			// Strict comparison means the step lasts until the timer is past warningLightsTime,
			// not merely equal to it.
			if (currWarningLightsTime > warningLightsTime) {
				currWarningLightsTime = 0;
				groupPhaseStep++;
			}
		}

		else if (groupPhaseStep == 2) {
			// Pause of groupLaserWarmupTime with the lights fully on before any laser appears.
			currGroupLaserWarmupTime += Time.deltaTime;
			if (currGroupLaserWarmupTime > groupLaserWarmupTime) {
				currGroupLaserWarmupTime = 0;
				groupPhaseStep++;
			}
		}
		
		else if (groupPhaseStep == 3) {
			//spigot 1 lasers
			Vector3 currPos = groupLaserSpigot1.position;
			// Each spigot gets five lasers: a yellow one at the spigot aimed at the boss, then red
			// at ±10 and orange at ±5 along one world axis. All share the yellow one's rotation,
			// so they run parallel; 20 lasers in total.
			GameObject first = (GameObject)Instantiate(yellowLaser, groupLaserSpigot1.position, Quaternion.Euler(0, 0, 0));
			first.transform.LookAt(transform);
			// Parenting to the spigot makes the lasers follow the platform when step 5 rotates it.
			first.transform.parent = groupLaserSpigot1;
			// Keeps the prefab's own x scale as the fully-on width for steps 4 and 6, before it is
			// zeroed below.
			endLaserScaleX = first.transform.localScale.x; 
			
			// Zero x width hides the laser until step 4 grows it; the z scale is stretched
			// tenfold.
			first.transform.localScale = new Vector3(0.0f, first.transform.localScale.y, first.transform.localScale.z * 10.0f);
			lasers.Add(first.transform);
			
			// Spigots 1 and 2 offset the side lasers along z normally and along x when odd is set.
			GameObject second = (GameObject)Instantiate(redLaser, new Vector3(currPos.x, currPos.y, currPos.z + 10), first.transform.rotation);
			if (odd) {
				second.transform.position = new Vector3(currPos.x + 10, currPos.y, currPos.z);
			}
			second.transform.parent = groupLaserSpigot1;
			second.transform.localScale = new Vector3(0.0f, second.transform.localScale.y, second.transform.localScale.z * 10.0f);
			lasers.Add(second.transform);
			
			GameObject third = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x, currPos.y, currPos.z + 5), first.transform.rotation);
			if (odd) {
				third.transform.position = new Vector3(currPos.x + 5, currPos.y, currPos.z);
			}
			third.transform.parent = groupLaserSpigot1;
			third.transform.localScale = new Vector3(0.0f, third.transform.localScale.y, third.transform.localScale.z * 10.0f);
			lasers.Add(third.transform);
			
			GameObject fourth = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x, currPos.y, currPos.z - 5), first.transform.rotation);
			if (odd) {
				fourth.transform.position = new Vector3(currPos.x - 5, currPos.y, currPos.z);
			}
			fourth.transform.parent = groupLaserSpigot1;
			fourth.transform.localScale = new Vector3(0.0f, fourth.transform.localScale.y, fourth.transform.localScale.z * 10.0f);
			lasers.Add(fourth.transform);
			
			GameObject fifth = (GameObject)Instantiate(redLaser, new Vector3(currPos.x, currPos.y, currPos.z - 10), first.transform.rotation);
			if (odd) {
				fifth.transform.position = new Vector3(currPos.x - 10, currPos.y, currPos.z);
			}
			fifth.transform.parent = groupLaserSpigot1;
			fifth.transform.localScale = new Vector3(0.0f, fifth.transform.localScale.y, fifth.transform.localScale.z * 10.0f);
			lasers.Add(fifth.transform);
			
			//spigot 2 lasers
			currPos = groupLaserSpigot2.position;
			GameObject s2_first = (GameObject)Instantiate(yellowLaser, groupLaserSpigot2.position, Quaternion.Euler(0, 0, 0));
			s2_first.transform.LookAt(transform);
			s2_first.transform.parent = groupLaserSpigot2;
			s2_first.transform.localScale = new Vector3(0.0f, s2_first.transform.localScale.y, s2_first.transform.localScale.z * 10.0f);
			lasers.Add(s2_first.transform);
			
			GameObject s2_second = (GameObject)Instantiate(redLaser, new Vector3(currPos.x, currPos.y, currPos.z + 10), s2_first.transform.rotation);
			if (odd) {
				s2_second.transform.position = new Vector3(currPos.x + 10, currPos.y, currPos.z);
			}
			s2_second.transform.parent = groupLaserSpigot2;
			s2_second.transform.localScale = new Vector3(0.0f, s2_second.transform.localScale.y, s2_second.transform.localScale.z * 10.0f);
			lasers.Add(s2_second.transform);
			
			GameObject s2_third = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x, currPos.y, currPos.z + 5), s2_first.transform.rotation);
			if (odd) {
				s2_third.transform.position = new Vector3(currPos.x + 5, currPos.y, currPos.z);
			}
			s2_third.transform.parent = groupLaserSpigot2;
			s2_third.transform.localScale = new Vector3(0.0f, s2_third.transform.localScale.y, s2_third.transform.localScale.z * 10.0f);
			lasers.Add(s2_third.transform);
			
			GameObject s2_fourth = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x, currPos.y, currPos.z - 5), s2_first.transform.rotation);
			if (odd) {
				s2_fourth.transform.position = new Vector3(currPos.x - 5, currPos.y, currPos.z);
			}
			s2_fourth.transform.parent = groupLaserSpigot2;
			s2_fourth.transform.localScale = new Vector3(0.0f, s2_fourth.transform.localScale.y, s2_fourth.transform.localScale.z * 10.0f);
			lasers.Add(s2_fourth.transform);
			
			GameObject s2_fifth = (GameObject)Instantiate(redLaser, new Vector3(currPos.x, currPos.y, currPos.z - 10), s2_first.transform.rotation);
			if (odd) {
				s2_fifth.transform.position = new Vector3(currPos.x - 10, currPos.y, currPos.z);
			}
			s2_fifth.transform.parent = groupLaserSpigot2;
			s2_fifth.transform.localScale = new Vector3(0.0f, s2_fifth.transform.localScale.y, s2_fifth.transform.localScale.z * 10.0f);
			lasers.Add(s2_fifth.transform);
			
			//spigot 3 lasers
			currPos = groupLaserSpigot3.position;
			GameObject s3_first = (GameObject)Instantiate(yellowLaser, groupLaserSpigot3.position, Quaternion.Euler(0, 0, 0));
			s3_first.transform.LookAt(transform);
			s3_first.transform.parent = groupLaserSpigot3;
			s3_first.transform.localScale = new Vector3(0.0f, s3_first.transform.localScale.y, s3_first.transform.localScale.z * 10.0f);
			lasers.Add(s3_first.transform);
			
			// Spigots 3 and 4 reverse the axis choice: x normally, z when odd is set.
			GameObject s3_second = (GameObject)Instantiate(redLaser, new Vector3(currPos.x + 10, currPos.y, currPos.z), s3_first.transform.rotation);
			if (odd) {
				s3_second.transform.position = new Vector3(currPos.x, currPos.y, currPos.z + 10);
			}
			s3_second.transform.parent = groupLaserSpigot3;
			s3_second.transform.localScale = new Vector3(0.0f, s3_second.transform.localScale.y, s3_second.transform.localScale.z * 10.0f);
			lasers.Add(s3_second.transform);
			
			GameObject s3_third = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x + 5, currPos.y, currPos.z), s3_first.transform.rotation);
			if (odd) {
				s3_third.transform.position = new Vector3(currPos.x, currPos.y, currPos.z + 5);
			}
			s3_third.transform.parent = groupLaserSpigot3;
			s3_third.transform.localScale = new Vector3(0.0f, s3_third.transform.localScale.y, s3_third.transform.localScale.z * 10.0f);
			lasers.Add(s3_third.transform);
			
			GameObject s3_fourth = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x - 5, currPos.y, currPos.z), s3_first.transform.rotation);
			if (odd) {
				s3_fourth.transform.position = new Vector3(currPos.x, currPos.y, currPos.z - 5);
			}
			s3_fourth.transform.parent = groupLaserSpigot3;
			s3_fourth.transform.localScale = new Vector3(0.0f, s3_fourth.transform.localScale.y, s3_fourth.transform.localScale.z * 10.0f);
			lasers.Add(s3_fourth.transform);
			
			GameObject s3_fifth = (GameObject)Instantiate(redLaser, new Vector3(currPos.x - 10, currPos.y, currPos.z ), s3_first.transform.rotation);
			if (odd) {
				s3_fifth.transform.position = new Vector3(currPos.x, currPos.y, currPos.z - 10);
			}
			s3_fifth.transform.parent = groupLaserSpigot3;
			s3_fifth.transform.localScale = new Vector3(0.0f, s3_fifth.transform.localScale.y, s3_fifth.transform.localScale.z * 10.0f);
			lasers.Add(s3_fifth.transform);

			//spigot 4 lasers
			currPos = groupLaserSpigot4.position;
			GameObject s4_first = (GameObject)Instantiate(yellowLaser, groupLaserSpigot4.position, Quaternion.Euler(0, 0, 0));
			s4_first.transform.LookAt(transform);
			s4_first.transform.parent = groupLaserSpigot4;
			s4_first.transform.localScale = new Vector3(0.0f, s4_first.transform.localScale.y, s4_first.transform.localScale.z * 10.0f);
			lasers.Add(s4_first.transform);
			
			GameObject s4_second = (GameObject)Instantiate(redLaser, new Vector3(currPos.x + 10, currPos.y, currPos.z), s4_first.transform.rotation);
			if (odd) {
				s4_second.transform.position = new Vector3(currPos.x, currPos.y, currPos.z + 10);
			}
			s4_second.transform.parent = groupLaserSpigot4;
			s4_second.transform.localScale = new Vector3(0.0f, s4_second.transform.localScale.y, s4_second.transform.localScale.z * 10.0f);
			lasers.Add(s4_second.transform);
			
			GameObject s4_third = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x + 5, currPos.y, currPos.z), s4_first.transform.rotation);
			if (odd) {
				s4_third.transform.position = new Vector3(currPos.x, currPos.y, currPos.z + 5);
			}
			s4_third.transform.parent = groupLaserSpigot4;
			s4_third.transform.localScale = new Vector3(0.0f, s4_third.transform.localScale.y, s4_third.transform.localScale.z * 10.0f);
			lasers.Add(s4_third.transform);
			
			GameObject s4_fourth = (GameObject)Instantiate(orangeLaser, new Vector3(currPos.x - 5, currPos.y, currPos.z), s4_first.transform.rotation);
			if (odd) {
				s4_fourth.transform.position = new Vector3(currPos.x, currPos.y, currPos.z - 5);
			}
			s4_fourth.transform.parent = groupLaserSpigot4;
			s4_fourth.transform.localScale = new Vector3(0.0f, s4_fourth.transform.localScale.y, s4_fourth.transform.localScale.z * 10.0f);
			lasers.Add(s4_fourth.transform);
			
			GameObject s4_fifth = (GameObject)Instantiate(redLaser, new Vector3(currPos.x - 10, currPos.y, currPos.z), s4_first.transform.rotation);
			if (odd) {
				s4_fifth.transform.position = new Vector3(currPos.x, currPos.y, currPos.z - 10);
			}
			s4_fifth.transform.parent = groupLaserSpigot4;
			s4_fifth.transform.localScale = new Vector3(0.0f, s4_fifth.transform.localScale.y, s4_fifth.transform.localScale.z * 10.0f);
			lasers.Add(s4_fifth.transform);
			
			// Three one-shots of the same clip start together and overlap.
			GameController.Current.audio.PlayOneShot(laserFire);
			GameController.Current.audio.PlayOneShot(laserFire);
			GameController.Current.audio.PlayOneShot(laserFire);
			// All spawning happens in a single tick, and the step advances at once.
			groupPhaseStep++;
		}

		else if (groupPhaseStep == 4) {
			// Width grows from 0 to endLaserScaleX over groupOnWaitTime; at 0.15 s of 0.3 each
			// laser is at half width. The scale is applied before the timer advances, so the first
			// tick stays at 0, and Lerp clamps t above 1.
			float scaleX = Mathf.Lerp(0.0f, endLaserScaleX, currGroupOnWaitTime / groupOnWaitTime);
			foreach (Transform laserTrans in lasers) {
				laserTrans.localScale = new Vector3(scaleX, laserTrans.localScale.y, laserTrans.localScale.z);
			}
			
			currGroupOnWaitTime += Time.deltaTime;
			if (currGroupOnWaitTime > groupOnWaitTime) {
				currGroupOnWaitTime = 0;
				groupPhaseStep++;
			}
		}
		
		else if (groupPhaseStep == 5) {
			// Platform yaw is interpolated by Mathfx.Hermite from angleStart to angleEnd as the
			// time ratio goes from 0 toward 1 over lasersRotateTime.
			float newY = Mathfx.Hermite(angleStart, angleEnd, currLasersRotateTime / lasersRotateTime);
			groupLaserPlatform.rotation = Quaternion.Euler(0, newY, 0);
			
			currLasersRotateTime += Time.deltaTime;
			if (currLasersRotateTime > lasersRotateTime) {
				// The next cycle starts where this one ended, 90 degrees further on.
				angleStart = angleStart + 90;
				angleEnd = angleEnd + 90;
				odd = !odd;
				groupPhaseStep++;
				currLasersRotateTime = 0;
			}
		}

		else if (groupPhaseStep == 6) {
			// Every waitBetweenEachTurnoff seconds one random still-on laser moves to the shrink
			// list, so 20 lasers need about 20 × 0.04 = 0.8 s to all begin shrinking.
			currWaitBetweenEachTurnoff += Time.deltaTime;
			if (currWaitBetweenEachTurnoff > waitBetweenEachTurnoff && lasers.Count > 0) {
				currWaitBetweenEachTurnoff = 0;
				// With two int arguments Random.Range excludes the upper bound, giving an index
				// from 0 to Count-1.
				int indexOfElem = (int)Mathf.Round(Random.Range(0, lasers.Count));
				Transform currTrans = lasers[indexOfElem];
				lasers.RemoveAt(indexOfElem);
				transToTurnoffScale.Add(new object[]{0.0f, currTrans}); //start timer at 0
			}
			
			float scaleX;
			bool stillGoing = false;
			foreach (object[] elem in transToTurnoffScale) {
				// Each laser shrinks from full width to 0 over 0.08 s; entries past that keep
				// their last scale and are skipped.
				if ((float)elem[0] < 0.08f) {
					stillGoing = true;
					// A new boxed float must be stored back, because elem[0] holds a boxed copy of
					// the value.
					elem[0] = (float)elem[0] + Time.deltaTime;
					scaleX = Mathf.Lerp(endLaserScaleX, 0.0f, (float)elem[0] / 0.08f);
					
					((Transform)elem[1]).localScale = new Vector3(scaleX, ((Transform)elem[1]).localScale.y, ((Transform)elem[1]).localScale.z);
				}
			}
			
			// Finishes only when no laser is left to pick and none is mid-shrink; every shrunken
			// laser is destroyed here in one pass.
			if (!stillGoing && lasers.Count == 0) {
				foreach (object[] elem in transToTurnoffScale) {
					Destroy(((Transform)elem[1]).gameObject);
				}
				transToTurnoffScale.Clear();
				currLasersRotateTime = 0;
				groupPhaseStep++;
			}
		}
		
		else if (groupPhaseStep == 7) {
			currWarningLightsOffTime += Time.deltaTime;
			// Alpha falls from 1 to 0 over warningLightsOffTime, so 0.25 s into 0.5 gives 0.5; Max
			// keeps it from going negative.
			float valOnScale = Mathf.Max(0.0f, 1.0f - (currWarningLightsOffTime / warningLightsOffTime));
			Color pulseColor = new Color(1f, 0f, 0f, valOnScale);
			glowSpotMaterial.SetColor(colorPropName, pulseColor);
			
			if (currWarningLightsOffTime > warningLightsOffTime) {
				currWarningLightsOffTime = 0;
				// Back to idle; clearing fireGroupLaser stops the FixedUpdate calls and lets
				// ShootBullets fire again.
				groupPhaseStep = 0;
				fireGroupLaser = false;
			}
		}
	}

	/// <summary>
	/// Fires the pattern of the current shooting phase; lastBaseAngle carries the aim from one call
	/// to the next.
	/// </summary>
	protected override void ShootBullets () {
		if (fireGroupLaser) {
			return;
		}
		
		// inc flips on every call; phases 17 and 18 spawn only when it is true, so they fire on
		// every other call while their angles still advance each call.
		inc = !inc;
		if (currShootPhase == 16) {
			float currAngle = lastBaseAngle;
			// 25 bullets 14.4 degrees apart form one full 360-degree ring starting at
			// lastBaseAngle.
			float angleStep = 14.4f;
			for (int i = 0; i < 25; i++) {
				Instantiate (bullet, bulletPos1.position, Quaternion.Euler(0, currAngle, 0));
				currAngle += angleStep;
				if (currAngle > 360) {
					currAngle -= 360;
				}
			}
			
			// Each ring gets a fresh random start angle and a new random gap of 2 to 5 seconds.
			lastBaseAngle = Random.Range(0.0f, 360);
			secondsBetweenBullets = Random.Range(2.0f, 5.0f);
		}
		
		
		else if (currShootPhase == 17) {
			// Two mirrored fans: one at lastBaseAngle minus each offset, one at its negation plus
			// the same offset. Normally the offsets run 18, 25.2, 32.4, 39.6, 46.8, because
			// subtracting -7.2 adds 7.2.
			int numOfBullets = 5;
			float increm = -7.2f;
			// Near 0 or 180 each fan has two bullets with offsets 18 and 0; at lastBaseAngle 0
			// that gives -18 and 0 in the first fan and 18 and 0 in the second.
			if (lastBaseAngle <= 10 || lastBaseAngle >= 170) {
				numOfBullets = 2;
				increm = 18;
			}
			float currAngle = 18.0f;
			for (int i = 0; i < numOfBullets; i++) {
				Quaternion rotation = new Quaternion();
				rotation.eulerAngles = new Vector3(0, lastBaseAngle - currAngle, 0);
				currAngle -= increm;
				if (inc) {
					if (bulletPos1 != null) {
						Instantiate (bullet, bulletPos1.position, rotation);
					} else if (bulletPos2 != null) {
						Instantiate (bullet, bulletPos2.position, rotation);
					}
				}
			}
			
			currAngle = 18.0f;
			for (int i = 0; i < numOfBullets; i++) {
				Quaternion rotation = new Quaternion();
				rotation.eulerAngles = new Vector3(0, -lastBaseAngle + currAngle, 0);
				currAngle -= increm;
				if (inc) {
					if (bulletPos1 != null) {
						Instantiate (bullet, bulletPos1.position, rotation);
					} else if (bulletPos2 != null) {
						Instantiate (bullet, bulletPos2.position, rotation);
					}
				}
			}
			// The fans advance 10 degrees per call and wrap to 0 once past 180.
			lastBaseAngle += 10;
			if (lastBaseAngle > 180) {
				lastBaseAngle = 0;
			}
		}
		
		else if (currShootPhase == 18) {
			// The direction reverses once lastBaseAngle passes ±20, and the angle steps by 2, so
			// it swings between -22 and 22: at 20 it becomes 22, and the next call flips back to
			// 20.
			if (lastBaseAngle > 20) {
				beamDirection = -beamDirection;
			} else if (lastBaseAngle < -20) {
				beamDirection = -beamDirection;
			}
			
			lastBaseAngle += 2 * beamDirection;
			float currAngle = 18.0f;
			// Ten bullets with offsets from 18 down to -14.4 in steps of 3.6, aimed from
			// lastBaseAngle-18 to lastBaseAngle+14.4.
			for (int i = 0; i < 10; i++) {
				Quaternion rotation = new Quaternion();
				rotation.eulerAngles = new Vector3(0, lastBaseAngle - currAngle, 0);
				currAngle -= 3.6f;
				if (inc) {
					if (bulletPos1 != null) {
						Instantiate (bullet, bulletPos1.position, rotation);
					} else if (bulletPos2 != null) {
						Instantiate (bullet, bulletPos2.position, rotation);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets the timers and starting angle for a shooting phase before its ShootBullets calls; phase
	/// 16 leaves secondsForShootingPhase unchanged.
	/// </summary>
	protected override void InitShootingPhase () {
		if (currShootPhase == 16) {
			secondsBetweenBullets = Random.Range(2.0f, 5.0f);
			lastBaseAngle = Random.Range(0.0f, 360);
		}
		
		else if (currShootPhase == 17) {
			secondsForShootingPhase = Random.Range(4.0f, 12.0f);
			secondsBetweenBullets = 0.13f;
			// The phase 17 fans start at 0 and climb by 10 per call.
			lastBaseAngle = 0;
		}
		
		else if (currShootPhase == 18) {
			secondsForShootingPhase = Random.Range(13.0f, 18.0f);
			secondsBetweenBullets = 0.12f;
			lastBaseAngle = 0;
			beamDirection = 1; 
		}
	}
	
	/// <summary>
	/// Phase 16 keeps the group laser flag on, phase 17 spawns a ring of circle balls, and phase 18
	/// adds a hound only when none is alive and no group laser runs.
	/// </summary>
	protected override void ShootSpecial () {
		if (currSpecialPhase == 16) {
			// Setting the flag alone does not restart a finished cycle, because with
			// groupPhaseStep at 0 HandleGroupLaser matches no step; InitSpecialPhase is where the
			// step is set to 1.
			if (!fireGroupLaser) {
				fireGroupLaser = true;
			}
		}
		
		else if (currSpecialPhase == 17) {
			ShootCircleBalls();
		}
		
		else if (currSpecialPhase == 18) {
			if (!fireGroupLaser && GameObject.FindGameObjectsWithTag("BossHound").Length == 0) {
				ShootBossHounds();
			}
		}
	}
	
	/// <summary>
	/// Starts the group laser at step 1 only if no cycle is running, so a new phase 16 never
	/// restarts one mid-sweep.
	/// </summary>
	protected override void InitSpecialPhase () {
		if (currSpecialPhase == 16) {
			if (!fireGroupLaser) {
				groupPhaseStep = 1;
				currWarningLightsTime = 0;
				secondsForSpecialPhase = 5;
				fireGroupLaser = true;
			}
		}
		
		else if (currSpecialPhase == 17) {
			// The phase 17 length is set only when no group laser is running.
			if (!fireGroupLaser) {
				secondsForSpecialPhase = 10.0f;
			}
		} 
		
		else if (currSpecialPhase == 18) {
			secondsForSpecialPhase = 5.0f;
		}
	}
	
	/// <summary>
	/// Spawns one hound at one of four fixed world points chosen at random; Random.Range with int
	/// bounds yields 0 to 3.
	/// </summary>
	private void ShootBossHounds () {
		GameController.Current.audio.PlayOneShot(bossHoundSPawn);
		
		List<Vector3> bossHoundLocations = new List<Vector3>();
		bossHoundLocations.Add(new Vector3(81.0f,200.0f, -322.0f));
		bossHoundLocations.Add(new Vector3(-81.0f, 200.0f, -322.0f));
		bossHoundLocations.Add(new Vector3(62.0f, 200.0f, -32.0f));
		bossHoundLocations.Add(new Vector3(-62.0f, 200.0f, -32.0f));
		int indexOfBossHound = Random.Range(0, bossHoundLocations.Count);
		
		Instantiate(bossHound, bossHoundLocations[indexOfBossHound], Quaternion.Euler(0, 0, 0));
	}
	
	private void ShootCircleBalls () {
		// No new ring is spawned while any object tagged CircleBall still exists.
		if (GameObject.FindGameObjectsWithTag("CircleBall").Length > 0) {
			return;
		}
		GameController.Current.audio.PlayOneShot(circleBallSpawn);

		// Twelve balls 30 degrees apart cover the full circle of radius 60 around the boss.
		float angleInc = 30.0f * Mathf.Deg2Rad;
		float currAngle = 0.0f;
		float circleBallTime = 2.1f;
		for (int i = 0; i < 12; i++) {
			// The returned 2D point maps x to world x and y to world z, with the ball placed at
			// height 0.
			Vector2 newLocation = GameController.CalculateEllipse (60.0f, 60.0f, currAngle, transform.position);
			currAngle += angleInc;
			GameObject firstObject = (GameObject)Instantiate (circleBall, new Vector3(newLocation.x, 0, newLocation.y), Quaternion.Euler(0, 0, 0));
			firstObject.transform.LookAt(transform);
			CircleBall firstBall = (CircleBall)firstObject.GetComponent(typeof(CircleBall));
			// Stop-rotating time starts at 2.1 s and grows by 0.1 per ball, so the twelfth ball
			// gets 3.2 s.
			firstBall.SetParent(transform);
			firstBall.SetStopRotatingTime(circleBallTime);
			circleBallTime += 0.1f;
		}
	}
}
