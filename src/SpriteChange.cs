/*
 * Pulses the object's scale and CanvasGroup alpha in fixed per-frame steps, and OnEnable resets
 * scale to 1, alpha to startAlpha and both directions. Scale grows to 1 + sizeLimit, then either
 * shrinks back to 1 and stops or, with Loop, swings between 1 - sizeLimit and 1 + sizeLimit. Alpha
 * rises to 1, then either stops or, with Loop, falls to 0 and rises again. Both animations share
 * the stop flag, so whichever finishes first halts both.
 */
using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class SpriteChange : MonoBehaviour
{
    public float upChange = 0.02f;
    public float sizeChange = 0.01f;
    public bool size = true;
    CanvasGroup cg;
    Transform target;
    bool upAlpha;
    bool upSize;
    public bool alpha;
    public bool Loop;
    public float sizeLimit = 0.1f;
    bool stop;
    public float startAlpha;
    void OnEnable()
    {
        cg = transform.GetComponent<CanvasGroup>();
        target = transform;
        upAlpha = alpha;
        upSize = size;
        stop = false;
        if (alpha)
        {
            cg.alpha = startAlpha;
        }
        transform.localScale = Vector3.one;
    }
    void Update()
    {
        if (stop)
        {
            return;
        }
        if (alpha)
        {
            Alpha();
        }


        if (size)
        {
            Size();
        }
    }

    private void Size()
    {
        if (upSize)
        {
            // With sizeChange 0.01 and sizeLimit 0.1, growing from 1 to 1.1 takes about ten
            // frames.
            if (transform.localScale.x < 1 + sizeLimit)
            {
                transform.localScale += new Vector3(sizeChange, sizeChange, sizeChange);
            }
            else
            {
                upSize = false;
            }
            return;
        }
        if (!Loop)
        {
            if (transform.localScale.x > 1)
            {
                transform.localScale += new Vector3(-sizeChange, -sizeChange, -sizeChange);
            }
            else
            {
                stop = true;
                transform.localScale = Vector3.one;
                return;
            }
            return;



        }
        if (transform.localScale.x > 1 - sizeLimit)
        {
            transform.localScale += new Vector3(-sizeChange, -sizeChange, -sizeChange);
        }
        else
        {
            // This branch is reached while shrinking, when upSize is false, so the toggle turns
            // growth back on at the lower bound.
            upSize = !upSize;
        }
    }

    private void Alpha()
    {
        if (upAlpha)
        {
            if (cg.alpha < 1f)
            {
                cg.alpha += upChange;

            }
            else
            {
                if (!Loop)
                {
                    stop = true;
                }
                else
                {
                    upAlpha = false;
                }

            }
        }
        else
        {
            if (cg.alpha > 0)
            {
                cg.alpha -= upChange;
            }
            else
            {
                upAlpha = true;
            }
        }
    }
    /// <summary>
    /// Sets the alpha direction directly: false makes it fade toward 0 from the next frame, after
    /// which it rises again.
    /// </summary>
    public void SetUpAlpha(bool up)
    {
        upAlpha = up;
    }
}
