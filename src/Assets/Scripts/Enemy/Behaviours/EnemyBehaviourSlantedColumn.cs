using System;
using System.Collections.Generic;
using UnityEngine;
public class EnemyBehaviourSlantedColumn : EnemyBehaviourBase
{
    private const float SLANTED_COLUMN_ROTATION = 350f;
    private bool master;
    private static bool lastSide;
    private List<GameObject> others;
    private float startRot;
    private float currRotTime;
    private float desiredEndPitch = 359.5f;
    private float rotTime = 13f;
    private float rotateSpeed = 80f;
    public EnemyBehaviourSlantedColumn(EnemyBase behav, string tagName, float secondsBetweenBullets) : base(behav)
    {
        this.secondsBetweenBullets = secondsBetweenBullets;
        int num = GameObject.FindGameObjectsWithTag(tagName).Length;
        if (num <= 1)
        {
            this.master = true;
        }
        if (this.master)
        {
            this.enemyBase.transform.position = new Vector3(-1000f, -1000f, -1000f);
            this.others = new List<GameObject>();
            this.SpawnOthers();
        }
        this.startRot = this.enemyBase.transform.rotation.eulerAngles.y;
        if (this.startRot < 180f)
        {
            this.desiredEndPitch = 0.5f;
        }
    }
    private void SpawnOthers()
    {
        Quaternion quaternion = default(Quaternion);
        quaternion.eulerAngles = new Vector3(0f, 350f, 0f);

        if (EnemyBehaviourSlantedColumn.lastSide)
        {
            EnemyBehaviourSlantedColumn.lastSide = false;
        }
        else
        {
            EnemyBehaviourSlantedColumn.lastSide = true;
        }
        float num = 120f;
        if (EnemyBehaviourSlantedColumn.lastSide)
        {
            num = -num;
            quaternion.eulerAngles = new Vector3(0f, -350f, 0f);
        }
        float num2 = -1030f;
        int num3 = UnityEngine.Random.Range(5, 10);
        for (int i = 0; i < num3; i++)
        {
            Vector3 position = new Vector3(num, 0f, num2);
            GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(this.enemyBase.gameObject, position, quaternion);
            this.others.Add(gameObject);
            num += 20f;
            if (EnemyBehaviourSlantedColumn.lastSide)
            {
                num -= 40f;
                EnemyBase enemyBase = (EnemyBase)gameObject.GetComponent(typeof(EnemyBase));
                enemyBase.SetLeftSlant(true);
            }
            num2 -= 130f;
        }
    }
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
                this.currRotTime = 999f;
                if (this.enemyBase.GetTimeSinceLastAttack() > 20f)
                {
                    this.enemyBase.SetIsUnderAttack(false);
                }
                if (this.leftSlant)
                {
                    float num = base.transform.rotation.eulerAngles.y;
                    num -= UnityEngine.Time.deltaTime * this.rotateSpeed;
                    base.transform.eulerAngles = new Vector3(base.transform.eulerAngles.x, num, base.transform.eulerAngles.z);
                }
                else
                {
                    float num2 = base.transform.rotation.eulerAngles.y;
                    num2 += UnityEngine.Time.deltaTime * this.rotateSpeed;
                    base.transform.eulerAngles = new Vector3(base.transform.eulerAngles.x, num2, base.transform.eulerAngles.z);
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
