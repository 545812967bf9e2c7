/*
 * Shuttles the object between the from and to transforms in 2D, turning back whenever it comes
 * within 0.01 units of its current target; each frame moves it a fixed step.
 */
using UnityEngine;

public class MoveToAndReturn : MonoBehaviour
{
    public Transform from, to;
    bool go = true;
    public float speed = 1.5f;

    float rate;
    void Start()
    {
        // The step is scaled to a 720-pixel-high screen: at 1080 pixels rate is 1.5, so the
        // default speed of 1.5 moves 2.25 units per frame.
        rate = Screen.height / 720f;
    }
    void Update()
    {
        if (go)
        {
            if (Vector2.Distance(transform.position, to.position) > 0.01f)
            {
                transform.position = Vector2.MoveTowards(transform.position, to.position, speed * rate);
            }
            else
            {
                go = false;
            }
        }
        else
        {
            if (Vector2.Distance(transform.position, from.position) > 0.01f)
            {
                transform.position = Vector2.MoveTowards(transform.position, from.position, speed * rate);
            }
            else
            {
                go = true;
            }
        }
    }
}
