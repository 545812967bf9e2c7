// Stand-in for the ILRuntime script runtime's interpreter and script objects (ILRuntime.Runtime.Intepreter), for running the project's scripts outside Unity.
using System;
using System.Collections.Generic;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Stack;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Intepreter
{
    /// <summary>
    /// An object of a script type. Scripts run as CLR code here, so it wraps the CLR object that the
    /// script package's type created.
    /// </summary>
    public class ILTypeInstance
    {
        public ILTypeInstance(ILType type, object clrInstance)
        {
            Type = type;
            CLRInstance = clrInstance;
        }

        /// <summary>The script type of the object.</summary>
        public ILType Type { get; }

        /// <summary>The CLR object behind this instance.</summary>
        public object CLRInstance { get; }

        public override string ToString()
        {
            return CLRInstance?.ToString() ?? Type.FullName;
        }
    }

    /// <summary>
    /// The interpreter the generated bindings are handed. Only the stack helpers they use are here; no
    /// script code is interpreted (scripts run as CLR code).
    /// </summary>
    public unsafe class ILIntepreter
    {
        /// <summary>Named by the bindings' handlers; nothing makes an interpreter here, so nothing sets it.</summary>
        public AppDomain AppDomain { get; }

        public static StackObject* Minus(StackObject* a, int b)
        {
            return a - b;
        }

        /// <summary>
        /// Writes obj into the slot at esp and returns the slot above it. Numbers and bools go into the
        /// slot itself unless isBox is set; other objects are added to mStack and the slot keeps their index.
        /// </summary>
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj, bool isBox = false)
        {
            if (obj == null)
            {
                esp->ObjectType = ObjectTypes.Null;
                esp->Value = -1;
                esp->ValueLow = 0;
                return esp + 1;
            }
            if (!isBox)
            {
                switch (obj)
                {
                    case bool b:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = b ? 1 : 0;
                        return esp + 1;
                    case int or short or ushort or byte or sbyte or char or uint:
                        esp->ObjectType = ObjectTypes.Integer;
                        esp->Value = unchecked((int)Convert.ToInt64(obj));
                        return esp + 1;
                    case long l:
                        esp->ObjectType = ObjectTypes.Long;
                        *(long*)&esp->Value = l;
                        return esp + 1;
                    case ulong ul:
                        esp->ObjectType = ObjectTypes.Long;
                        *(long*)&esp->Value = unchecked((long)ul);
                        return esp + 1;
                    case float f:
                        esp->ObjectType = ObjectTypes.Float;
                        *(float*)&esp->Value = f;
                        return esp + 1;
                    case double d:
                        esp->ObjectType = ObjectTypes.Double;
                        *(double*)&esp->Value = d;
                        return esp + 1;
                }
            }
            esp->ObjectType = ObjectTypes.Object;
            esp->Value = mStack.Count;
            esp->ValueLow = 0;
            mStack.Add(obj);
            return esp + 1;
        }

        /// <summary>Releases a slot after a binding has read it.</summary>
        public void Free(StackObject* esp)
        {
            esp->ObjectType = ObjectTypes.Null;
            esp->Value = -1;
            esp->ValueLow = 0;
        }
    }
}
