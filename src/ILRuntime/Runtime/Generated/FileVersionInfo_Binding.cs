/*
 * Exposes the Size and MD5 instance fields of FileVersionInfo to interpreted code by registering,
 * for each, a boxed getter and setter plus a pair that moves the value between the field and an
 * interpreter stack slot. Size is a long and travels directly in the slot's Value bits with no
 * managed object involved. MD5 is a string and goes through the managed object list like any
 * reference.
 */
using System;
using System.Collections.Generic;

using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class FileVersionInfo_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy;
            Type type = typeof(FileVersionInfo);
            // Declared without a value because each GetField below assigns it before the three
            // registrations that follow use it.
            System.Reflection.FieldInfo field;
            field = type.GetField("Size", flag);
            app.RegisterCLRFieldGetter(field, get_Size_0);
            app.RegisterCLRFieldSetter(field, set_Size_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_Size_0, AssignFromStack_Size_0);
            field = type.GetField("MD5", flag);
            app.RegisterCLRFieldGetter(field, get_MD5_1);
            app.RegisterCLRFieldSetter(field, set_MD5_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_MD5_1, AssignFromStack_MD5_1);


        }


        static object get_Size_0(ref object o)
        {
            return ((FileVersionInfo)o).Size;
        }

        /// <summary>
        /// v must be a boxed long; unboxing a boxed int or any other numeric type here throws
        /// InvalidCastException.
        /// </summary>
        static void set_Size_0(ref object o, object v)
        {
            ((FileVersionInfo)o).Size = (System.Int64)v;
        }

        static StackObject* CopyToStack_Size_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((FileVersionInfo)o).Size;
            // Tags the slot as Long and writes all 64 bits into the memory starting at Value, so
            // readers must reinterpret that memory as long, as AssignFromStack_Size_0 does.
            __ret->ObjectType = ObjectTypes.Long;
            *(long*)&__ret->Value = result_of_this_method;
            // A long fits in one slot, so the next free slot is __ret + 1; for example, a Size of
            // 1024 fills __ret and the interpreter continues at __ret + 1.
            return __ret + 1;
        }

        static StackObject* AssignFromStack_Size_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            // Reads the slot's Value bits back as a long without checking ObjectType, so the slot
            // must already hold a long.
            System.Int64 @Size = *(long*)&ptr_of_this_method->Value;
            ((FileVersionInfo)o).Size = @Size;
            return ptr_of_this_method;
        }

        static object get_MD5_1(ref object o)
        {
            return ((FileVersionInfo)o).MD5;
        }

        static StackObject* CopyToStack_MD5_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((FileVersionInfo)o).MD5;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_MD5_1(ref object o, object v)
        {
            ((FileVersionInfo)o).MD5 = (System.String)v;
        }

        static StackObject* AssignFromStack_MD5_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // A string is not stored in the slot's Value bits, so it is recovered through
            // StackObject.ToObject and the domain, then checked as System.String.
            System.String @MD5 = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ((FileVersionInfo)o).MD5 = @MD5;
            // Returned unchanged, leaving the slot for the caller to pop.
            return ptr_of_this_method;
        }



    }
}
