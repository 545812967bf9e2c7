using System;
using System.Collections;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

/// <summary>
/// Cross-binding adaptor that lets a coroutine written in the script package (an iterator method's
/// object) be handed to StartCoroutine and other CLR code as IEnumerator, IEnumerator&lt;object&gt; or
/// IDisposable. Registered by ILManager.
/// </summary>
public class CoroutineAdapter : CrossBindingAdaptor
{
    public override Type BaseCLRType
    {
        get { return null; }
    }

    public override Type[] BaseCLRTypes
    {
        get { return new[] { typeof(IEnumerator<object>), typeof(IEnumerator), typeof(IDisposable) }; }
    }

    public override Type AdaptorType
    {
        get { return typeof(Adaptor); }
    }

    public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
    {
        return new Adaptor(appdomain, instance);
    }

    /// <summary>
    /// Forwards each IEnumerator call to the script object's method of that name.
    /// </summary>
    public class Adaptor : IEnumerator<object>, CrossBindingAdaptorType
    {
        // An iterator's Current, Reset and Dispose are explicit interface implementations, so their
        // methods carry the interface's name in front.
        static readonly string[] prefixes =
        {
            "",
            "System.Collections.IEnumerator.",
            "System.Collections.Generic.IEnumerator<System.Object>.",
            "System.IDisposable.",
        };

        readonly AppDomain appdomain;
        readonly ILTypeInstance instance;
        readonly Dictionary<string, IMethod> methods = new Dictionary<string, IMethod>();

        public Adaptor(AppDomain appdomain, ILTypeInstance instance)
        {
            this.appdomain = appdomain;
            this.instance = instance;
        }

        public ILTypeInstance ILInstance
        {
            get { return instance; }
        }

        public object Current
        {
            get { return Call("get_Current"); }
        }

        public bool MoveNext()
        {
            object result = Call("MoveNext");
            return result is bool b && b;
        }

        public void Reset()
        {
            Call("Reset");
        }

        public void Dispose()
        {
            Call("Dispose");
        }

        /// <summary>Calls the script object's parameterless method; a method it lacks gives null.</summary>
        object Call(string name)
        {
            IMethod method;
            if (!methods.TryGetValue(name, out method))
            {
                foreach (string prefix in prefixes)
                {
                    method = instance.Type.GetMethod(prefix + name, 0);
                    if (method != null)
                        break;
                }
                methods[name] = method;
            }
            return method == null ? null : appdomain.Invoke(method, instance);
        }

        public override string ToString()
        {
            return instance.ToString();
        }
    }
}
