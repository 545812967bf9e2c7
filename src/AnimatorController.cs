using UnityEngine;

public class AnimatorController : MonoBehaviour
{
    public Animator[] animators;

    public void SwapVisibility(GameObject obj)
    {
        obj.SetActive(!obj.activeSelf);
    }

    /// <summary>
    /// Takes a single "name,value" string because UI events pass only one argument; ',' and ';'
    /// both separate.
    /// </summary>
    public void SetFloat(string parameter = "key,value")
    {
        char[] c = new char[] { ',', ';' };
        var pas = parameter.Split(c);
        string key = pas[0];
        // The value goes through Convert, which follows the current culture, so decimal separators
        // depend on locale; a missing value throws.
        float value = (float)System.Convert.ToDouble(pas[1]);
        Debug.Log(key + " " + value.ToString());
        // Every animator receives the same parameter.
        foreach (var i in animators)
        {
            i.SetFloat(key, value);
        }
    }

    public void SetInt(string parameter = "key,value")
    {
        char[] c = new char[] { ',', ';' };
        var pas = parameter.Split(c);
        string key = pas[0];
        int value = (int)System.Convert.ToInt32(pas[1]);
        Debug.Log(key + " " + value.ToString());
        foreach (var i in animators)
        {
            i.SetInteger(key, value);
        }
    }

    public void SetBool(string parameter = "key,value")
    {
        char[] c = new char[] { ',', ';' };
        var pas = parameter.Split(c);
        string key = pas[0];
        bool value = (bool)System.Convert.ToBoolean(pas[1]);
        Debug.Log(key + " " + value.ToString());
        foreach (var i in animators)
        {
            i.SetBool(key, value);
        }
    }

    /// <summary>
    /// Only the name is used; anything after the separator is ignored.
    /// </summary>
    public void SetTrigger(string parameter = "key,value")
    {
        char[] c = new char[] { ',', ';' };
        var pas = parameter.Split(c);
        string key = pas[0];
        Debug.Log(key);
        foreach (var i in animators)
        {
            i.SetTrigger(key);
        }
    }

}
