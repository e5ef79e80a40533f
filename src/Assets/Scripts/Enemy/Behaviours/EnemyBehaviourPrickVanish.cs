using UnityEngine;
public class EnemyBehaviourPrickVanish : EnemyBehaviourBase
{
    private float contractTime = 0.2f;
    private float expandTime = 0.5f;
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
        this.timeSinceLastBullet = 500f;
        this.stoopLimit = stoopLimit;
        this.originalScale = base.transform.localScale;
        this.baseSpeed = this.enemyBase.GetShipSpeed();
    }
    public override void ResolveBehaviour()
    {
        this.ResolveCollision(CollisionResolveType.xAxis);
        if (this.enemyBase.IsUnderAttack())
        {
            this.prick = true;
            this.enemyBase.SetIsUnderAttack(false);
        }
        if (this.currCheckOutScreenTime > this.checkOutScreenTime && !this.overrideExit)
        {
            Vector3 vector = GameController.Camera.WorldToViewportPoint(base.transform.position);
            if (vector.x < 0.05f || vector.x > 0.95f)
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
                float num = UnityEngine.Mathf.Lerp(this.startAtSpeed, 90f, this.currSpeedUpTime / this.speedUpTime);
                this.enemyBase.SetShipSpeed(num);
                this.currSpeedUpTime += UnityEngine.Time.deltaTime;
            }
            float num2 = 1.1f * UnityEngine.Time.deltaTime * this.enemyBase.GetShipSpeed();
            base.transform.Translate(0f, 0f, num2);
            return;
        }
        if ((double)this.lifeTime > 30.0)
        {
            this.overrideExit = true;
        }
        this.lifeTime += UnityEngine.Time.deltaTime;
        float num3 = this.enemyBase.GetShipSpeed();
        if (base.transform.position.z >= this.stoopLimit || this.settled)
        {
            if (num3 > 5f)
            {
                num3 = UnityEngine.Mathf.Lerp(this.baseSpeed, 0f, this.breakTime);
                this.breakTime += UnityEngine.Time.deltaTime;
                this.enemyBase.SetShipSpeed(num3);
                this.prick = false;
            }
            else if (this.prick)
            {
                if (this.currContractTime < this.contractTime)
                {
                    Vector3 localScale = Vector3.Lerp(this.originalScale, new Vector3(0f, 0f, 0f), this.currContractTime / this.contractTime);
                    base.transform.localScale = localScale;
                    this.currContractTime += UnityEngine.Time.deltaTime;
                    if (this.currContractTime >= this.contractTime)
                    {
                        this.PickNewSpot();
                    }
                }
                else if (this.currExpandTime < this.expandTime)
                {
                    Vector3 localScale2 = Vector3.Lerp(new Vector3(0f, 0f, 0f), this.originalScale, this.currExpandTime / this.expandTime);
                    base.transform.localScale = localScale2;
                    this.currExpandTime += UnityEngine.Time.deltaTime;
                }
                else
                {
                    this.prick = false;
                    this.currContractTime = 0f;
                    this.currExpandTime = 0f;
                }
            }
            else
            {
                this.settled = true;
                if (this.timeSinceLastBullet > this.secondsBetweenBullets)
                {
                    this.timeSinceLastBullet = 0f;
                    this.ShootBullet(2);
                }
                this.timeSinceLastBullet += UnityEngine.Time.deltaTime;
            }
        }
        if (num3 > 5f)
        {
            float num4 = 1.1f * UnityEngine.Time.deltaTime * num3;
            base.transform.Translate(0f, 0f, num4);
        }
    }
    private void PickNewSpot()
    {
        float num = -90f;
        float maxExclusive = 80f;
        float num2 = -350f;
        float maxExclusive2 = -20f;
        float x = UnityEngine.Random.Range(num, maxExclusive);
        float z = UnityEngine.Random.Range(num2, maxExclusive2);
        Vector3 vector = new Vector3(x, base.transform.position.y, z);
        GameObject[] array = GameObject.FindGameObjectsWithTag("Enemy_10_1");
        for (int i = 0; this.GetNearest(array, vector) < 30f && i < 100; i++)
        {
            x = UnityEngine.Random.Range(num, maxExclusive);
            z = UnityEngine.Random.Range(num2, maxExclusive2);
            vector = new Vector3(x, base.transform.position.y, z);
        }
        base.transform.position = vector;
    }
    private float GetNearest(GameObject[] others, Vector3 testPos)
    {
        float num = 999f;
        GameObject[] array = others;
        for (int i = 0; i < array.Length; i++)
        {
            GameObject gameObject = array[i];
            float num2 = Vector3.Distance(gameObject.transform.position, testPos);
            if (num2 < num)
            {
                num = num2;
            }
        }
        return num;
    }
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
