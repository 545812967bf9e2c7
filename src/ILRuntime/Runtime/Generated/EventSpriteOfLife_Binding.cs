/*
 * Binds the System.Action field onDestroy of EventSpriteOfLife into an ILRuntime AppDomain.
 * Register must run before scripts touch the field, and it adds a boxed getter and setter plus a
 * CopyToStack and AssignFromStack pair for the interpreter stack. Each accessor casts o to
 * EventSpriteOfLife.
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
    unsafe class EventSpriteOfLife_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            Type[] args;
            Type type = typeof(global::EventSpriteOfLife);
            args = new Type[]{};
            FieldInfo field;
            Type[] genericArgs = new Type[]{};


            // DeclaredOnly means an onDestroy inherited from a base class would not be found.
            field = type.GetField("onDestroy", flag);
            app.RegisterCLRFieldGetter(field, get_onDestroy_0);
            app.RegisterCLRFieldSetter(field, set_onDestroy_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_onDestroy_0, AssignFromStack_onDestroy_0);

        }



        static object get_onDestroy_0(ref object o)
        {
            return ((global::EventSpriteOfLife)o).onDestroy;
        }
        static StackObject* CopyToStack_onDestroy_0(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfLife)o).onDestroy;
            // The delegate reference is pushed into the slot at __ret, and the resulting pointer
            // is returned.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_onDestroy_0(ref object o, object v)
        {
            ((global::EventSpriteOfLife)o).onDestroy = (System.Action)v;
        }
        static StackObject* AssignFromStack_onDestroy_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes adjusts the slot's value to System.Action before the cast. The slot
            // pointer comes back unchanged.
            System.Action @onDestroy = (System.Action)typeof(System.Action).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfLife)o).onDestroy = @onDestroy;
            return ptr_of_this_method;
        }


    }
}
