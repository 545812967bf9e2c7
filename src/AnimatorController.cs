/*
 * Pushes one animator parameter to every Animator in the animators array from a single string of
 * the form key,value, where a comma or semicolon separates the two parts; one extra method flips a
 * GameObject between active and inactive.
 */
using UnityEngine;

public class AnimatorController : MonoBehaviour
{
    public Animator[] animators;

    public void SwapVisibility(GameObject obj)
    {
        obj.SetActive(!obj.activeSelf);
    }

    public void SetFloat(string parameter = "key,value")
    {
        char[] separators = new char[] { ',', ';' };
        var parts = parameter.Split(separators);
        string key = parts[0];
        float value = (float)System.Convert.ToDouble(parts[1]);
        Debug.Log(key + " " + value.ToString());
        foreach (var animator in animators)
        {
            animator.SetFloat(key, value);
        }
    }

    public void SetInt(string parameter = "key,value")
    {
        char[] separators = new char[] { ',', ';' };
        var parts = parameter.Split(separators);
        string key = parts[0];
        int value = System.Convert.ToInt32(parts[1]);
        Debug.Log(key + " " + value.ToString());
        foreach (var animator in animators)
        {
            animator.SetInteger(key, value);
        }
    }

    public void SetBool(string parameter = "key,value")
    {
        char[] separators = new char[] { ',', ';' };
        var parts = parameter.Split(separators);
        string key = parts[0];
        // Convert.ToBoolean accepts only True or False in any letter case; any other text throws
        // FormatException.
        bool value = System.Convert.ToBoolean(parts[1]);
        Debug.Log(key + " " + value.ToString());
        foreach (var animator in animators)
        {
            animator.SetBool(key, value);
        }
    }

    public void SetTrigger(string parameter = "key,value")
    {
        char[] separators = new char[] { ',', ';' };
        // Only parts[0] is read, so "Jump" and "Jump,anything" both fire the Jump trigger.
        var parts = parameter.Split(separators);
        string key = parts[0];
        Debug.Log(key);
        foreach (var animator in animators)
        {
            animator.SetTrigger(key);
        }
    }

}
