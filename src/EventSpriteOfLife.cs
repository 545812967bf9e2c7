/*
 * Lets an object that is not a MonoBehaviour hook into a GameObject's lifecycle. Awake, OnEnable,
 * Start and OnDestroy each invoke their public Action when one is set. SetClass connects Awake to
 * a public method named Awake on the given object and also calls that method at once.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class EventSpriteOfLife : MonoBehaviour
{
    public Action onAwakeAct;
    public Action onEnable;
    public Action onStartAct;
    public Action onDestroy;
    /// <summary>
    /// The methods of the type last given to SetClass.
    /// </summary>
    static List<MethodInfo> methods = new List<MethodInfo>();
    public void SetClass(object obj, Type t)
    {
        methods = new List<MethodInfo>(t.GetMethods());
        // GetMethods() lists only public methods, so a private Awake on the given type is not
        // found, and Find then returns null.
        var awake = methods.Find(m => m.Name == "Awake");
        onAwakeAct = () =>
        {
            awake.Invoke(obj, null);
        };
        
        if (awake != null)
        {
            awake.Invoke(obj, null);
        }
    }
    /// <summary>
    /// Unity calls Awake once, when the component is created. A SetClass call made after that point
    /// does not go through this method.
    /// </summary>
    void Awake()
    {
        onAwakeAct?.Invoke();
    }

    private void OnEnable()
    {
        onEnable?.Invoke();
    }

    void Start()
    {
        onStartAct?.Invoke();
    }

    private void OnDestroy()
    {
        onDestroy?.Invoke();
    }
}
