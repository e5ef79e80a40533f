/*
 * Drives a three-part boss ship whose structure parts, connectors and per-part turrets are looked
 * up by child name in Start and handed to a break-apart behaviour. Each frame it advances that
 * behaviour, counts surviving parts about once a second and destroys itself when none remain, and
 * every 0.3 seconds picks the turret furthest along z as the front turret. The front turret tracks
 * the player, and the other turrets ease back to the ship's starting rotation. ShowVisualEffect
 * must run before any front turret can be chosen, because it records the turret z positions that
 * GetFrontTurret compares against.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemy_19_2 : EnemyBase
{
    public GameObject missile;
    public GameObject bullet;

    public GameObject breakApartExplosion; // this is an explosion in which all parts break apart

    private Transform currFrontTurret = null;
    /// <summary>
    /// Starts far above checkFrontTurretTime, so the very first Update picks a front turret instead
    /// of waiting 0.3 seconds.
    /// </summary>
    private float checkFrontTurret = 999;
    private float checkFrontTurretTime = 0.3f;

    /// <summary>
    /// Recounted from the non-null entries of parts. Destroyed parts compare equal to null in
    /// Unity, so the list itself never shrinks.
    /// </summary>
    private int partsLeft;

    /// <summary>
    /// Ship rotation captured in Start; idle turrets slerp back to it.
    /// </summary>
    private Quaternion turrPointDown;

    List<Transform> parts;
    List<Transform> turrets;

    /// <summary>
    /// Turret z positions recorded by ShowVisualEffect. While this is null, GetFrontTurret always
    /// returns null.
    /// </summary>
    Dictionary<Transform, float> turretInitPositions;

    float currCheckDeadTime = 0f;
    float checkDeadTime = 1;

    // secondary connectors positions
    List<Transform> conns1;
    List<Transform> conns2;

    // lazily evaluated
    Dictionary<Transform, Transform> turretToShootTrans;

    void Start()
    {
        base.Start();
        shipClass = 19;
        mass = 140f;
        shipSpeed = 120f;
        shields = 1000000000;
        hull = 1000000000;

        bigShip = true;

        turrPointDown = transform.rotation;

        turretToShootTrans = new Dictionary<Transform, Transform>();

        parts = new List<Transform>();

        parts.Add(transform.Find("StructurePart1"));
        parts.Add(transform.Find("StructurePart2"));
        parts.Add(transform.Find("StructurePart3"));

        partsLeft = parts.Count;

        // populate secondary connectors
        conns1 = new List<Transform>(); // near part of structure 1 and 2
        conns2 = new List<Transform>(); // near part of structure 2 and 3

        // Collects Conn1 and Conn2 under parts[0] and parts[1]. ShowVisualEffect explodes them
        // only when both neighbouring parts still exist.
        for (int i = 1; i < 3; i++)
        {
            conns1.Add(parts[0].Find("Conn" + i));
        }

        for (int i = 1; i < 3; i++)
        {
            conns2.Add(parts[1].Find("Conn" + i));
        }

        turrets = new List<Transform>();

        foreach (Transform t in parts)
        {
            turrets.Add(t.Find("Turret"));
        }

        behaviour = new EnemyBehaviourBreakApart(this, parts);
    }


    protected override void Update()
    {
        if(HUDManager.Paused)
            return;

        base.Update();
        behaviour.ResolveBehaviour();

        // Checks survival about once a second rather than every frame. A part whose object was
        // destroyed reads as null here.
        if (currCheckDeadTime > checkDeadTime) {
            partsLeft = 0;

            foreach (Transform t in parts)
            {
                if (t != null)
                    partsLeft++;
            }

            if (partsLeft <= 0)
            {
                Destroy(gameObject);
                return;
            }

            currCheckDeadTime = 0;
        }

        currCheckDeadTime += Time.deltaTime;

        if(checkFrontTurret > checkFrontTurretTime)
        {
            Transform t = GetFrontTurret();
            if (currFrontTurret != t) {
                currFrontTurret = t;
            }
            checkFrontTurret = 0;
        }

        checkFrontTurret += Time.deltaTime;

        // The front turret turns toward the player ship at a rate of twice the frame time, half
        // the rate at which the other turrets return to turrPointDown.
        if(currFrontTurret != null)
        {
            
            Quaternion nextRot = Quaternion.LookRotation(SpaceShipControl.Current.transform.position - currFrontTurret.position);
            currFrontTurret.rotation = Quaternion.Slerp(currFrontTurret.rotation, nextRot, Time.deltaTime * 2);
        }

        foreach (Transform t in turrets)
        {
            if (t == null || t == currFrontTurret)
                continue;

            t.rotation = Quaternion.Slerp(t.rotation, turrPointDown, Time.deltaTime * 4);
        }
    }

    public override void ShowVisualEffect()
    {
        // Only turrets still alive now get a baseline, and the map is rebuilt on each call.
        turretInitPositions = new Dictionary<Transform, float>();

        foreach (Transform t in turrets)
        {
            if (t == null )
                continue;

            turretInitPositions[t] = t.position.z;
        }
        
        int dur = 7;

        // Explosions at a joint appear only if both parts it joins are alive. Each effect is
        // destroyed after dur seconds.
        if (parts[0] != null && parts[1] != null)
        {
            foreach (Transform t in conns1) {
                GameObject g = (GameObject)Instantiate(breakApartExplosion, t.position, t.rotation);
                Destroy(g, dur);
            }
        }

        if(parts[1] != null &&  parts[2] != null)
        {
            foreach (Transform t in conns2) {
                GameObject g = (GameObject)Instantiate(breakApartExplosion, t.position, t.rotation);
                Destroy(g, dur);
            }
        }
    }

    public override void OnElementBlowUp(Transform part)
    {
        // Each part gets an equal share of mass. parts.Count stays 3 because destroyed entries are
        // left in the list, so the share is 140 / 3, about 46.7.
        WreckageParticleBehaviour.SpreadWreckage(part.gameObject, mass / parts.Count);
    }

    Transform GetFrontTurret()
    {
        // Turrets at a z of -999 or below are never picked.
        float max = -999;
        Transform frontTurret = null;

        foreach (Transform t in turrets)
        {
            if (t == null)
                continue;

            if(t.position.z > max)
            {
                max = t.position.z;
                frontTurret = t;
            }
        }

        if(turretInitPositions == null)
            return null;

        if(frontTurret != null)
        {
            // While the turret is still within 0.1 of its recorded z, no front turret is reported.
            // Once it has drifted, for example from 50 to 49.8, it becomes the front turret.
            if (Mathf.Abs(turretInitPositions[frontTurret] - frontTurret.position.z) < 0.1f)
                return null;
        }

        return frontTurret;
    }

    public override void ShootMissile(int intensity)
    {
        if (currFrontTurret != null)
        {
            // Missiles spawn 0.3 above the front turret along its current aim; with no front
            // turret, nothing fires.
            Instantiate(missile, new Vector3(currFrontTurret.position.x,
                                             currFrontTurret.position.y + 0.3f,
                                             currFrontTurret.position.z),
                                             currFrontTurret.rotation);
        }
    }

    public override void ShootBullet(int intensity)
    {
        // Intensity 1 fires one bullet from every live turret except the front one. Any other
        // value fires only from the front turret.
        if (intensity == 1)
        {
            foreach (Transform t in turrets)
            {
                if (t != currFrontTurret && t != null)
                {
                    if (!turretToShootTrans.ContainsKey(t))
                    {
                        turretToShootTrans[t] = t.Find("Chute");
                    }

                    Instantiate(bullet, turretToShootTrans[t].position, t.rotation);
                }
            }
        }

        else
        {
            if (currFrontTurret != null)
            {
                if (!turretToShootTrans.ContainsKey(currFrontTurret))
                {
                    turretToShootTrans[currFrontTurret] = currFrontTurret.Find("Chute");
                }

                Instantiate(bullet, turretToShootTrans[currFrontTurret].position, currFrontTurret.rotation);
            }
        }
    }
}
