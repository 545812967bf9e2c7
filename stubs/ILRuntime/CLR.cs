// Stand-in for the ILRuntime script runtime's type and method handles (ILRuntime.CLR.*), for running the project's scripts outside Unity.
using System;
using System.Linq;
using System.Reflection;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.CLR.Method
{
    /// <summary>A method the runtime can call.</summary>
    public interface IMethod
    {
        string Name { get; }
    }

    /// <summary>
    /// A method known to the runtime by its reflection handle. Scripts run as CLR code, so script
    /// methods are handled by this too.
    /// </summary>
    public class CLRMethod : IMethod
    {
        public CLRMethod(MethodBase method)
        {
            Method = method ?? throw new ArgumentNullException(nameof(method));
        }

        public MethodBase Method { get; }
        public string Name => Method.Name;
        public Type DeclaringType => Method.DeclaringType;

        public override string ToString()
        {
            return Method.DeclaringType?.FullName + "." + Method;
        }
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    using ILRuntime.CLR.Method;

    /// <summary>A type known to the runtime.</summary>
    public interface IType
    {
        string Name { get; }
        string FullName { get; }
        Type ReflectionType { get; }
        IMethod GetMethod(string name, int paramCount);
    }

    /// <summary>A type of the loaded script package (a CLR type of the loaded assembly here).</summary>
    public class ILType : IType
    {
        const BindingFlags AllMembers = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance |
                                        BindingFlags.Static | BindingFlags.FlattenHierarchy;

        public ILType(Type type)
        {
            ReflectionType = type ?? throw new ArgumentNullException(nameof(type));
        }

        public string Name => ReflectionType.Name;
        public string FullName => ReflectionType.FullName;
        public Type ReflectionType { get; }

        /// <summary>The first method of that name and parameter count (own or inherited), or null.</summary>
        public IMethod GetMethod(string name, int paramCount)
        {
            MethodInfo method = ReflectionType.GetMethods(AllMembers)
                .FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length == paramCount);
            return method == null ? null : new CLRMethod(method);
        }

        public override string ToString()
        {
            return FullName;
        }
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        /// <summary>
        /// Turns a value read off the interpreter stack into one of the given CLR type: script objects
        /// give their CLR object, slot numbers become the bool, enum or number type asked for.
        /// </summary>
        public static object CheckCLRTypes(this Type type, object obj)
        {
            if (obj == null)
                return null;
            if (obj is ILTypeInstance instance && !type.IsInstanceOfType(obj))
                obj = instance.CLRInstance;
            else if (obj is CrossBindingAdaptorType adaptor && !type.IsInstanceOfType(obj))
                obj = adaptor.ILInstance?.CLRInstance;
            if (obj == null || type.IsInstanceOfType(obj))
                return obj;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(bool) && obj is IConvertible)
                return Convert.ToInt64(obj) != 0;
            if (target.IsEnum && obj is IConvertible)
                return Enum.ToObject(target, obj);
            if (target.IsPrimitive && obj is IConvertible)
                return Convert.ChangeType(obj, target);
            return obj;
        }
    }
}
