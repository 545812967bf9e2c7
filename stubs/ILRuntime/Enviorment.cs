// Stand-in for the ILRuntime script runtime's domain, registrations and delegate convertors (ILRuntime.Runtime.Enviorment), for running the project's scripts outside Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Mono.Cecil;
using ILRuntime.Mono.Cecil.Pdb;
using ILRuntime.Reflection;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    /// <summary>A generated method binding: reads the arguments off the stack, calls, pushes the result.</summary>
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);

    public delegate object CLRFieldGetterDelegate(ref object target);

    public delegate void CLRFieldSetterDelegate(ref object target, object value);

    /// <summary>Pushes a field's value onto the stack.</summary>
    public unsafe delegate StackObject* CLRFieldBindingDelegate(ref object target, ILIntepreter intp, StackObject* esp, IList<object> mStack);

    /// <summary>Stores the stack value into a field.</summary>
    public unsafe delegate StackObject* CLRFieldAssignDelegate(ref object target, ILIntepreter intp, StackObject* esp, IList<object> mStack);

    public delegate Array CLRCreateArrayInstanceDelegate(int size);

    /// <summary>Implemented by the CLR objects an adaptor makes for a script object.</summary>
    public interface CrossBindingAdaptorType
    {
        ILTypeInstance ILInstance { get; }
    }

    /// <summary>
    /// Lets script classes that derive from or implement CLR types be handed to CLR code: for the
    /// CLR types it names, it makes an AdaptorType object that forwards to the script object.
    /// </summary>
    public abstract class CrossBindingAdaptor
    {
        /// <summary>The CLR class or interface adapted, or null when BaseCLRTypes lists several.</summary>
        public abstract Type BaseCLRType { get; }

        public virtual Type[] BaseCLRTypes => null;

        public abstract Type AdaptorType { get; }

        public abstract object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance);
    }

    /// <summary>One script package loaded into a domain.</summary>
    public class LoadedAssembly
    {
        public LoadedAssembly(Assembly assembly, bool hasSymbols)
        {
            Assembly = assembly;
            HasSymbols = hasSymbols;
        }

        public Assembly Assembly { get; }

        /// <summary>True when debug symbols were loaded with it (script stack traces then have line numbers).</summary>
        public bool HasSymbols { get; }
    }

    /// <summary>
    /// The script domain. Script packages are loaded as CLR assemblies and their code runs as CLR code;
    /// the registrations the host makes (bindings, adaptors, delegate convertors) are kept here and in
    /// DelegateManager, readable through the read-only members.
    /// </summary>
    public class AppDomain
    {
        const BindingFlags AnyInstance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        readonly List<LoadedAssembly> assemblies = new List<LoadedAssembly>();
        readonly Dictionary<MethodBase, CLRRedirectionDelegate> redirects = new Dictionary<MethodBase, CLRRedirectionDelegate>();
        readonly Dictionary<FieldInfo, CLRFieldGetterDelegate> fieldGetters = new Dictionary<FieldInfo, CLRFieldGetterDelegate>();
        readonly Dictionary<FieldInfo, CLRFieldSetterDelegate> fieldSetters = new Dictionary<FieldInfo, CLRFieldSetterDelegate>();
        readonly Dictionary<FieldInfo, (CLRFieldBindingDelegate CopyToStack, CLRFieldAssignDelegate AssignFromStack)> fieldBindings =
            new Dictionary<FieldInfo, (CLRFieldBindingDelegate, CLRFieldAssignDelegate)>();
        readonly Dictionary<Type, CLRCreateArrayInstanceDelegate> arrayCreators = new Dictionary<Type, CLRCreateArrayInstanceDelegate>();
        readonly Dictionary<Type, CrossBindingAdaptor> adaptors = new Dictionary<Type, CrossBindingAdaptor>();
        readonly List<Delegate> unresolved = new List<Delegate>();

        public AppDomain()
        {
            DelegateManager = new DelegateManager();
        }

        public DelegateManager DelegateManager { get; }

        public IReadOnlyList<LoadedAssembly> LoadedAssemblies => assemblies;
        public IReadOnlyDictionary<MethodBase, CLRRedirectionDelegate> RedirectMap => redirects;
        public IReadOnlyDictionary<FieldInfo, CLRFieldGetterDelegate> FieldGetterMap => fieldGetters;
        public IReadOnlyDictionary<FieldInfo, CLRFieldSetterDelegate> FieldSetterMap => fieldSetters;
        public IReadOnlyDictionary<FieldInfo, (CLRFieldBindingDelegate CopyToStack, CLRFieldAssignDelegate AssignFromStack)> FieldBindingMap => fieldBindings;
        public IReadOnlyDictionary<Type, CLRCreateArrayInstanceDelegate> CreateArrayInstanceMap => arrayCreators;

        /// <summary>Each adapted CLR type and the adaptor registered for it.</summary>
        public IReadOnlyDictionary<Type, CrossBindingAdaptor> CrossBindingAdaptors => adaptors;

        /// <summary>
        /// Handlers registered with a null method or field (a binding's lookup found nothing). They are
        /// skipped, as the runtime does, and listed here so a missing member can be seen.
        /// </summary>
        public IReadOnlyList<Delegate> UnresolvedRegistrations => unresolved;

        /// <summary>
        /// Loads a script package: the stream's bytes as a CLR assembly, with the symbols that
        /// symbolReader reads from symbol (null for none).
        /// </summary>
        public void LoadAssembly(Stream stream, Stream symbol, ISymbolReaderProvider symbolReader)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            var dll = new MemoryStream();
            stream.CopyTo(dll);
            byte[] pdb = null;
            if (symbol != null)
                pdb = (symbolReader ?? new PdbReaderProvider()).ReadSymbols(symbol);
            Assembly assembly = Assembly.Load(dll.ToArray(), pdb);
            assemblies.Add(new LoadedAssembly(assembly, pdb != null));
        }

        /// <summary>A type of the loaded script packages by full name (no namespace: just the name), or null.</summary>
        public IType GetType(string fullName)
        {
            foreach (LoadedAssembly loaded in assemblies)
            {
                Type type = loaded.Assembly.GetType(fullName, false);
                if (type != null)
                    return new ILType(type);
            }
            return null;
        }

        /// <summary>
        /// Creates an object of the named script type with a constructor taking args and wraps it;
        /// null when no loaded package has that type.
        /// </summary>
        public ILTypeInstance Instantiate(string type, object[] args = null)
        {
            if (!(GetType(type) is ILType ilType))
                return null;
            object[] clrArgs = (args ?? Array.Empty<object>()).Select(ScriptObjects.Unwrap).ToArray();
            object obj = Activator.CreateInstance(ilType.ReflectionType, AnyInstance | BindingFlags.DoNotWrapExceptions, null, clrArgs, null);
            return new ILTypeInstance(ilType, obj);
        }

        /// <summary>
        /// Calls the named method (found by name and argument count) of the named script type on instance
        /// (an ILTypeInstance, the object itself, or null for a static method). Returns the method's
        /// result; null when the type or method is not there.
        /// </summary>
        public object Invoke(string type, string method, object instance, params object[] p)
        {
            IType t = GetType(type);
            if (t == null)
                return null;
            IMethod m = t.GetMethod(method, p?.Length ?? 0);
            if (m == null)
                return null;
            return Invoke(m, instance, p);
        }

        public object Invoke(IMethod m, object instance, params object[] p)
        {
            MethodBase method = ((CLRMethod)m).Method;
            object target = method.IsStatic ? null : ScriptObjects.Unwrap(instance);
            if (!method.IsStatic && target == null)
                throw new NullReferenceException("Invoke of instance method " + method.DeclaringType?.FullName + "." + method.Name + " without an instance");
            object[] args = (p ?? Array.Empty<object>()).Select(ScriptObjects.Unwrap).ToArray();
            return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public void RegisterCLRMethodRedirection(MethodBase mi, CLRRedirectionDelegate func)
        {
            if (mi == null)
            {
                unresolved.Add(func);
                return;
            }
            redirects.TryAdd(mi, func);
        }

        public void RegisterCLRFieldGetter(FieldInfo f, CLRFieldGetterDelegate getter)
        {
            if (f == null)
            {
                unresolved.Add(getter);
                return;
            }
            fieldGetters.TryAdd(f, getter);
        }

        public void RegisterCLRFieldSetter(FieldInfo f, CLRFieldSetterDelegate setter)
        {
            if (f == null)
            {
                unresolved.Add(setter);
                return;
            }
            fieldSetters.TryAdd(f, setter);
        }

        public void RegisterCLRFieldBinding(FieldInfo f, CLRFieldBindingDelegate copyToStack, CLRFieldAssignDelegate assignFromStack)
        {
            if (f == null)
            {
                unresolved.Add(copyToStack);
                return;
            }
            fieldBindings.TryAdd(f, (copyToStack, assignFromStack));
        }

        public void RegisterCLRCreateArrayInstance(Type t, CLRCreateArrayInstanceDelegate createArray)
        {
            if (t == null)
            {
                unresolved.Add(createArray);
                return;
            }
            arrayCreators.TryAdd(t, createArray);
        }

        /// <summary>Registers the adaptor for BaseCLRType and each of BaseCLRTypes; a type adapted twice is an error.</summary>
        public void RegisterCrossBindingAdaptor(CrossBindingAdaptor adaptor)
        {
            var types = new List<Type>();
            if (adaptor.BaseCLRType != null)
                types.Add(adaptor.BaseCLRType);
            if (adaptor.BaseCLRTypes != null)
                types.AddRange(adaptor.BaseCLRTypes.Where(t => t != null));
            foreach (Type type in types)
            {
                if (adaptors.ContainsKey(type))
                    throw new InvalidOperationException("A cross-binding adaptor for " + type.FullName + " is already registered");
            }
            foreach (Type type in types)
                adaptors[type] = adaptor;
        }
    }

    /// <summary>
    /// Takes the delegate signatures scripts may use (Action/Func shapes) and keeps the convertors that
    /// turn such a delegate into another delegate type a CLR API takes. Scripts run here as CLR code,
    /// so their delegates already have every shape and the signatures need no record.
    /// </summary>
    public class DelegateManager
    {
        readonly Dictionary<Type, Func<Delegate, Delegate>> convertors = new Dictionary<Type, Func<Delegate, Delegate>>();

        internal DelegateManager()
        {
        }

        /// <summary>Target delegate type → its convertor (the last one registered for that type).</summary>
        public IReadOnlyDictionary<Type, Func<Delegate, Delegate>> DelegateConvertors => convertors;

        public void RegisterMethodDelegate<T1>() { }
        public void RegisterMethodDelegate<T1, T2>() { }
        public void RegisterMethodDelegate<T1, T2, T3>() { }
        public void RegisterMethodDelegate<T1, T2, T3, T4>() { }

        public void RegisterFunctionDelegate<T1, TResult>() { }
        public void RegisterFunctionDelegate<T1, T2, TResult>() { }
        public void RegisterFunctionDelegate<T1, T2, T3, T4, TResult>() { }

        public void RegisterDelegateConvertor<T>(Func<Delegate, Delegate> action)
        {
            convertors[typeof(T)] = action;
        }
    }
}
