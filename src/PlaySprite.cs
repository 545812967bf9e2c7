/*
 * Plays the object's children as animation frames. OnEnable gathers and hides them, then after
 * playdelay seconds Update shows the next child every speed seconds. Normally one child shows at a
 * time; Add leaves earlier frames on so they build up. At the end it hides everything if
 * OnFinishHide is set, restarts if loop is set, or else calls the callback from SetCallBack.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlaySprite : MonoBehaviour
{
    public float playdelay;
    public List<GameObject> objs = new List<GameObject>();
    public float speed = 0.1f;
    public bool loop;
    public bool Add;
    float starttime;
    float now;
    int frame;
    public bool OnFinishHide;

    bool change;
    System.Action back;
    void OnEnable()
    {
        objs.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            objs.Add(transform.GetChild(i).gameObject);
            transform.GetChild(i).gameObject.SetActive(false);
        }
        change = false;
        starttime = Time.time;
        // Setting now back by speed lets the first Update after the delay step at once, without
        // waiting a further interval.
        now = Time.time - speed;
        frame = 0;
        // Without a playdelay frame 0 shows right away at enable, then Update steps on every speed
        // seconds.
        if (playdelay <= 0)
            Choose();
    }

    void Choose()
    {



        // At the end of the sequence OnFinishHide takes priority over loop and the callback. With
        // loop and no Add, frame resets to 0 and falls through to show the first child again.
        if (frame >= objs.Count)
        {
            if (OnFinishHide)
            {
                for (int i = 0; i < objs.Count; i++)
                {
                    objs[i].gameObject.SetActive(false);

                }
                return;
            }
            if (loop)
            {
                frame = 0;
                if (Add)
                {
                    for (int i = 0; i < objs.Count; i++)
                    {
                        objs[i].gameObject.SetActive(false);
                    }
                    // frame is -1 so the increment after this call makes the next frame 0, leaving one
                    // blank interval.
                    frame = -1;
                    return;
                }

            }
            else
            {
                // The end callback keeps firing on every later tick, because frame keeps growing.
                if (back != null)
                {
                    back();
                }

                return;
            }

        }
        for (int i = 0; i < objs.Count; i++)
        {
            if (!Add)
            {
                objs[i].gameObject.SetActive(false);
            }
        }

        // Example: speed 0.1 with 5 children shows frames 0 to 4 at 0.1-second steps, and the
        // sixth step reaches the end branch.
        objs[frame].gameObject.SetActive(true);

    }
    void Update()
    {
        // change latches once playdelay has passed, and only OnEnable resets it.
        if (!change && Time.time - starttime > playdelay)
        {
            change = true;
        }
        if (change && Time.time - now >= speed)
        {
            now = Time.time;
            Choose();
            frame++;
        }
    }

    public void SetCallBack(System.Action callBack)
    {
        back = callBack;
    }
}
