// Stand-in for the ILRuntime script runtime's reflection helpers and symbol readers (ILRuntime.Runtime, ILRuntime.Reflection, ILRuntime.Mono.Cecil), for running the project's scripts outside Unity.
using System;
using System.IO;
using System.Reflection;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.Runtime
{
    /// <summary>Method matching the generated bindings use to pick overloads.</summary>
    public static class Extensions
    {
        /// <summary>True when the method's parameter types are exactly args.</summary>
        public static bool CheckMethodParams(this MethodBase method, Type[] args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length != args.Length)
                return false;
            for (int i = 0; i < args.Length; i++)
            {
                if (parameters[i].ParameterType != args[i])
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True when the generic method definition, with its type parameters bound to genericArguments,
        /// returns returnType and takes exactly parameters.
        /// </summary>
        public static bool MatchGenericParameters(this MethodInfo method, Type[] genericArguments, Type returnType, params Type[] parameters)
        {
            if (!method.IsGenericMethodDefinition || method.GetGenericArguments().Length != genericArguments.Length)
                return false;
            MethodInfo closed;
            try
            {
                closed = method.MakeGenericMethod(genericArguments);
            }
            catch (ArgumentException)
            {
                // A type argument that breaks a constraint: not this definition.
                return false;
            }
            return closed.ReturnType == returnType && closed.CheckMethodParams(parameters);
        }
    }
}

namespace ILRuntime.Reflection
{
    /// <summary>Gets from what the runtime hands around (script objects, adaptors) to the CLR object behind it.</summary>
    public static class ScriptObjects
    {
        public static object Unwrap(object obj)
        {
            if (obj is ILTypeInstance instance)
                return instance.CLRInstance;
            if (obj is CrossBindingAdaptorType adaptor && adaptor.ILInstance != null)
                return adaptor.ILInstance.CLRInstance;
            return obj;
        }
    }
}

namespace ILRuntime.Mono.Cecil
{
    /// <summary>Reads the debug symbols handed to AppDomain.LoadAssembly.</summary>
    public interface ISymbolReaderProvider
    {
        /// <summary>The symbol file's bytes, or null when there are none.</summary>
        byte[] ReadSymbols(Stream symbolStream);
    }
}

namespace ILRuntime.Mono.Cecil.Pdb
{
    /// <summary>
    /// Reads a .pdb symbol file. The runtime loads the script package as a CLR assembly, which takes
    /// portable .pdb files (what the C# compiler writes by default).
    /// </summary>
    public class PdbReaderProvider : ILRuntime.Mono.Cecil.ISymbolReaderProvider
    {
        public byte[] ReadSymbols(Stream symbolStream)
        {
            if (symbolStream == null)
                return null;
            var copy = new MemoryStream();
            symbolStream.CopyTo(copy);
            return copy.Length == 0 ? null : copy.ToArray();
        }
    }
}
