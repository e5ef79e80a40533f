/*
 * Drives a formation from one master: the instance built when no other object shares its tag
 * spawns eight clones in a row beside itself, then moves and fires for all of them each frame.
 * Play cycles through timed phases: a one-second pause, then one unit advances to the row depth
 * desiredStation and brakes while the rest fire, then PickNextBloke chooses the next unit. When no
 * unit is left behind the row, the row moves 100 further and all units fire together for 7.5
 * seconds. Non-masters only relay kill reports to the static CurrMaster.
 */
using UnityEngine;
using System.Collections;

public class EnemyBehaviourColonnade : EnemyBehaviourBase {

    /// <summary>
    /// Latest instance to become master; non-masters forward OnUnitKilled to it.
    /// </summary>
    private static EnemyBehaviourColonnade CurrMaster;

    /// <summary>
    /// Clones in spawn order; destroyed entries compare equal to null in Unity, which every loop
    /// here skips.
    /// </summary>
    ArrayList others;

    bool isMaster;

    /// <summary>
    /// World z the mover advances to; starts at -500, steps by 100 per finished row, or becomes
    /// 1000 to send a unit past the destroy line at z 120.
    /// </summary>
    float desiredStation = -500f;
    float orgStation = -500f;
    float breakTime = 0.2f;
    float currBreakTime;

    /// <summary>
    /// Starts above shootTime so the group-volley phase is skipped until PickNextBloke resets it to
    /// zero.
    /// </summary>
    float currShootTime = 999f;
    float shootTime = 7.5f;

    float timeSinceLastMissile;
    float secondsBetweenMissiles = 0.7f;

    float pauseTime = 1f;
    float currPauseTime;

    /// <summary>
    /// One flag per entry of others, set by OnUnitKilled at the killed unit's index.
    /// </summary>
    bool[] go;

    GameObject unitMoving;

    bool randMissileTime;

    public EnemyBehaviourColonnade(EnemyBase behav, bool randMissileTime) : base(behav) {
        // Later copies, including the master's own clones, find more than one tagged object and
        // stay passive.
        if (GameObject.FindGameObjectsWithTag(enemyBase.gameObject.tag).Length <= 1) {
            CurrMaster = this;
            this.isMaster = true;
        }
        this.randMissileTime = randMissileTime;
    }

    public override void ResolveBehaviour() {

        // First master update only: spawn eight clones, centre the master at x 0 and space the
        // clones 35 apart.
        if (others == null && isMaster) {
            this.others = new ArrayList();
            for(int ii = 0; ii < 8; ii++) {
                GameObject newOb = (GameObject)GameObject.Instantiate(enemyBase.gameObject, transform.position, transform.rotation);
                others.Add(newOb);
            }
            go = new bool[others.Count];
            for(int ii = 0; ii < go.Length; ii++) {
                go[ii] = false;
            }
            transform.position = new Vector3(0f, transform.position.y, transform.position.z);

            int count = 1;
            float xstep = 35f;
            // With xstep 35 the first three clones go to x -58.5, -93.5, -128.5 and the other five
            // to -23.5, 11.5, 46.5, 81.5, 116.5, so the two outermost fall just outside the
            // -128..116 band checked in PickNextBloke.
            float startx1 = -xstep - xstep / 2f - 6f;
            float startx2 = 0f - xstep / 2f - 6f;
            foreach(GameObject ob in others) {
                if(count < 4) {
                    ob.transform.position = new Vector3(startx1, transform.position.y, transform.position.z);
                    startx1 -= xstep;
                } else {
                    ob.transform.position = new Vector3(startx2, transform.position.y, transform.position.z);
                    startx2 += xstep;
                }
                count++;
            }

            unitMoving = (GameObject)others[UnityEngine.Random.Range(0, others.Count)];

        }

        if (isMaster) {
            // Catches a mover destroyed elsewhere.
            if(unitMoving == null) {
                PickNextBloke();
            }
            // Group volley: surviving clones fire together every secondsBetweenMissiles until 7.5
            // seconds pass, then the pause restarts.
            if (currShootTime < shootTime) {
                currShootTime += Time.deltaTime;
                if (currShootTime >= shootTime) {
                    currPauseTime = 0f;
                }
                if (timeSinceLastMissile > secondsBetweenMissiles) {

                    foreach(GameObject ob in others) {

                        if(ob == null) {
                            continue;
                        }

                        EnemyBase eb = (EnemyBase)ob.GetComponent(typeof(EnemyBase));
                        eb.ShootMissile(1);
                    }

                    // The gap is redrawn after each volley, between 0.7 and 2.7 seconds.
                    if(randMissileTime) {
                        secondsBetweenMissiles = UnityEngine.Random.Range(0.7f, 2.7f);
                    }
                    timeSinceLastMissile = 0f;
                }
                timeSinceLastMissile += Time.deltaTime;
            } else {
                if(currPauseTime < pauseTime) {
                    currPauseTime += Time.deltaTime;
                } else {
                    if(unitMoving != null) {
                        // Mover has reached its row: brake while every other unit keeps firing.
                        if(unitMoving.transform.position.z >= desiredStation) {
                            // Snap to the exact row depth on the first braking frame only, so the
                            // unit lines up even if its last step overshot.
                            if(currBreakTime == 0f) {
                                unitMoving.transform.position = new Vector3(unitMoving.transform.position.x, unitMoving.transform.position.y, desiredStation);
                            }

                            if (timeSinceLastMissile > secondsBetweenMissiles) {
                                foreach (GameObject ob in others) {

                                    if (ob == null || ob == unitMoving) {
                                        continue;
                                    }

                                    EnemyBase eb = (EnemyBase)ob.GetComponent(typeof(EnemyBase));
                                    eb.ShootMissile(1);
                                }

                                timeSinceLastMissile = 0f;

                                if(randMissileTime) {
                                    secondsBetweenMissiles = UnityEngine.Random.Range(0.7f, 2.7f);
                                }
                            }
                            timeSinceLastMissile += Time.deltaTime;

                            // Speed falls linearly to zero over breakTime; 0.1 s into the 0.2 s
                            // brake the unit moves at half ship speed.
                            float shipSpeed = Mathf.Lerp(enemyBase.GetShipSpeed(), 0f, currBreakTime / breakTime);
                            float dist = Time.deltaTime * shipSpeed;
                            unitMoving.transform.Translate(0f, 0f, dist);
                            currBreakTime += Time.deltaTime;
                            if (currBreakTime >= breakTime) {
                                // A unit sent to 1000 ends beyond 120 and is removed instead of
                                // holding a row.
                                if(unitMoving.transform.position.z > 120f) {
                                    GameObject.Destroy(unitMoving);
                                }
                                currBreakTime = 0f;
                                unitMoving = null;
                                PickNextBloke();
                            }

                            // Skip the approach step below so the mover is not moved twice this
                            // frame.
                            return;
                        }
                    }
                    // Still short of its row: advance at full ship speed along its local z.
                    float moveOtherDist = Time.deltaTime * enemyBase.GetShipSpeed();
                    if (unitMoving != null) {
                        unitMoving.transform.Translate(0f, 0f, moveOtherDist);
                    }
                }               
            }
        }

    }

