// Stand-in for the ILRuntime script runtime's interpreter stack slots (ILRuntime.Runtime.Stack), for running the project's scripts outside Unity.
using System.Collections.Generic;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Stack
{
    /// <summary>What a stack slot holds: a number in place, or an index into the managed object list.</summary>
    public enum ObjectTypes
    {
        Null,
        Integer,
        Long,
        Float,
        Double,
        Object,
    }

    /// <summary>
    /// One slot of the interpreter stack, used through pointers by the generated bindings. Integer and
    /// Float use Value; Long and Double use Value and ValueLow together; Object keeps in Value the index
    /// of the object in the managed list.
    /// </summary>
    public struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;
        public int ValueLow;

        /// <summary>Reads the slot back as a CLR object (numbers come back as int, long, float or double).</summary>
        public static unsafe object ToObject(StackObject* esp, AppDomain domain, IList<object> mStack)
        {
            switch (esp->ObjectType)
            {
                case ObjectTypes.Integer:
                    return esp->Value;
                case ObjectTypes.Long:
                    return *(long*)&esp->Value;
                case ObjectTypes.Float:
                    return *(float*)&esp->Value;
                case ObjectTypes.Double:
                    return *(double*)&esp->Value;
                case ObjectTypes.Object:
                    return esp->Value >= 0 && esp->Value < mStack.Count ? mStack[esp->Value] : null;
                default:
                    return null;
            }
        }
    }
}
