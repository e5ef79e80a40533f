/*
 * Moves an enemy forward along local z, ramping its speed up from zero over one second. At a z
 * depth it brakes to a stop, charges a ball for three seconds and fires a missile. Each shot moves
 * the stop depth 90 to 149 units further along, so the cycle repeats until the depth reaches -10,
 * after which the ship flies on without stopping.
 */
using UnityEngine;

public class EnemyBehaviourCropStopDuster : EnemyBehaviourBase {

    float buildupTime = 3f;
    float currBuildupTime;

    float currStoopLimit;

    float breakTime;

    float accTime;

    float baseSpeed;

    Transform chargeBall;
    GameObject chargeBallExplosion;

    public EnemyBehaviourCropStopDuster(EnemyBase behav, Transform chargeBall, GameObject chargeBallExplosion) : base(behav) {

        // The first stop depth lies between -480 and -421.
        this.currStoopLimit = -570f + UnityEngine.Random.Range(90, 150);
        this.chargeBall = chargeBall;
        this.baseSpeed = enemyBase.GetShipSpeed();
        this.chargeBallExplosion = chargeBallExplosion;
    }

    public override void ResolveBehaviour() {
        this.ResolveCollision(CollisionResolveType.xAxis);
        float shipSpeed = enemyBase.GetShipSpeed();
        if (accTime < 1f) {
            accTime += Time.deltaTime;
            if (accTime >= 1f) {
                shipSpeed = baseSpeed;
            } else {
                shipSpeed = Mathf.Lerp(0f, baseSpeed, accTime);
            }
            enemyBase.SetShipSpeed(shipSpeed);
        }
        // After a shot the new depth is ahead of the ship, so the speed ramp runs before the next
        // brake. The z < 0 bound ends all stops once the ship passes zero.
        if (transform.position.z >= currStoopLimit && transform.position.z < 0f) {

            if (shipSpeed > 5f) {
                shipSpeed = Mathf.Lerp(baseSpeed, 0f, breakTime);
                breakTime += Time.deltaTime;   
                enemyBase.SetShipSpeed(shipSpeed);
            } else {
                this.blockCollAvoid = true;
                currBuildupTime += Time.deltaTime;
                if (currBuildupTime < buildupTime) {
                    float timeProg = currBuildupTime / buildupTime;

                    float sineProg = Mathfx.Sinerp(0f, 1f, timeProg);
                    // Sinerp eases both the ball's scale, up to 1.885489, and its spin, up to 362
                    // degrees per second.
                    this.chargeBall.localScale = Vector3.Lerp(new Vector3(0f, 0f, 0f), new Vector3(1.885489f, 1.885489f, 1.885489f), sineProg);

                    float rotSpeed = Mathfx.Sinerp(0, 362, timeProg);
                    this.chargeBall.Rotate(rotSpeed * Time.deltaTime, rotSpeed * Time.deltaTime, rotSpeed * Time.deltaTime);

                } else {                 
                    ShootMissile(1);
                    GameObject chargeBallExplosion = (GameObject)GameObject.Instantiate(this.chargeBallExplosion, this.chargeBall.position, Quaternion.identity);
                    GameObject.Destroy(chargeBallExplosion, 2f);
                    this.chargeBall.localScale = new Vector3(0f, 0f, 0f);
                    this.currStoopLimit += UnityEngine.Random.Range(90, 150);
                    if(this.currStoopLimit >= -10f) {
                        // The value 999 fails the z < 0 test, so no further stop occurs: for
                        // example, depths -450, -330, -220, -100, then 20 becomes 999.
                        this.currStoopLimit = 999f;
                    }
                    // Zeroing all three timers restarts the ramp from zero and rearms braking for
                    // the next stop.
                    this.accTime = 0f;
                    this.currBuildupTime = 0f;
                    this.breakTime = 0f;
                }
            }
        }

        if (shipSpeed > 5f) {
            float dist = Time.deltaTime * shipSpeed;
            transform.Translate(0, 0, dist);
        }
    }
}
