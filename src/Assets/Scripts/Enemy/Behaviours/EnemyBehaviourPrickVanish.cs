/*
 * Drives an enemy that flies in, brakes to a stop at a given depth and then shoots. When hit, it
 * shrinks to nothing, jumps to a random free spot and grows back. A hit arrives either as the
 * base's under-attack flag or as every second DamageTaken call, and both only set prick. Near the
 * screen's side edges, or after 30 seconds alive, the ship enters an exit mode that speeds it
 * along local z. In exit mode all other behaviour is skipped from then on.
 */
using UnityEngine;
public class EnemyBehaviourPrickVanish : EnemyBehaviourBase
{
    private float contractTime = 0.2f;
    private float expandTime = 0.5f;
    /// <summary>
    /// Seconds between screen-edge checks.
    /// </summary>
    private float checkOutScreenTime = 1f;
    private float speedUpTime = 3f;
    private float breakTime;
    private float baseSpeed;
    private bool settled;
    private int damages;
    private float currContractTime;
    private float currExpandTime;
    private Vector3 originalScale;
    private float currCheckOutScreenTime;
    private bool overrideExit;
    private float currSpeedUpTime;
    private float startAtSpeed;
    private float lifeTime;
    private float currRampUpTime;
    public EnemyBehaviourPrickVanish(EnemyBase behav, float stoopLimit) : base(behav)
    {
        this.secondsBetweenBullets = 2.28f;
        // Starts past the interval, so the first shot comes on the first settled frame.
        this.timeSinceLastBullet = 500f;
        this.stoopLimit = stoopLimit;
        this.originalScale = base.transform.localScale;
        this.baseSpeed = this.enemyBase.GetShipSpeed();
    }
    public override void ResolveBehaviour()
    {
        this.ResolveCollision(CollisionResolveType.xAxis);
        // The flag is consumed here and turned into a prick request.
        if (this.enemyBase.IsUnderAttack())
        {
            this.prick = true;
            this.enemyBase.SetIsUnderAttack(false);
        }
        if (this.currCheckOutScreenTime > this.checkOutScreenTime && !this.overrideExit)
        {
            Vector3 viewportPos = GameController.Camera.WorldToViewportPoint(base.transform.position);
            // On an edge hit, speed jumps to 80 and then ramps toward 90 over 3 seconds.
            if (viewportPos.x < 0.05f || viewportPos.x > 0.95f)
            {
                this.enemyBase.SetShipSpeed(80f);
                this.overrideExit = true;
                this.startAtSpeed = this.enemyBase.GetShipSpeed();
            }
            this.currCheckOutScreenTime = 0f;
        }
        this.currCheckOutScreenTime += UnityEngine.Time.deltaTime;
        if (this.overrideExit)
        {
            if (this.currSpeedUpTime < this.speedUpTime)
            {
                this.enemyBase.SetShipSpeed(UnityEngine.Mathf.Lerp(this.startAtSpeed, 90f, this.currSpeedUpTime / this.speedUpTime));
                this.currSpeedUpTime += UnityEngine.Time.deltaTime;
            }
            base.transform.Translate(0f, 0f, 1.1f * UnityEngine.Time.deltaTime * this.enemyBase.GetShipSpeed());
            return;
        }
        // This path leaves startAtSpeed at its default of 0, because the edge branch, the only
        // place that sets it, would already have caused the early return. So this exit ramps from
        // 0 to 90, starting on the next frame.
        if (this.lifeTime > 30.0)
        {
            this.overrideExit = true;
        }
        this.lifeTime += UnityEngine.Time.deltaTime;
        float speed = this.enemyBase.GetShipSpeed();
        if (base.transform.position.z >= this.stoopLimit || this.settled)
        {
            if (speed > 5f)
            {
                // breakTime is used directly as the lerp factor, so braking takes 1 second. With
                // baseSpeed 50, speed reaches 5 at 0.9 seconds, and from then on the ship no
                // longer moves.
                speed = UnityEngine.Mathf.Lerp(this.baseSpeed, 0f, this.breakTime);
                this.breakTime += UnityEngine.Time.deltaTime;
                this.enemyBase.SetShipSpeed(speed);
                // Hits taken while braking are dropped.
                this.prick = false;
            }
            else if (this.prick)
            {
                if (this.currContractTime < this.contractTime)
                {
                    // Shrinks over 0.2 seconds. The teleport happens on the frame this finishes,
                    // while the ship is at near-zero scale.
                    base.transform.localScale = Vector3.Lerp(this.originalScale, new Vector3(0f, 0f, 0f), this.currContractTime / this.contractTime);
                    this.currContractTime += UnityEngine.Time.deltaTime;
                    if (this.currContractTime >= this.contractTime)
                    {
                        this.PickNewSpot();
                    }
                }
                else if (this.currExpandTime < this.expandTime)
                {
                    base.transform.localScale = Vector3.Lerp(new Vector3(0f, 0f, 0f), this.originalScale, this.currExpandTime / this.expandTime);
                    this.currExpandTime += UnityEngine.Time.deltaTime;
                }
                else
                {
                    // Resets both timers so a later hit replays the whole shrink and grow
                    // sequence. No shot is fired while that sequence runs.
                    this.prick = false;
                    this.currContractTime = 0f;
                    this.currExpandTime = 0f;
                }
            }
            else
            {
                // settled keeps this block running even if a teleport puts the ship below the stop
                // depth.
                this.settled = true;
                if (this.timeSinceLastBullet > this.secondsBetweenBullets)
                {
                    this.timeSinceLastBullet = 0f;
                    this.ShootBullet(2);
                }
                this.timeSinceLastBullet += UnityEngine.Time.deltaTime;
            }
        }
        if (speed > 5f)
        {
            base.transform.Translate(0f, 0f, 1.1f * UnityEngine.Time.deltaTime * speed);
        }
    }
    /// <summary>
    /// Picks a random x from -90 to 80 and z from -350 to -20 at the current height. It retries up
    /// to 100 times while any object tagged Enemy_10_1 lies within 30 units, and if every try
    /// fails, the last candidate is used.
    /// </summary>
    private void PickNewSpot()
    {
        float minX = -90f;
        float maxX = 80f;
        float minZ = -350f;
        float maxZ = -20f;
        float x = UnityEngine.Random.Range(minX, maxX);
        float z = UnityEngine.Random.Range(minZ, maxZ);
        Vector3 spot = new Vector3(x, base.transform.position.y, z);
        GameObject[] others = GameObject.FindGameObjectsWithTag("Enemy_10_1");
        for (int i = 0; this.GetNearest(others, spot) < 30f && i < 100; i++)
        {
            x = UnityEngine.Random.Range(minX, maxX);
            z = UnityEngine.Random.Range(minZ, maxZ);
            spot = new Vector3(x, base.transform.position.y, z);
        }
        base.transform.position = spot;
    }
    /// <summary>
    /// Returns the smallest distance from testPos to any of the objects, or 999 when the array is
    /// empty.
    /// </summary>
    private float GetNearest(GameObject[] others, Vector3 testPos)
    {
        float nearest = 999f;
        for (int i = 0; i < others.Length; i++)
        {
            GameObject other = others[i];
            float distance = Vector3.Distance(other.transform.position, testPos);
            if (distance < nearest)
            {
                nearest = distance;
            }
        }
        return nearest;
    }
    /// <summary>
    /// Every second call sets prick and restarts the count.
    /// </summary>
    public void DamageTaken()
    {
        this.damages++;
        if (this.damages >= 2)
        {
            this.prick = true;
            this.damages = 0;
        }
    }
    public float GetStoopLimit()
    {
        return this.stoopLimit;
    }
}
