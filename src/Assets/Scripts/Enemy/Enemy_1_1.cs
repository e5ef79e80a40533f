/*
 * Sets a class 1 enemy's mass and speed, then lets a straight-line behaviour move it on each
 * unpaused frame.
 */
using UnityEngine;

public class Enemy_1_1 : EnemyBase
{
    void Start()
    {
        base.Start();

        shipClass = 1;
        mass = 40;
        shipSpeed = 130;

        behaviour = new EnemyBehaviourStraight(this);
    }
    protected override void Update()
    {
        if(HUDManager.Paused)
            return;

        base.Update();
        behaviour.ResolveBehaviour();
    }
}
