/*
 * Binds the two AnimationCurve fields down and lerp of CurveConfig into an ILRuntime AppDomain, so
 * interpreted code can read and write them through delegates instead of reflection. Register must
 * run on the domain before scripts use these fields. It looks each field up by name and hands the
 * domain four delegates per field. The getter and setter pass boxed objects, while the CopyToStack
 * and AssignFromStack pair move the value straight between the field and an interpreter stack
 * slot.
 */
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using System;
using System.Reflection;
using System.Collections.Generic;
namespace ILRuntime.Runtime.Generated
{
    unsafe class CurveConfig_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookup to fields declared on CurveConfig itself, so an
            // inherited field would not be found and GetField would return null.
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            Type[] args;
            Type type = typeof(global::CurveConfig);
            args = new Type[]{};
            FieldInfo field;
            Type[] genericArgs = new Type[]{};


            field = type.GetField("down", flag);
            app.RegisterCLRFieldGetter(field, get_down_0);
            app.RegisterCLRFieldSetter(field, set_down_0);
            // This pair is the stack path the interpreter takes. The getter and setter registered
            // above take and return plain objects instead.
            app.RegisterCLRFieldBinding(field, CopyToStack_down_0, AssignFromStack_down_0);

            field = type.GetField("lerp", flag);
            app.RegisterCLRFieldGetter(field, get_lerp_1);
            app.RegisterCLRFieldSetter(field, set_lerp_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_lerp_1, AssignFromStack_lerp_1);

        }



        static object get_down_0(ref object o)
        {
            // The cast to CurveConfig throws InvalidCastException if o is some other type, and the
            // same holds for every accessor below.
            return ((global::CurveConfig)o).down;
        }
        static StackObject* CopyToStack_down_0(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::CurveConfig)o).down;
            // The curve reference goes into the slot at __ret, with __mStack holding the object.
            // The pointer PushObject returns is handed back to the interpreter.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_down_0(ref object o, object v)
        {
            ((global::CurveConfig)o).down = (UnityEngine.AnimationCurve)v;
        }
        static StackObject* AssignFromStack_down_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes adjusts the value read from the slot to AnimationCurve's CLR form
            // before the cast. A null slot casts to null and clears the field.
            UnityEngine.AnimationCurve @down = (UnityEngine.AnimationCurve)typeof(UnityEngine.AnimationCurve).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::CurveConfig)o).down = @down;
            return ptr_of_this_method;
        }

        static object get_lerp_1(ref object o)
        {
            return ((global::CurveConfig)o).lerp;
        }
        static StackObject* CopyToStack_lerp_1(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::CurveConfig)o).lerp;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_lerp_1(ref object o, object v)
        {
            ((global::CurveConfig)o).lerp = (UnityEngine.AnimationCurve)v;
        }
        static StackObject* AssignFromStack_lerp_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Same conversion as for down, and the slot pointer is returned unchanged because the
            // value is only read, never popped here.
            UnityEngine.AnimationCurve @lerp = (UnityEngine.AnimationCurve)typeof(UnityEngine.AnimationCurve).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::CurveConfig)o).lerp = @lerp;
            return ptr_of_this_method;
        }


    }
}
