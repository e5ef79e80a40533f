/*
 * Class 2 enemy with a fixed mass and speed that moves under a straight-line behaviour while the
 * game is unpaused.
 */
using UnityEngine;

public class Enemy_2_1 : EnemyBase
{
    void Start()
    {
        base.Start();

        shipClass = 2;
        mass = 40;
        shipSpeed = 100;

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