    /// <summary>
    /// From a random index, scans forward, then backward from just before it, for a live clone
    /// still behind desiredStation. Inner units keep the row depth; outer ones keep it only while
    /// the row is at or below -170, else are sent to 1000. E.g. outer units still stop at rows -500
    /// to -200 but fly off at -100.
    /// </summary>
    void PickNextBloke() {
        int index = UnityEngine.Random.Range(0, others.Count);
        bool found = false;
        for(int ii = index; ii < others.Count; ii++) {
            if(((GameObject)others[ii]) != null && ((GameObject)others[ii]).transform.position.z < desiredStation) {
                unitMoving = (GameObject)others[ii];
                if (unitMoving.transform.position.x <= 116f && unitMoving.transform.position.x >= -128f) {
                    desiredStation = orgStation;
                } else if (desiredStation <= -170f) {
                    desiredStation = orgStation;
                } else {
                    desiredStation = 1000f;
                }
                found = true;
                break;
            }
        }
        if(!found) {
            for (int ii = index-1; ii > -1; ii--) {
                if (((GameObject)others[ii]) != null && ((GameObject)others[ii]).transform.position.z < desiredStation) {
                    unitMoving = (GameObject)others[ii];
                    if (unitMoving.transform.position.x <= 116f && unitMoving.transform.position.x >= -128f) {
                        desiredStation = orgStation;
                    } else if (desiredStation <= -170f) {
                        desiredStation = orgStation;
                    } else {
                        desiredStation = 1000f;
                    }
                    break;
                }
            }
        }
        // No candidate: either every clone is gone and the master removes its own object, or the
        // row is complete.
        if(unitMoving == null) {
            bool allDead = true;
            foreach(GameObject ob in others) {
                if(ob != null) {
                    allDead = false;
                }
            }
            if(allDead) {
                GameObject.Destroy(enemyBase.gameObject);
            } else {
                // From -100 the next row would be 0, which is pushed to 1000 so every unit leaves;
                // the result becomes orgStation and the group volley starts.
                desiredStation += 100f;
                if(desiredStation >= 0f) {
                    desiredStation = 1000f;
                }
                orgStation = desiredStation;
                currShootTime = 0f;
            }
        }
    }

    /// <summary>
    /// Only the master records kills; the flag is set only if unit is in others.
    /// </summary>
    public void OnUnitKilled(GameObject unit) {
        if(isMaster) {
            int count = 0;
            foreach(GameObject ob in others) {
                if(ob == unit) {
                    go[count] = true;
                }
                count++;
            }
        } else {
            EnemyBehaviourColonnade.CurrMaster.OnUnitKilled(unit);
        }
    }

    /// <summary>
    /// True when every flag in go is set; an empty go also yields true.
    /// </summary>
    bool AllTrue() {
        bool allTrue = true;
        foreach(bool b in go) {
            if(b == false) {
                allTrue = false;
            }
        }
        if(allTrue) {
            return true;
        }
        return false;
    }

}
