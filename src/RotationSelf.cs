/*
 * Spins the object about one chosen axis, x, y or z, at speed degrees per second in the chosen
 * Space; the turn is scaled by frame time, so the spin does not depend on frame rate.
 */
using UnityEngine;

public class RotationSelf : MonoBehaviour
{

    public float speed = 20;

    public enum rotateEnum
    {
        x,
        y,
        z
    }
    public rotateEnum enu = rotateEnum.z;
    public Space space;
    void Update()
    {
        if (enu == rotateEnum.z)
        {
            transform.Rotate(new Vector3(0, 0, speed * Time.deltaTime), space);
        }
        else if (enu == rotateEnum.y)
        {
            transform.Rotate(new Vector3(0, speed * Time.deltaTime, 0), space);
        }
        else if (enu == rotateEnum.x)
        {
            transform.Rotate(new Vector3(speed * Time.deltaTime, 0, 0), space);
        }
    }
}
