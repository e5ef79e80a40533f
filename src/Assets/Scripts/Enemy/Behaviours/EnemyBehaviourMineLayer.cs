/*
 * Drives an enemy that enters from a random side, slightly yawed, and flies forward. After passing
 * a random depth it swings its heading in timed steps while laying mines, then turns once more and
 * keeps that heading. Bullets fire on a fixed interval throughout. The phase field steps from 1 to
 * 4, and the two rotation fields are reused as the endpoints of each step's slerp, so the order in
 * which they are reassigned at each phase change matters. Forward motion is along local z, so each
 * rotation bends the path.
 */
using UnityEngine;
public class EnemyBehaviourMineLayer : EnemyBehaviourBase
{
    private Quaternion startRotation;
    private Quaternion backRotation;
    private float currRotateTime;
    private float shift;
    private bool stoopAchieved;
    private float secondsBetweenMines;
    private float timeSinceLastMine;
    private bool layMines;
    private int phase = 1;
    private float rotateTime = 6f;
    public EnemyBehaviourMineLayer(EnemyBase behav, float secondsBetweenBullets, float secondsBetweenMines) : base(behav)
    {
        // Integer Random.Range gives a halt depth from -300 to -201.
        this.stoopLimit = UnityEngine.Random.Range(-300, -200);
        this.secondsBetweenBullets = secondsBetweenBullets;
        this.secondsBetweenMines = secondsBetweenMines;
        // Both timers start far past any interval, so the first bullet fires at once and the first
        // mine drops as soon as laying begins.
        this.timeSinceLastBullet = 500f;
        this.timeSinceLastMine = 500f;
        float sidePick = UnityEngine.Random.Range(0f, 1f);
        Vector3 position = this.enemyBase.gameObject.transform.position;
        Quaternion rotation = base.transform.rotation;
        // The side is a coin flip: either x 100 with shift -1 and yaw lowered by 1 degree, or x
        // -100 with shift +1 and yaw raised by 1 degree.
        if (sidePick >= 0.5f)
        {
            this.enemyBase.gameObject.transform.position = new Vector3(100f, position.y, position.z);
            this.shift = -1f;
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y - 1f, rotation.eulerAngles.z);
        }
        else
        {
            this.enemyBase.gameObject.transform.position = new Vector3(-100f, position.y, position.z);
            this.shift = 1f;
            rotation.eulerAngles = new Vector3(rotation.eulerAngles.x, rotation.eulerAngles.y + 1f, rotation.eulerAngles.z);
        }
        base.transform.rotation = rotation;
        this.startRotation = this.enemyBase.gameObject.transform.rotation;
        // Target for phase 1: the start rotation with its yaw set to 0.
        this.backRotation.eulerAngles = new Vector3(this.startRotation.eulerAngles.x, 0f, this.startRotation.eulerAngles.z);
    }
    public override void ResolveBehaviour()
    {
        this.ResolveCollision(CollisionResolveType.xAxis);
        // stoopAchieved latches, so the sequence keeps running even if z later drops below the
        // limit.
        if (base.transform.position.z >= this.stoopLimit || this.stoopAchieved)
        {
            this.stoopAchieved = true;
            if (this.phase == 1)
            {
                this.layMines = true;
                base.transform.rotation = Quaternion.Slerp(this.startRotation, this.backRotation, this.currRotateTime / this.rotateTime);
                this.currRotateTime += UnityEngine.Time.deltaTime;
                if (this.currRotateTime >= this.rotateTime)
                {
                    this.currRotateTime = 0f;
                    this.phase = 2;
                    // Moves the turn-back point 1.2 degrees past zero in the shift direction, and
                    // phase 2 slerps from this shifted rotation back to the start rotation.
                    this.backRotation.eulerAngles = new Vector3(this.backRotation.eulerAngles.x, this.backRotation.eulerAngles.y + this.shift * 1.2f, this.backRotation.eulerAngles.z);
                }
            }
            else if (this.phase == 2)
            {
                base.transform.rotation = Quaternion.Slerp(this.backRotation, this.startRotation, this.currRotateTime / this.rotateTime);
                this.currRotateTime += UnityEngine.Time.deltaTime;
                if (this.currRotateTime >= this.rotateTime)
                {
                    this.layMines = false;
                    this.currRotateTime = 0f;
                    // The last turn is faster: 6 seconds times 0.7 gives 4.2.
                    this.rotateTime *= 0.7f;
                    this.phase = 3;
                    // From here on, backRotation holds the origin and startRotation holds the
                    // target, which is 10 degrees further in the shift direction.
                    this.backRotation = base.transform.rotation;
                    this.startRotation.eulerAngles = new Vector3(this.backRotation.eulerAngles.x, this.backRotation.eulerAngles.y + this.shift * 10f, this.backRotation.eulerAngles.z);
                }
            }
            else if (this.phase == 3)
            {
                base.transform.rotation = Quaternion.Slerp(this.backRotation, this.startRotation, this.currRotateTime / this.rotateTime);
                this.currRotateTime += UnityEngine.Time.deltaTime;
                if (this.currRotateTime >= this.rotateTime)
                {
                    // Phase 4 has no branch, so the final heading is held.
                    this.phase = 4;
                }
            }
            // Mines drop only while layMines is set, which is during phases 1 and 2. The timer
            // keeps counting otherwise.
            if (this.timeSinceLastMine > this.secondsBetweenMines && this.layMines)
            {
                this.timeSinceLastMine = 0f;
                this.ShootMissile(2);
                this.enemyBase.ShowVisualEffect();
            }
            this.timeSinceLastMine += UnityEngine.Time.deltaTime;
        }
        if (this.timeSinceLastBullet > this.secondsBetweenBullets)
        {
            this.timeSinceLastBullet = 0f;
            this.ShootBullet(2);
        }
        this.timeSinceLastBullet += UnityEngine.Time.deltaTime;
        base.transform.Translate(0f, 0f, 1.1f * UnityEngine.Time.deltaTime * this.enemyBase.GetShipSpeed());
    }
}
