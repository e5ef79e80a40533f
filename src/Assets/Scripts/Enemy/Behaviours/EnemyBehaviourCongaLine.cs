/*
 * Runs a line of enemies weaving in a zigzag. A master, found as the only object with its tag,
 * centres at x 0, spawns six or seven clones from its own pose 1.1 seconds apart, then checks each
 * second whether all are destroyed and removes itself. Each follower advances at ship speed, eases
 * its yaw between 45 and 315 degrees and fires every 3.8 seconds. Followers copy the master's
 * waypoint list, whose distances only set how long each turn lasts and whose length sets how many
 * turns happen.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyBehaviourCongaLine : EnemyBehaviourBase {

    private static EnemyBehaviourCongaLine CurrMaster;

    float checkDeadIntervalTime = 1f;
    float currCheckDeadIntervalTime;

    bool isMaster;

    List<GameObject> others = new List<GameObject>();
    float waitSpawn = 1.1f;
    float currWaitSpawn;

    int numOthers;     

    int currPoint = -1;
    List<Vector2> points;

    float rotateTime = 3f;
    Quaternion startRotation;
    Quaternion desiredRotation;
    float currRotateTime;

    float timeSinceLastMissile;
    float timeBetweenMissiles;

    bool first = true;
    /// <summary>
    /// Shared by all instances; each new master toggles it between 30 and 330, and it becomes the
    /// first heading of that master's followers, so successive lines open toward alternate sides.
    /// </summary>
    static float last = 30f;

    public EnemyBehaviourCongaLine(EnemyBase behav) : base(behav) {
        this.secondsBetweenBullets = 3.5f;
        if (GameObject.FindGameObjectsWithTag(enemyBase.gameObject.tag).Length <= 1) {
            CurrMaster = this;
            this.GeneratePoints();
            this.isMaster = true;
            // Integer Random.Range excludes the upper bound, so this gives 6 or 7.
            numOthers = UnityEngine.Random.Range(6, 8);
            this.transform.position = new Vector3(0f, 0f, transform.position.z);
            if(last == 30f) {
                last = 330f;
            } else {
                last = 30f;
            } 
        } else {
            this.timeBetweenMissiles = 3.8f;
            this.points = EnemyBehaviourCongaLine.CurrMaster.points;
            this.startRotation = transform.rotation;
            this.PickNextAngle();
        }
    }

    /// <summary>
    /// Builds 21 waypoints: twenty advancing from y -650 by 200 to 400 each, with x 10 to 80 to
    /// either side of centre, then a final point at y 400.
    /// </summary>
    void GeneratePoints() {
        points = new List<Vector2>();

        Vector2 last = new Vector2(0f, -650);
        for(int ii = 0; ii < 20; ii++) {
            float distMult = UnityEngine.Random.Range(200f, 400f);
            float x = this.GetX();
            Vector2 newPoint = new Vector2(x, last.y + distMult);
            points.Add(newPoint);
            last = newPoint;
        }
        Vector2 finalPoint = new Vector2(UnityEngine.Random.Range(-80f, -20f), 400f);
        if(UnityEngine.Random.Range(0f, 1f) > 0.5f) {
            finalPoint = new Vector2(UnityEngine.Random.Range(20f, 80f), 400f);
        }
        points.Add(finalPoint);

    }

    float GetX() {
        float val = UnityEngine.Random.Range(-80f, -10f);
        if (UnityEngine.Random.Range(0f, 1f) > 0.5f) {
            val = UnityEngine.Random.Range(10f, 80f);
        }
        return val;
    }

    /// <summary>
    /// Steps to the next waypoint and turns away from the current heading: a yaw under 180 aims at
    /// 315, otherwise at 45, except the first call, which uses the shared last. Turn time scales
    /// with distance to the waypoint, capped at 3.5 s; 500 units away gives 3.5 × 0.5 = 1.75 s.
    /// </summary>
    void PickNextAngle() {
        this.currPoint++;
        if(this.currPoint < points.Count) {           
            float desiredYAngle;
            if (this.transform.rotation.eulerAngles.y < 180) {
                desiredYAngle = 315f;
            } else {
                desiredYAngle = 45f;
            }
            if(first) {
                first = false;
                desiredYAngle = last;
            }

            desiredRotation = new Quaternion();
            desiredRotation.eulerAngles = new Vector3(this.transform.rotation.eulerAngles.x, desiredYAngle, this.transform.rotation.eulerAngles.z);

            float dist = (new Vector2(transform.position.x, transform.position.z) - points[currPoint]).magnitude;
            float distMult = Mathf.Min(1f, dist/1000f);
            rotateTime = 3.5f * distMult;
        } else {
            // Past the last waypoint a default Quaternion is assigned and rotateTime keeps its
            // previous value.
            desiredRotation = new Quaternion();
        }
        // The next ease starts from the heading reached now.
        startRotation = transform.rotation;
    }

    public override void ResolveBehaviour() {

        if (!isMaster) {
            float dist = Time.deltaTime * enemyBase.GetShipSpeed();
            transform.Translate(0, 0, dist);

            if (currRotateTime < rotateTime) {
                // Eases the yaw value numerically from start to target by the fraction
                // currRotateTime/rotateTime.
                float newRot = Mathfx.Shermite(startRotation.eulerAngles.y, desiredRotation.eulerAngles.y, currRotateTime / rotateTime);

                this.transform.rotation = Quaternion.Euler( this.transform.rotation.eulerAngles.x, newRot, this.transform.rotation.eulerAngles.z);
                currRotateTime += Time.deltaTime;
                if (currRotateTime >= rotateTime) {
                    currRotateTime = 0f;
                    PickNextAngle();
                }
            }

            // The first missile comes only after timeBetweenMissiles has elapsed.
            if(timeSinceLastMissile > timeBetweenMissiles) {
                enemyBase.ShootMissile(2);
                timeSinceLastMissile = 0f;
            } else {
                timeSinceLastMissile += Time.deltaTime;
            }
            
        } else {
            if (others.Count < numOthers) {
                // Spawn another clone once more than waitSpawn seconds have passed since the last.
                if (currWaitSpawn > waitSpawn) {
                    GameObject newOb = (GameObject)GameObject.Instantiate(enemyBase.gameObject, transform.position, transform.rotation);
                    others.Add(newOb);
                    currWaitSpawn = 0f;
                }
                currWaitSpawn += Time.deltaTime;
            } else {
                // Once the line is full, check about once per second and remove the master's
                // object when every clone is gone.
                if (currCheckDeadIntervalTime > checkDeadIntervalTime) {
                    currCheckDeadIntervalTime = 0f;
                    bool everyoneIsDead = true;
                    foreach (GameObject gob in others) {
                        if (gob != null) {
                            everyoneIsDead = false;
                            break;
                        }
                    }
                    if (everyoneIsDead) {
                        GameObject.Destroy(enemyBase.gameObject);
                        return;
                    }
                }
                currCheckDeadIntervalTime += Time.deltaTime;
            }
        }
    }
}
