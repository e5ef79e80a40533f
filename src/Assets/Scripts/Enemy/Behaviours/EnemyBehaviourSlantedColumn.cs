/*
 * Spawns and flies a diagonal column of enemies. The first instance, found when at most one object
 * carries its tag, becomes a hidden master. The master clones its own GameObject into 5 to 9
 * column members and destroys itself once all of them are gone. Each member flies forward along
 * local z and, after crossing z -630, straightens its yaw toward zero over 13 seconds. When under
 * attack it spins instead, and fires only while facing within 20 degrees of zero yaw. A static
 * flag alternates the side on which successive columns appear.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class EnemyBehaviourSlantedColumn : EnemyBehaviourBase
{
    private const float SLANTED_COLUMN_ROTATION = 350f;
    private bool master;
    /// <summary>
    /// Shared by every instance, so each new column appears on the opposite side from the previous
    /// one.
    /// </summary>
    private static bool lastSide;
    /// <summary>
    /// Created only for the master, this holds the spawned clones.
    /// </summary>
    private List<GameObject> others;
    private float startRot;
    private float currRotTime;
    private float desiredEndPitch = 359.5f;
    private float rotTime = 13f;
    private float rotateSpeed = 80f;
    public EnemyBehaviourSlantedColumn(EnemyBase behav, string tagName, float secondsBetweenBullets) : base(behav)
    {
        this.secondsBetweenBullets = secondsBetweenBullets;
        if (GameObject.FindGameObjectsWithTag(tagName).Length <= 1)
        {
            this.master = true;
        }
        if (this.master)
        {
            // Parks the master far away, since its only job is to supervise the column.
            this.enemyBase.transform.position = new Vector3(-1000f, -1000f, -1000f);
            this.others = new List<GameObject>();
            this.SpawnOthers();
        }
        this.startRot = this.enemyBase.transform.rotation.eulerAngles.y;
        // Picks the end yaw on the same side of 0 as the start, so the lerp does not sweep the
        // long way round. A start of 10 ends at 0.5, and a start of 350 ends at 359.5.
        if (this.startRot < 180f)
        {
            this.desiredEndPitch = 0.5f;
        }
    }
    private void SpawnOthers()
    {
        Quaternion rotation = default(Quaternion);
        rotation.eulerAngles = new Vector3(0f, SLANTED_COLUMN_ROTATION, 0f);

        if (EnemyBehaviourSlantedColumn.lastSide)
        {
            EnemyBehaviourSlantedColumn.lastSide = false;
        }
        else
        {
            EnemyBehaviourSlantedColumn.lastSide = true;
        }
        // Right-side columns start at x 120 with yaw 350 and step 20 further out per member.
        // Left-side columns start at -120 with yaw -350 and a net step of -20 (plus 20, then minus
        // 40). Each member sits 130 units further back in z, starting at -1030.
        float x = 120f;
        if (EnemyBehaviourSlantedColumn.lastSide)
        {
            x = -x;
            rotation.eulerAngles = new Vector3(0f, -SLANTED_COLUMN_ROTATION, 0f);
        }
        float z = -1030f;
        // Integer Random.Range excludes its maximum, so the column has 5 to 9 members.
        int count = UnityEngine.Random.Range(5, 10);
        for (int i = 0; i < count; i++)
        {
            Vector3 position = new Vector3(x, 0f, z);
            GameObject other = (GameObject)UnityEngine.Object.Instantiate(this.enemyBase.gameObject, position, rotation);
            this.others.Add(other);
            x += 20f;
            if (EnemyBehaviourSlantedColumn.lastSide)
            {
                x -= 40f;
                EnemyBase otherBase = (EnemyBase)other.GetComponent(typeof(EnemyBase));
                otherBase.SetLeftSlant(true);
            }
            z -= 130f;
        }
    }
    /// <summary>
    /// Destroyed Unity objects compare equal to null, so this returns true once every clone is
    /// gone, and also for an empty list.
    /// </summary>
    private bool CheckAllExpired()
    {
        bool result = true;
        foreach (GameObject current in this.others)
        {
            if (current != null)
            {
                result = false;
                break;
            }
        }
        return result;
    }
    public override void ResolveBehaviour()
    {
        // The master never moves or fires.
        if (this.master)
        {
            if (this.CheckAllExpired())
            {
                UnityEngine.Object.Destroy(this.enemyBase.gameObject);
            }
            return;
        }
        this.ResolveCollision(CollisionResolveType.xAxis);
        float z = UnityEngine.Time.deltaTime * this.enemyBase.GetShipSpeed();
        base.transform.Translate(0f, 0f, z);
        if (this.enemyBase.transform.position.z > -630f)
        {
            if (this.enemyBase.IsUnderAttack() && this.enemyBase.transform.position.z > -630f)
            {
                // Being under attack cancels the straightening lerp for good.
                this.currRotTime = 999f;
                // The flag is cleared only after 20 seconds without an attack, so the ship keeps
                // spinning until then.
                if (this.enemyBase.GetTimeSinceLastAttack() > 20f)
                {
                    this.enemyBase.SetIsUnderAttack(false);
                }
                if (this.leftSlant)
                {
                    float yaw = base.transform.rotation.eulerAngles.y;
                    // Spins at 80 degrees per second, with the direction set by the slant flag.
                    yaw -= UnityEngine.Time.deltaTime * this.rotateSpeed;
                    base.transform.eulerAngles = new Vector3(base.transform.eulerAngles.x, yaw, base.transform.eulerAngles.z);
                }
                else
                {
                    float yaw = base.transform.rotation.eulerAngles.y;
                    yaw += UnityEngine.Time.deltaTime * this.rotateSpeed;
                    base.transform.eulerAngles = new Vector3(base.transform.eulerAngles.x, yaw, base.transform.eulerAngles.z);
                }
            }
            if (this.currRotTime <= this.rotTime)
            {
                float y = Mathf.Lerp(this.startRot, this.desiredEndPitch, this.currRotTime / this.rotTime);
                Quaternion rotation = default(Quaternion);
                rotation.eulerAngles = new Vector3(this.enemyBase.transform.rotation.eulerAngles.x, y, this.enemyBase.transform.rotation.eulerAngles.z);
                this.enemyBase.transform.rotation = rotation;
            }
            this.currRotTime += UnityEngine.Time.deltaTime;
        }
        // A shot needs both a heading within 20 degrees of zero yaw and the under-attack flag. At
        // 80 degrees per second, a spinning ship crosses that 40-degree window in half a second on
        // each turn.
        if (base.transform.rotation.eulerAngles.y > 340f || base.transform.rotation.eulerAngles.y < 20f)
        {
            if (this.timeSinceLastBullet >= this.secondsBetweenBullets && this.enemyBase.IsUnderAttack())
            {
                this.ShootBullet(2);
                this.timeSinceLastBullet = 0f;
            }
        }
        this.timeSinceLastBullet += UnityEngine.Time.deltaTime;
    }
}
