/*
 * Drives an enemy that flies forward along local z while its axis and ship transforms spin each
 * frame. In mode 1 it brakes to a stop at a random z depth, then loops: it fires salvos while
 * idling, grows the axis scale, spin speed and collider radius, fires a missile, and shrinks back.
 * Mode 2 runs a shorter loop while still moving, with no salvos and no spin changes. When a
 * periodic viewport check finds the ship near a side edge, it switches to a speed-up exit that
 * skips the loop.
 */
using UnityEngine;
 
public class EnemyBehaviourChmmr : EnemyBehaviourBase {

    float breakTime;
    float baseSpeed;

    Transform axis;
    Transform ship;

    float baseAxisRotateSpeed = 200f;
    float fastAxisRotateSpeed = 500f;
    float shipRotateSpeed = -100f;

    float axisRotateSpeed;

    float currIdleSpinTime;
    float idleSpinTime = 10f;

    float timeSinceLastSalvo;
    float secondsBetweenSalvos = 0.9f;

    float currExpandSpeedupBallsTime;
    float expandSpeedupBallsTime = 4f;

    Vector3 originalAxisScale;
    Vector3 expandedAxisScale;

    float currRevertBackTime;
    float revertBackTime = 2f;

    SphereCollider collider;
    float baseColliderRadius;
    float extendedColliderRadius = 2.6f;

    int mode = 1;

    float currCheckOutScreenTime;
    float checkOutScreenTime = 1f;
    bool overrideExit;
    float currSpeedUpTime;
    float speedUpTime = 3f;
    float startAtSpeed;

    /// <summary>
    /// Mode 2 cuts idle to 0.6 s and revert to 0.2 s, so its cycle lasts about 4.8 s against 16 s
    /// in mode 1. The integer Random.Range gives a stop depth from -250 to -101.
    /// </summary>
    public EnemyBehaviourChmmr(EnemyBase behav, Transform axis, Transform ship, SphereCollider collider, int mode) : base(behav) {
        this.secondsBetweenBullets = 1.28f;
        this.timeSinceLastBullet = 500f;
        this.mode = mode;
        if (this.mode == 2) {
            idleSpinTime = 0.6f;
            expandSpeedupBallsTime = 4f;
            revertBackTime = 0.2f;
        }
        this.stoopLimit = Random.Range(-250, -100);
        this.axis = axis;
        this.ship = ship;
        this.originalAxisScale = this.axis.localScale;
        this.expandedAxisScale = this.originalAxisScale*2f;
        this.axisRotateSpeed = this.baseAxisRotateSpeed;
        this.collider = collider;
        this.baseColliderRadius = collider.radius;
        this.baseSpeed = enemyBase.GetShipSpeed();
    }

