// Stand-in for the Unity engine's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaRunnable), a recording stand-in device, for running the project's scripts outside Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    /// <summary>One method call the code made on a Java object or class.</summary>
    public sealed class AndroidCall
    {
        public string className;
        public string method;
        public object[] args;

        public override string ToString() =>
            className + "." + method + "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a?.ToString() ?? "null")) + ")";
    }

    /// <summary>
    /// The stand-in phone, set up by the host or a test. It keeps the activity
    /// (com.unity3d.player.UnityPlayer.currentActivity), records every Java method call, runs runOnUiThread
    /// runnables at once, and answers calls from <see cref="answers"/> or its small model of the activity's
    /// window and views.
    /// </summary>
    public static class AndroidDevice
    {
        /// <summary>Every method call in order.</summary>
        public static readonly List<AndroidCall> calls = new List<AndroidCall>();
        /// <summary>Told of each call as one line (the example prints them).</summary>
        public static Action<string> onCall;
        /// <summary>
        /// Answers for Call&lt;T&gt;, keyed "className.method" or just "method": a value, or a
        /// Func&lt;object[], object&gt; that gets the arguments.
        /// </summary>
        public static readonly Dictionary<string, object> answers = new Dictionary<string, object>();
        /// <summary>Height of the view's visible frame (getWindowVisibleDisplayFrame); below 0 means the full screen.</summary>
        public static int visibleFrameHeight = -1;
        /// <summary>What the window's decor view answers to getHeight.</summary>
        public static int decorViewHeight;

        static AndroidJavaObject activity;

        /// <summary>The current activity (created on first use).</summary>
        public static AndroidJavaObject currentActivity
        {
            get
            {
                lock (calls)
                {
                    if (activity == null)
                    {
                        activity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity", true);
                        var player = new AndroidJavaObject("com.unity3d.player.UnityPlayer", true);
                        player.fields["b"] = activity; // the obfuscated field the keyboard code reads a window from
                        activity.fields["mUnityPlayer"] = player;
                    }
                    return activity;
                }
            }
        }

        /// <summary>Forgets calls, answers, settings and the activity.</summary>
        public static void Reset()
        {
            lock (calls)
            {
                calls.Clear();
                answers.Clear();
                activity = null;
                visibleFrameHeight = -1;
                decorViewHeight = 0;
            }
        }

        /// <summary>Calls of one method, in order.</summary>
        public static List<AndroidCall> CallsOf(string method)
        {
            lock (calls) return calls.Where(c => c.method == method).ToList();
        }

        /// <summary>
        /// What the Java side's UnityPlayer.UnitySendMessage does: calls the named method with the message on
        /// each script of the active object of that name. False when there is no such object.
        /// </summary>
        public static bool UnitySendMessage(string gameObjectName, string methodName, string message)
        {
            var target = GameObject.Find(gameObjectName);
            if (target == null) return false;
            foreach (var script in target.GetComponents<MonoBehaviour>())
            {
                var m = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new[] { typeof(string) }, null);
                m?.Invoke(script, new object[] { message });
            }
            return true;
        }

        internal static object Invoke(AndroidJavaObject target, string method, object[] args)
        {
            args = args ?? new object[0];
            var call = new AndroidCall { className = target.className, method = method, args = args };
            lock (calls) calls.Add(call);
            onCall?.Invoke("[Android] " + call);

            object answer = null;
            bool answered;
            lock (calls)
                answered = answers.TryGetValue(target.className + "." + method, out answer) || answers.TryGetValue(method, out answer);
            if (answered) return answer is Func<object[], object> f ? f(args) : answer;

            switch (method)
            {
                case "runOnUiThread":
                    if (args.Length > 0 && args[0] is AndroidJavaRunnable run)
                    {
                        // Queued on the phone's UI thread: a failure there does not reach the caller.
                        try { run(); }
                        catch (Exception e) { Debug.LogException(e); }
                    }
                    return null;
                case "getWindow":
                    return target.Child("window", "android.view.Window");
                case "getAttributes":
                    return target.Child("attributes", "android.view.WindowManager$LayoutParams", p => p.fields["screenBrightness"] = -1f);
                case "setAttributes":
                    if (args.Length > 0 && args[0] is AndroidJavaObject attributes) target.children["attributes"] = attributes;
                    return null;
                case "getDecorView":
                    return target.Child("decorView", "android.view.View");
                case "getView":
                    return target.Child("view", "android.widget.FrameLayout");
                case "getHeight":
                    return target.className == "android.view.View" ? decorViewHeight : (object)null;
                case "getWindowVisibleDisplayFrame":
                    if (args.Length > 0 && args[0] is AndroidJavaObject rect)
                    {
                        rect.fields["top"] = 0;
                        rect.fields["bottom"] = visibleFrameHeight >= 0 ? visibleFrameHeight : Screen.height;
                    }
                    return null;
                case "height":
                    return target.Get<int>("bottom") - target.Get<int>("top");
                default:
                    return null;
            }
        }
    }

    /// <summary>A Java object on the stand-in device; keeps its fields and passes method calls to <see cref="AndroidDevice"/>.</summary>
    public class AndroidJavaObject : IDisposable
    {
        internal readonly string className;
        internal readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        internal readonly Dictionary<string, AndroidJavaObject> children = new Dictionary<string, AndroidJavaObject>();

        /// <summary>Only on Android; elsewhere it throws, as JNI is not there.</summary>
        public AndroidJavaObject(string className) : this(className, false) { }

        internal AndroidJavaObject(string className, bool onDevice)
        {
            if (!onDevice && Application.platform != RuntimePlatform.Android)
                throw new PlatformNotSupportedException("AndroidJavaObject " + className + ": Java objects exist only on Android (platform is " + Application.platform + ")");
            this.className = className;
        }

        public void Call(string methodName, params object[] args) => AndroidDevice.Invoke(this, methodName, args);

        public ReturnType Call<ReturnType>(string methodName, params object[] args) =>
            Convert<ReturnType>(AndroidDevice.Invoke(this, methodName, args));

        public FieldType Get<FieldType>(string fieldName)
        {
            lock (fields) return fields.TryGetValue(fieldName, out var v) ? Convert<FieldType>(v) : default;
        }

        public void Set<FieldType>(string fieldName, FieldType val)
        {
            lock (fields) fields[fieldName] = val;
        }

        public void Dispose() { }

        public override string ToString() => className;

        internal AndroidJavaObject Child(string key, string childClass, Action<AndroidJavaObject> init = null)
        {
            lock (children)
            {
                if (!children.TryGetValue(key, out var child))
                {
                    children[key] = child = new AndroidJavaObject(childClass, true);
                    init?.Invoke(child);
                }
                return child;
            }
        }

        internal static T Convert<T>(object value)
        {
            if (value == null) return default;
            if (value is T t) return t;
            return (T)System.Convert.ChangeType(value, typeof(T));
        }
    }

    /// <summary>A Java class on the stand-in device; the code reads only UnityPlayer.currentActivity, the device's activity.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, false) { }

        /// <summary>UnityPlayer.currentActivity; any other static field reads as the default value.</summary>
        public FieldType GetStatic<FieldType>(string fieldName) =>
            className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity"
                ? Convert<FieldType>(AndroidDevice.currentActivity) : default;
    }
}
