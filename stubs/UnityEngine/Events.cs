// Stand-in for the Unity engine's events (UnityEngine.Events), for running the project's scripts outside Unity.
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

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
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => AddCall(call);
        public void Invoke() => ((UnityAction)Calls)?.Invoke();
    }
}