    public override void ResolveBehaviour() {
        ResolveCollision(CollisionResolveType.xAxis);
        // Viewport x is tested about once a second, not every frame. Within 5% of either side
        // edge, the ship is set to speed 80 and flagged to leave, and nothing in this class clears
        // the flag.
        if (currCheckOutScreenTime > checkOutScreenTime && overrideExit == false) {
            Vector3 screenPoint = GameController.Camera.WorldToViewportPoint(transform.position);
            if(screenPoint.x < 0.05f || screenPoint.x > 0.95f) {
                enemyBase.SetShipSpeed(80f);
                overrideExit = true;
                startAtSpeed = enemyBase.GetShipSpeed();
            }
            currCheckOutScreenTime = 0f;
        }
        currCheckOutScreenTime += Time.deltaTime;
        if(overrideExit == true) {
            if (currSpeedUpTime < speedUpTime) {
                // Speed climbs linearly from 80 toward 90 over three seconds, reaching 85 after
                // 1.5 s, then stays at the last value set.
                float newSpeed = Mathf.Lerp(startAtSpeed, 90, currSpeedUpTime / speedUpTime);
                enemyBase.SetShipSpeed(newSpeed);
                currSpeedUpTime += Time.deltaTime;
            }
            float dist = 1.1f*Time.deltaTime*enemyBase.GetShipSpeed();
            transform.Translate(0, 0, dist);
            HandleRotation();
            // Returning here skips both the stop-and-charge loop and the normal move below.
            return;
        }
        HandleRotation();

        float shipSpeed = enemyBase.GetShipSpeed();
        if (mode == 1) {
            if (transform.position.z >= stoopLimit) {
                if (shipSpeed > 5f) {
                    // breakTime counts seconds and Lerp clamps it, so speed falls to zero in one
                    // second: with baseSpeed 100 it is 50 at 0.5 s and passes 5 at 0.95 s, when
                    // the loop starts.
                    shipSpeed = Mathf.Lerp(baseSpeed, 0f, breakTime);
                    breakTime += Time.deltaTime;
                    enemyBase.SetShipSpeed(shipSpeed);
                } else {
                    if (currIdleSpinTime < idleSpinTime) {
                        // The salvo timer advances only while idling, so the first salvo comes
                        // about 0.9 s in, and later idle phases resume the timer where it stopped.
                        if (timeSinceLastSalvo > secondsBetweenSalvos) {
                            enemyBase.ShootBullet(1);
                            timeSinceLastSalvo = 0f;
                        }
                        timeSinceLastSalvo += Time.deltaTime;
                        currIdleSpinTime += Time.deltaTime;
                        // Zeroing the expand timer as idle ends lets the expand branch run again
                        // on every cycle.
                        if (currIdleSpinTime >= idleSpinTime) {
                            currExpandSpeedupBallsTime = 0f;
                        }
                    } else if (currExpandSpeedupBallsTime < expandSpeedupBallsTime) {
                        // One fraction drives all three values, so at 2 s of 4 the axis is 1.5
                        // times its original scale, spins at 350 degrees per second, and the
                        // radius is halfway to 2.6.
                        axis.localScale = Vector3.Lerp(originalAxisScale, expandedAxisScale, currExpandSpeedupBallsTime / expandSpeedupBallsTime);
                        axisRotateSpeed = Mathf.Lerp(baseAxisRotateSpeed, fastAxisRotateSpeed, currExpandSpeedupBallsTime / expandSpeedupBallsTime);
                        collider.radius = Mathf.Lerp(baseColliderRadius, extendedColliderRadius, currExpandSpeedupBallsTime / expandSpeedupBallsTime);
                        currExpandSpeedupBallsTime += Time.deltaTime;
                        // The effect and missile fire once, on the frame the expansion completes,
                        // and that frame arms the revert timer.
                        if (currExpandSpeedupBallsTime >= expandSpeedupBallsTime) {
                            enemyBase.ShowVisualEffect();
                            enemyBase.ShootMissile(1);
                            currRevertBackTime = 0f;
                        }
                    } else if (currRevertBackTime < revertBackTime) {
                        axis.localScale = Vector3.Lerp(expandedAxisScale, originalAxisScale, currRevertBackTime / revertBackTime);
                        axisRotateSpeed = Mathf.Lerp(fastAxisRotateSpeed, baseAxisRotateSpeed, currRevertBackTime / revertBackTime);
                        collider.radius = Mathf.Lerp(extendedColliderRadius, baseColliderRadius, currRevertBackTime / revertBackTime);
                        currRevertBackTime += Time.deltaTime;
                        if (currRevertBackTime >= revertBackTime) {
                            currIdleSpinTime = 0f;
                        }
                    }
                }
            }
        } else {
            // Mode 2 starts the loop on the first frame, with no depth check and no braking.
            if (currIdleSpinTime < idleSpinTime) {
                currIdleSpinTime += Time.deltaTime;
                if (currIdleSpinTime >= idleSpinTime) {
                    currExpandSpeedupBallsTime = 0f;
                }
            } else if (currExpandSpeedupBallsTime < expandSpeedupBallsTime) {
                axis.localScale = Vector3.Lerp(originalAxisScale, expandedAxisScale, currExpandSpeedupBallsTime / expandSpeedupBallsTime);
                collider.radius = Mathf.Lerp(baseColliderRadius, extendedColliderRadius, currExpandSpeedupBallsTime / expandSpeedupBallsTime);
                currExpandSpeedupBallsTime += Time.deltaTime;
                if (currExpandSpeedupBallsTime >= expandSpeedupBallsTime) {
                    enemyBase.ShowVisualEffect();
                    enemyBase.ShootMissile(1);
                    currRevertBackTime = 0f;
                }
            } else if (currRevertBackTime < revertBackTime) {
                axis.localScale = Vector3.Lerp(expandedAxisScale, originalAxisScale, currRevertBackTime / revertBackTime);
                collider.radius = Mathf.Lerp(extendedColliderRadius, baseColliderRadius, currRevertBackTime / revertBackTime);
                currRevertBackTime += Time.deltaTime;
                if (currRevertBackTime >= revertBackTime) {
                    currIdleSpinTime = 0f;
                }
            }

        }
        // At 5 or below the ship does not move, so a braked mode 1 ship holds still; otherwise it
        // moves 1.1 times speed times frame time.
        if (shipSpeed > 5f) {
            float dist = 1.1f * Time.deltaTime * shipSpeed;
            transform.Translate(0, 0, dist);
        }
    }

    /// <summary>
    /// In mode 1 the axis spins at the current rate of 200 to 500 degrees per second. In mode 2 it
    /// spins at a fixed +100, and in both modes the ship turns at -100.
    /// </summary>
    void HandleRotation() {
        if (mode == 1) {
            axis.Rotate(new Vector3(0, Time.deltaTime * axisRotateSpeed, 0));
            ship.Rotate(new Vector3(0, Time.deltaTime * shipRotateSpeed, 0));
        } else {
            axis.Rotate(new Vector3(0, Time.deltaTime * -shipRotateSpeed, 0));
            ship.Rotate(new Vector3(0, Time.deltaTime * shipRotateSpeed, 0));
        }
    }

    public float GetStoopLimit() {
        return this.stoopLimit;
    }
}
