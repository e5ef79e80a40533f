/*
 * Drives a heavy enemy that advances, brakes to a halt at a randomized depth, and keeps firing
 * bullets and missiles until JuggernautBeaten is called. After that it stops firing, accelerates
 * again while sinking, and spawns repeated explosion effects. ResolveBehaviour is the per-frame
 * step and branches on the beaten flag, while Fire holds the two shot timers. The slow-down timer
 * is shared by both stages: JuggernautBeaten resets it, so the same 10-second window drives the
 * speed-up after defeat.
 */
using System;
using UnityEngine;
public class EnemyBehaviourJuggernaut : EnemyBehaviourBase
{
    private bool beaten;
    private float currSlipDownTime;
    private float timeSinceLastExplosion;
    private float secondsBetweenExplosions;
    private float timeSinceLastMissile;
    private float currSlowDownTime;
    /// <summary>
    /// The constructor always overwrites this, choosing 1.5 or 1 second from the level check.
    /// </summary>
    private float secondsBetweenMissiles = 900f;
    /// <summary>
    /// Length in seconds of both the braking ramp and the speed-up ramp after defeat.
    /// </summary>
    private float slowDownTime = 10f;
    /// <summary>
    /// When true, the ship advances along its local x axis instead of local z.
    /// </summary>
    private bool movesWeirdly;
    public EnemyBehaviourJuggernaut(EnemyBase behav, bool movesWeirdly) : base(behav)
    {
        this.movesWeirdly = movesWeirdly;
        // Pushes the halt depth 350 to 400 units below the inherited value, so each ship stops at
        // a slightly different z.
        this.stoopLimit += UnityEngine.Random.Range(-400f, -350f);
        // Reference speed for both lerps in ResolveBehaviour.
        this.orgSpeed = this.enemyBase.GetShipSpeed();
        if (GameController.Current.CurrLevel < 6)
        {
            this.secondsBetweenBullets = 0.5f;
            this.secondsBetweenMissiles = 1.5f;
        }
        else
        {
            this.secondsBetweenBullets = 0.2f;
            this.secondsBetweenMissiles = 1f;
        }
    }
    public override void ResolveBehaviour()
    {
        if (this.beaten)
        {
            float speed = this.enemyBase.GetShipSpeed();
            if (this.currSlowDownTime < this.slowDownTime)
            {
                // Accelerates from standstill to 2.5 times the original speed over 10 seconds, so
                // orgSpeed 20 gives 25 after 5 seconds. Once the window ends, the last value set
                // stays.
                speed = UnityEngine.Mathf.Lerp(0f, this.orgSpeed * 2.5f, this.currSlowDownTime / this.slowDownTime);
                this.enemyBase.SetShipSpeed(speed);
                this.currSlowDownTime += UnityEngine.Time.deltaTime;
            }
            float forwardStep = 1.1f * UnityEngine.Time.deltaTime * speed;
            // Sinking runs at two thirds of the forward rate, so the wreck moves on a downward
            // slant.
            float sinkStep = 1.1f * UnityEngine.Time.deltaTime * speed / 1.5f;
            if (this.movesWeirdly)
            {
                base.transform.Translate(forwardStep, -sinkStep, 0f);
            }
            else
            {
                base.transform.Translate(0f, -sinkStep, forwardStep);
            }
            if (this.timeSinceLastExplosion >= this.secondsBetweenExplosions)
            {
                this.enemyBase.ShowVisualEffect();
                this.timeSinceLastExplosion = 0f;
                // A new random gap after each effect keeps the explosions irregular.
                this.secondsBetweenExplosions = UnityEngine.Random.Range(0.2f, 0.6f);
            }
            this.timeSinceLastExplosion += UnityEngine.Time.deltaTime;
        }
        else
        {
            float shipSpeed = this.enemyBase.GetShipSpeed();
            if (shipSpeed > 0f)
            {
                float step = 1.1f * UnityEngine.Time.deltaTime * shipSpeed;
                if (this.movesWeirdly)
                {
                    base.transform.Translate(step, 0f, 0f);
                }
                else
                {
                    base.transform.Translate(0f, 0f, step);
                }
            }
            // Braking starts once the ship passes its halt depth and runs only for the ramp
            // window. currSlowDownTime is the same timer JuggernautBeaten resets.
            if (base.transform.position.z >= this.stoopLimit && this.currSlowDownTime < this.slowDownTime)
            {
                shipSpeed = UnityEngine.Mathf.Lerp(this.orgSpeed, 0f, this.currSlowDownTime / this.slowDownTime);
                this.enemyBase.SetShipSpeed(shipSpeed);
                this.currSlowDownTime += UnityEngine.Time.deltaTime;
                if (this.currSlowDownTime >= this.slowDownTime)
                {
                    // The lerp's last sample can stay just above zero, so speed is pinned to
                    // exactly 0. That also makes the movement branch above skip from then on.
                    this.enemyBase.SetShipSpeed(0f);
                }
            }
            this.Fire();
        }
    }
    public void JuggernautBeaten()
    {
        GameController.Current.audio.PlayOneShot(this.enemyBase.PickBlowUpSound());
        this.beaten = true;
        this.secondsBetweenExplosions = UnityEngine.Random.Range(0.2f, 0.6f);
        this.currSlowDownTime = 0f;
    }
    private void Fire()
    {
        // Each timer fires once it reaches its interval and then restarts. The missile timer
        // starts at 0, so the first missile comes one interval after the first call.
        if (this.timeSinceLastBullet >= this.secondsBetweenBullets)
        {
            this.ShootBullet(1);
            this.timeSinceLastBullet = 0f;
        }
        this.timeSinceLastBullet += UnityEngine.Time.deltaTime;
        if (this.timeSinceLastMissile >= this.secondsBetweenMissiles)
        {
            this.ShootMissile(1);
            this.timeSinceLastMissile = 0f;
        }
        this.timeSinceLastMissile += UnityEngine.Time.deltaTime;
    }
}
