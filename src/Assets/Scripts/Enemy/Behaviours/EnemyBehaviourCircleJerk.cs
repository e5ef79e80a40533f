/*
 * Runs a formation in which the first object with this tag becomes a stationary master. The master
 * spawns 13 copies of its own object, then destroys itself once all of them are gone. Each other
 * instance starts on the side chosen by the master's random oppositico flag. It flies forward and
 * circles after crossing z -200, and after 35 s it lines up near x 0, turns to yaw 180 and flies
 * straight, firing every 5 to 8 s.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBehaviourCircleJerk : EnemyBehaviourBase {

    /// <summary>
    /// Set by the instance that is alone with its tag. Later instances read its oppositico, so it
    /// must exist before them.
    /// </summary>
    private static EnemyBehaviourCircleJerk CurrMaster;

    const int numOthers = 13;
    List<GameObject> others = new List<GameObject>();

    bool oppositico;

    bool isMaster;

    float waitSpawn = 0.9f;
    float currWaitSpawn;

    float checkDeadIntervalTime = 0.5f;
    float currCheckDeadIntervalTime;

    float timeBetweenBullets;

    float rotateTime = 35f;
    Quaternion desiredRotation;
    Quaternion startRotation;
    float currRotateTime;   
    int phase = 1;
    float rotateSpeed = 30f;

    public EnemyBehaviourCircleJerk(EnemyBase behav) : base(behav) {
        this.secondsBetweenBullets = 3.5f;
        // A copy spawned by the master that builds this behaviour sees more than one tagged
        // object, so it takes the follower branch.
        if (GameObject.FindGameObjectsWithTag(enemyBase.gameObject.tag).Length <= 1) {
            CurrMaster = this;
            this.isMaster = true;
            oppositico = UnityEngine.Random.Range(0f, 1f) >= 0.5f;
        } else {
            if (!CurrMaster.oppositico) {
                this.transform.position = new Vector3(-129f, this.transform.position.y, this.transform.position.z);
            } else {
                this.transform.position = new Vector3(120f, this.transform.position.y, this.transform.position.z);
                // Followers at x 120 circle the opposite way to those at -129.
                rotateSpeed = -rotateSpeed;
            }
            timeBetweenBullets = UnityEngine.Random.Range(5f, 8f);
        }
    }

    public override void ResolveBehaviour() {
        if (!isMaster) {
            if (transform.position.z > -200 && phase == 1) {
                phase = 2;
            }
            if (phase == 2) {
                // At 30 degrees per second one circle takes 12 s, so 35 s is nearly three laps.
                float desiredYAngle = transform.rotation.eulerAngles.y + Time.deltaTime * rotateSpeed;
                Quaternion rot = new Quaternion();
                rot.eulerAngles = new Vector3(transform.rotation.eulerAngles.x, desiredYAngle, transform.rotation.eulerAngles.z);
                transform.rotation = rot;
                currRotateTime += Time.deltaTime;
                // After the time limit the follower keeps circling until a frame finds x strictly
                // between -1 and 1. It then eases to yaw 180 over 2 s, and in phase 4 it only
                // flies straight.
                if (currRotateTime >= rotateTime) {
                    if (transform.position.x < 1f) {
                        if (transform.position.x > -1f) {
                            currRotateTime = 0f;
                            rotateTime = 2f;
                            phase = 3;
                            desiredRotation = new Quaternion();
                            desiredRotation.eulerAngles = new Vector3(
                                transform.rotation.eulerAngles.x,
                                180f,
                                transform.rotation.eulerAngles.z);
                            startRotation = transform.rotation;
                        }
                    }
                }
            } else if (phase == 3) {
                if (currRotateTime < rotateTime) {
                    Quaternion newRotation = Quaternion.Slerp(startRotation, desiredRotation, currRotateTime / rotateTime);
                    transform.rotation = newRotation;
                    currRotateTime += Time.deltaTime;
                    if (currRotateTime >= rotateTime) {
                        transform.rotation = desiredRotation;
                        phase = 4;
                    }
                }
            }

            float dist = Time.deltaTime * enemyBase.GetShipSpeed();
            transform.Translate(0, 0, dist);

            if (timeSinceLastBullet > timeBetweenBullets) {
                enemyBase.ShootBullet(2);
                timeSinceLastBullet = 0f;
            } else {
                timeSinceLastBullet += Time.deltaTime;
            }

        } else {
            if(others.Count < numOthers) {
                // The timer is checked before it advances, so spawns are a little over 0.9 s apart
                // and all 13 take about 12 s.
                if(currWaitSpawn > waitSpawn) {
                    GameObject newOb = (GameObject)GameObject.Instantiate(enemyBase.gameObject, transform.position, transform.rotation);
                    others.Add(newOb);
                    currWaitSpawn = 0f;
                }
                currWaitSpawn += Time.deltaTime;
            } else {
                if(currCheckDeadIntervalTime > checkDeadIntervalTime) {
                    currCheckDeadIntervalTime = 0f;
                    bool everyoneIsDead = true;
                    foreach(GameObject gob in others) {
                        // Unity reports a destroyed object as null, so the master leaves only when
                        // none of its copies remain, checked every half second.
                        if(gob != null) {
                            everyoneIsDead = false;
                            break;
                        }
                    }
                    if(everyoneIsDead) {
                        GameObject.Destroy(enemyBase.gameObject);
                        return;
                    }
                }
                currCheckDeadIntervalTime += Time.deltaTime;
            }
        }
    }




}
