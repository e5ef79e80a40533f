/*
 * Moves a small enemy in randomly chosen bursts of sideways drift, downward drift or a halt. Each
 * force ramps up while held and eases back to zero when released. The ship fires in alternating
 * shooting and quiet phases. Every 1 to 4 seconds a new move is rolled, and then depth limits, a
 * 30-second lifetime and the viewport's side margins override that choice for the current frame,
 * in that order. The chosen forces feed two effective velocities, which Transform.Translate
 * applies in local x and z.
 */
using UnityEngine;
public class EnemyBehaviourLeftRightDown : EnemyBehaviourBase
{
    private float currRampUpTime;
    private float leftRightForce;
    private float downForce;
    private float effectiveForceLeftRight;
    private float effectiveForceDown;
    private float currDieLeftRightTime;
    private float currDieDownTime;
    private float lastFullForceLeftRight;
    private float lastFullForceDown;
    private float lifeTime;
    /// <summary>
    /// Seconds over which a released force eases from its last held value down to zero.
    /// </summary>
    private float dieDownTime = 0.6f;
    public EnemyBehaviourLeftRightDown(EnemyBase behav, float secondsBetweenShots) : base(behav)
    {
        // Each ship gets its own phase lengths, up to 2 seconds longer than the inherited
        // defaults, so a group does not fire in step.
        this.secondsForShootingPhase = UnityEngine.Random.Range(this.secondsForShootingPhase, this.secondsForShootingPhase + 2f);
        this.secondsForNotShootingPhase = UnityEngine.Random.Range(this.secondsForNotShootingPhase, this.secondsForNotShootingPhase + 2f);
        // A ship that gets down force on its first frame starts at full ship speed here, since the
        // ramp below is capped at that value. Without down force, the ease-out branch replaces
        // this value.
        this.effectiveForceDown = this.enemyBase.GetShipSpeed();
        this.secondsBetweenBullets = secondsBetweenShots;
    }
    public override void ResolveBehaviour()
    {
        this.ResolveCollision(CollisionResolveType.xAxis);
        float fullDownForce = 0.1f;
        float fullLeftRightForce = 1f;
        if (this.currMoveTimer > this.currMoveTimeLimit)
        {
            // Integer Random.Range excludes its maximum, so the next move lasts 1 to 4 seconds and
            // the move index is 0 to 3.
            this.currMoveTimeLimit = UnityEngine.Random.Range(1, 5);
            this.currMoveTimer = 0f;
            int move = Mathf.RoundToInt(UnityEngine.Random.Range(0, 4));
            if (move == 0)
            {
                if (!this.goingLeft || this.goingDown || this.goingRight)
                {
                    this.currRampUpTime = 0f;
                }
                this.leftRightForce = fullLeftRightForce;
                this.downForce = 0f;
            }
            else if (move == 1)
            {
                if (this.goingLeft || !this.goingRight || this.goingDown)
                {
                    this.currRampUpTime = 0f;
                }
                this.leftRightForce = -fullLeftRightForce;
                this.downForce = 0f;
            }
            else if (move == 2)
            {
                if (this.goingLeft || this.goingRight || !this.goingDown)
                {
                    this.currRampUpTime = 0f;
                }
                this.leftRightForce = 0f;
                this.downForce = fullDownForce;
            }
            else
            {
                if (this.goingLeft || this.goingRight || this.goingDown)
                {
                    this.currRampUpTime = 0f;
                }
                this.leftRightForce = 0f;
                this.downForce = 0f;
                // The halt move also restarts the shooting phase.
                this.shootingPhaseTimer = 0f;
            }
        }
        Vector3 viewportPos = UnityEngine.Camera.main.WorldToViewportPoint(base.transform.position);
        // Below z -540, at z 0 and above, or after 30 seconds alive, the random choice is replaced
        // by pure downward drift.
        if (base.transform.position.z < -540f)
        {
            if (this.goingLeft || this.goingRight || !this.goingDown)
            {
                this.currRampUpTime = 0f;
            }
            this.leftRightForce = 0f;
            this.downForce = fullDownForce;
        }
        else if (base.transform.position.z >= 0f || this.lifeTime > 30.0)
        {
            if (this.goingLeft || this.goingRight || !this.goingDown)
            {
                this.currRampUpTime = 0f;
            }
            this.leftRightForce = 0f;
            this.downForce = fullDownForce;
        }
        this.lifeTime += UnityEngine.Time.deltaTime;
        float leftRightRampRate = 10f;
        // Near either side of the viewport, the horizontal force is overridden with a sign fixed
        // by the side the ship is on, and it ramps five times faster. This runs after the depth
        // check, so it applies even while the ship is forced downward.
        if (viewportPos.x < 0.3)
        {
            if (this.goingRight || !this.goingLeft)
            {
                this.currRampUpTime = 0f;
            }
            this.leftRightForce = -fullLeftRightForce;
            leftRightRampRate = 50f;
        }
        else if (viewportPos.x > 0.7)
        {
            if (!this.goingRight || this.goingLeft)
            {
                this.currRampUpTime = 0f;
            }
            this.leftRightForce = fullLeftRightForce;
            leftRightRampRate = 50f;
        }
        if (this.leftRightForce == 0f)
        {
            // The ease starts from the value held when the force was released and uses the time
            // since then divided by 0.6.
            this.effectiveForceLeftRight = Mathfx.Coserp(this.lastFullForceLeftRight, 0f, this.currDieLeftRightTime / this.dieDownTime);
            this.currDieLeftRightTime += UnityEngine.Time.deltaTime;
        }
        else
        {
            // Held force accumulates each frame and is clamped to plus or minus ship speed. With
            // ship speed 20, reaching full takes 2 seconds at rate 10 but only 0.4 seconds at rate
            // 50.
            this.effectiveForceLeftRight += this.leftRightForce * UnityEngine.Time.deltaTime * leftRightRampRate;
            this.effectiveForceLeftRight = Mathf.Clamp(this.effectiveForceLeftRight, -this.enemyBase.GetShipSpeed(), this.enemyBase.GetShipSpeed());
            this.lastFullForceLeftRight = this.effectiveForceLeftRight;
            this.currDieLeftRightTime = 0f;
        }
        if (this.downForce == 0f)
        {
            this.effectiveForceDown = Mathfx.Coserp(this.lastFullForceDown, 0f, this.currDieDownTime / this.dieDownTime);
            this.currDieDownTime += UnityEngine.Time.deltaTime;
        }
        else
        {
            // A down force of 0.1 times 10 adds 1 unit per second to the speed each second, capped
            // at ship speed.
            this.effectiveForceDown += this.downForce * UnityEngine.Time.deltaTime * 10f;
            this.effectiveForceDown = Mathf.Min(this.enemyBase.GetShipSpeed(), this.effectiveForceDown);
            this.lastFullForceDown = this.effectiveForceDown;
            this.currDieDownTime = 0f;
        }
        base.transform.Translate(this.effectiveForceLeftRight * UnityEngine.Time.deltaTime, 0f, this.effectiveForceDown * UnityEngine.Time.deltaTime);
        this.currRampUpTime += UnityEngine.Time.deltaTime;
        this.currMoveTimer += UnityEngine.Time.deltaTime;
        this.timeSinceLastBullet += UnityEngine.Time.deltaTime;
        // The shooting phase runs until its timer passes its length, then restarts the quiet
        // timer, and the quiet phase in turn restarts the shooting timer, so the two alternate.
        // The bullet timer keeps counting during the quiet phase, so the first check in a new
        // shooting phase fires at once.
        if (this.shootingPhaseTimer < this.secondsForShootingPhase)
        {
            if (this.timeSinceLastBullet >= this.secondsBetweenBullets)
            {
                this.ShootBullet(2);
                this.timeSinceLastBullet = 0f;
            }
            this.shootingPhaseTimer += UnityEngine.Time.deltaTime;
            if (this.shootingPhaseTimer > this.secondsForShootingPhase)
            {
                this.notShootingPhaseTimer = 0f;
            }
        }
        if (this.notShootingPhaseTimer < this.secondsForNotShootingPhase)
        {
            this.notShootingPhaseTimer += UnityEngine.Time.deltaTime;
            if (this.notShootingPhaseTimer > this.secondsForNotShootingPhase)
            {
                this.shootingPhaseTimer = 0f;
            }
        }
    }
}
