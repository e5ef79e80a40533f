/*
 * Moves an enemy in a stepped zigzag that alternates downward runs with sideways runs. It turns a
 * body transform to face each sideways run and shifts a shield transform to the opposite side.
 * Missiles fire in bursts, every 0.6 seconds for 2 seconds followed by a 2-second pause,
 * independent of the movement. Below z -550 the ship just flies forward fast. Above that, the four
 * phases cycle, with the sideways phases getting shorter as z grows. Each phase eases its speeds
 * and pose over half a second.
 */
using UnityEngine;
public class EnemyBehaviourSpaceInvader : EnemyBehaviourBase
{
    private float phase1Time = 2f;
    private float phase2Time = 4f;
    private float phase3Time = 2f;
    private float phase4Time = 4f;
    private float speedUpTime = 0.5f;
    private float secondsBetweenMissiles = 0.6f;
    private float shootPhaseTime = 2f;
    private float waitTime = 2f;
    private float shiftShieldAmt = 15f;
    private float currPhase1Time;
    private float currPhase2Time;
    private float currPhase3Time;
    private float currPhase4Time;
    private float baseSpeed;
    private float downSpeed;
    private float sideSpeed;
    private float timeSinceLastMissile;
    private float currShootPhaseTime;
    private float currWaitTime;
    private int phase = 1;
    private Transform body;
    private Transform shield;
    private bool goBack;
    public EnemyBehaviourSpaceInvader(EnemyBase behav, Transform body, Transform shield) : base(behav)
    {
        Vector3 position = this.enemyBase.transform.position;
        // Every ship starts at x -120.
        this.enemyBase.transform.position = new Vector3(-120f, position.y, position.z);
        this.baseSpeed = this.enemyBase.GetShipSpeed();
        this.body = body;
        this.shield = shield;
    }
    public override void ResolveBehaviour()
    {
        // In collision-avoidance mode, a ship still below z -647 is destroyed at once.
        if (this.enemyBase.IsInCollisionAvoidanceMode() && this.enemyBase.transform.position.z < -647f)
        {
            UnityEngine.Object.Destroy(this.enemyBase.gameObject);
            return;
        }

        // The shot cycle runs even during the fast approach below. The missile timer starts at 0
        // and the check is strict, so the first missile comes just after 0.6 seconds.
        if (this.currShootPhaseTime < this.shootPhaseTime)
        {
            if (this.timeSinceLastMissile > this.secondsBetweenMissiles)
            {
                this.timeSinceLastMissile = 0f;
                this.ShootMissile(1);
            }
            this.timeSinceLastMissile += UnityEngine.Time.deltaTime;
            this.currShootPhaseTime += UnityEngine.Time.deltaTime;

            if (this.currShootPhaseTime >= this.shootPhaseTime)
            {
                this.currWaitTime = 0f;
            }
        }
        else if (this.currWaitTime < this.waitTime)
        {
            this.currWaitTime += UnityEngine.Time.deltaTime;

            if (this.currWaitTime >= this.waitTime)
            {
                this.currShootPhaseTime = 0f;
            }
        }

        // Fast approach at 140 units per second, which skips the phase pattern.
        if (this.enemyBase.transform.position.z < -550f)
        {
            base.transform.Translate(0f, 0f, UnityEngine.Time.deltaTime * 140f);
            return;
        }
        // Maps z -600 to 0 and z 20 to 1. Mathf.Lerp clamps t, and z is at least -550 here, so t
        // starts near 0.08. At z -290, t is 0.5, and phases 2 and 4 last 3.2 seconds instead of 4.
        float t = (base.transform.position.z + 600f) / 620f;
        float phase2Length = Mathf.Lerp(this.phase2Time, this.phase2Time * 0.6f, t);
        float phase4Length = Mathf.Lerp(this.phase4Time, this.phase4Time * 0.6f, t);
        if (this.phase == 1)
        {
            // Steps use the speeds from the previous frame, so the first frame of a phase
            // continues the previous phase's motion. The very first frame moves nothing, since
            // both speeds start at 0.
            float downStep = 1.1f * UnityEngine.Time.deltaTime * this.downSpeed;
            float sideStep = 1.1f * UnityEngine.Time.deltaTime * this.sideSpeed;
            t = Mathf.Min(1f, this.currPhase1Time / this.speedUpTime);
            this.downSpeed = Mathf.Lerp(0f, this.baseSpeed, t);
            this.sideSpeed = Mathf.Lerp(this.baseSpeed, 0f, t);
            // Only after a full cycle does phase 1 unwind the body from -90 and the shield from
            // 15. On the first pass, both are still at rest.
            if (this.goBack)
            {
                float yaw = Mathfx.Shermite(-90f, 0f, t);
                this.body.rotation = Quaternion.Euler(this.body.rotation.eulerAngles.x, yaw, this.body.rotation.eulerAngles.z);
                float shieldX = Mathf.Lerp(this.shiftShieldAmt, 0f, t);
                this.shield.localPosition = new Vector3(shieldX, 0f, 0f);
            }
            // Sideways motion is in negative x here and in phase 4, and in positive x in phases 2
            // and 3. That way each turn into a down run keeps the direction of the sideways run
            // before it.
            base.transform.Translate(-sideStep, 0f, downStep);
            this.currPhase1Time += UnityEngine.Time.deltaTime;
            if (this.currPhase1Time >= this.phase1Time)
            {
                this.phase = 2;
                this.currPhase2Time = 0f;
            }
        }
        else if (this.phase == 2)
        {
            float downStep = 1.1f * UnityEngine.Time.deltaTime * this.downSpeed;
            float sideStep = 1.1f * UnityEngine.Time.deltaTime * this.sideSpeed;
            t = Mathf.Min(1f, this.currPhase2Time / this.speedUpTime);
            this.downSpeed = Mathf.Lerp(this.baseSpeed, 0f, t);
            this.sideSpeed = Mathf.Lerp(0f, this.baseSpeed, t);
            // Turns the body to 90 degrees for the +x run and moves the shield to -15.
            float yaw = Mathfx.Shermite(0f, 90f, t);
            this.body.rotation = Quaternion.Euler(this.body.rotation.eulerAngles.x, yaw, this.body.rotation.eulerAngles.z);
            float shieldX = Mathf.Lerp(0f, -this.shiftShieldAmt, t);
            this.shield.localPosition = new Vector3(shieldX, 0f, 0f);
            base.transform.Translate(sideStep, 0f, downStep);
            this.currPhase2Time += UnityEngine.Time.deltaTime;
            if (this.currPhase2Time >= phase2Length)
            {
                this.phase = 3;
                this.currPhase3Time = 0f;
            }
        }
        else if (this.phase == 3)
        {
            float downStep = 1.1f * UnityEngine.Time.deltaTime * this.downSpeed;
            float sideStep = 1.1f * UnityEngine.Time.deltaTime * this.sideSpeed;
            t = Mathf.Min(1f, this.currPhase3Time / this.speedUpTime);
            this.downSpeed = Mathf.Lerp(0f, this.baseSpeed, t);
            this.sideSpeed = Mathf.Lerp(this.baseSpeed, 0f, t);
            // Turns the body back to 0 and returns the shield to the centre.
            float yaw = Mathfx.Shermite(90f, 0f, t);
            this.body.rotation = Quaternion.Euler(this.body.rotation.eulerAngles.x, yaw, this.body.rotation.eulerAngles.z);
            float shieldX = Mathf.Lerp(-this.shiftShieldAmt, 0f, t);
            this.shield.localPosition = new Vector3(shieldX, 0f, 0f);
            base.transform.Translate(sideStep, 0f, downStep);
            this.currPhase3Time += UnityEngine.Time.deltaTime;
            if (this.currPhase3Time >= this.phase3Time)
            {
                this.phase = 4;
                this.currPhase4Time = 0f;
            }
        }
        else if (this.phase == 4)
        {
            float downStep = 1.1f * UnityEngine.Time.deltaTime * this.downSpeed;
            float sideStep = 1.1f * UnityEngine.Time.deltaTime * this.sideSpeed;
            t = Mathf.Min(1f, this.currPhase4Time / this.speedUpTime);
            this.downSpeed = Mathf.Lerp(this.baseSpeed, 0f, t);
            this.sideSpeed = Mathf.Lerp(0f, this.baseSpeed, t);
            // Mirror of phase 2 for the -x run: the body turns to -90 and the shield moves to +15.
            float yaw = Mathfx.Shermite(0f, -90f, t);
            this.body.rotation = Quaternion.Euler(this.body.rotation.eulerAngles.x, yaw, this.body.rotation.eulerAngles.z);
            float shieldX = Mathf.Lerp(0f, this.shiftShieldAmt, t);
            this.shield.localPosition = new Vector3(shieldX, 0f, 0f);
            base.transform.Translate(-sideStep, 0f, downStep);
            this.currPhase4Time += UnityEngine.Time.deltaTime;
            if (this.currPhase4Time >= phase4Length)
            {
                // goBack stays set from here on, so later phase 1 passes undo this pose.
                this.goBack = true;
                this.phase = 1;
                this.currPhase1Time = 0f;
            }
        }
    }
}
