// Stand-in for the Unity engine's events (UnityEngine.Events), for running the project's scripts outside Unity.
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    /// <summary>
    /// Holds the listeners added at run time. They live in a delegate field, so a cloned object
    /// (Object.Instantiate) gets an event without them, as in Unity. Invoke runs the listeners present
    /// when it starts; one that throws stops the rest and the exception reaches the caller.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        Delegate calls;

        protected Delegate Calls => calls;

        protected void AddCall(Delegate call)
        {
            if (call == null) throw new ArgumentNullException(nameof(call));
            calls = Delegate.Combine(calls, call);
        }

        /// <summary>Removes every registration of the listener, as Unity does.</summary>
        protected void RemoveCall(Delegate call) => calls = Delegate.RemoveAll(calls, call);

    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        public void RemoveListener(UnityAction call) => RemoveCall(call);
        public void Invoke() => ((UnityAction)Calls)?.Invoke();
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
        public void Invoke(T0 arg0) => ((UnityAction<T0>)Calls)?.Invoke(arg0);
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1) => ((UnityAction<T0, T1>)Calls)?.Invoke(arg0, arg1);
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) => ((UnityAction<T0, T1, T2>)Calls)?.Invoke(arg0, arg1, arg2);
    }

    [Serializable]
    public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) => AddCall(call);
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) => RemoveCall(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) => ((UnityAction<T0, T1, T2, T3>)Calls)?.Invoke(arg0, arg1, arg2, arg3);
    }
}
