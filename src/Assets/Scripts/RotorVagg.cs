/*
 * Rolls this object toward 45 degrees left or right in proportion to how far
 * SpaceShipControl.Current still is from its desired x position, reaching full roll at 50. When
 * that ship is inactive or exiting, the distance decays so the roll eases back.
 */
using UnityEngine;

public class RotorVagg : MonoBehaviour
{
    private Quaternion comingFromRoll;
    private Quaternion leftRoll;
    private Quaternion rightRoll;
    private Quaternion normalRoll;

    private float lastX;
    private float lastDist;
    private float maxDist = 50f;

    void Start()
    {
        leftRoll = new Quaternion();
        leftRoll.eulerAngles = new Vector3(0f, 180f, -45f);
        rightRoll = new Quaternion();
        rightRoll.eulerAngles = new Vector3(0f, 180f, 45f);
        normalRoll = new Quaternion();
        normalRoll.eulerAngles = new Vector3(0f, 180f, 0f);
    }

    void Update()
    {
        float currDist = SpaceShipControl.Current.GetXDistToDesiredPosition();

        if (!SpaceShipControl.Current.Activated || SpaceShipControl.Current.ExitScene)
        {
            if (lastDist > maxDist)
                lastDist = maxDist;
            // Decays 24 units per second from at most 50, so a full roll fades in about two
            // seconds.
            currDist = lastDist - (Time.deltaTime * 24f);
        }
        lastDist = currDist;
        if (currDist > 0.000001f)
        {
            Quaternion target = new Quaternion();

            // A decrease in x since the last frame rolls left. A distance of 25 gives t = 0.5,
            // about 22.5 degrees; Slerp clamps t, so anything beyond 50 stays at 45.
            if (lastX > transform.position.x)
                target = Quaternion.Slerp(normalRoll, leftRoll, (currDist / maxDist));
            else
                target = Quaternion.Slerp(normalRoll, rightRoll, (currDist / maxDist));

            transform.rotation = target;
        }
        lastX = transform.position.x;
    }
}
