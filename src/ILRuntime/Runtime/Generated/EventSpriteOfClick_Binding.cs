/*
 * Binds the three CallBackPointerEventData fields clicke, downe and upe of EventSpriteOfClick into
 * an ILRuntime AppDomain, so interpreted code can get and set them without reflection. Register
 * runs once per domain and must come before scripts access the fields. It finds each field by name
 * and registers a boxed getter and setter plus a CopyToStack and AssignFromStack pair for the
 * interpreter stack. Each accessor casts o to EventSpriteOfClick, so it needs an instance of that
 * class.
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
    unsafe class EventSpriteOfClick_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly restricts GetField to members declared on EventSpriteOfClick itself, so
            // a field from a base class would come back null.
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            Type[] args;
            Type type = typeof(global::EventSpriteOfClick);
            args = new Type[]{};
            FieldInfo field;
            Type[] genericArgs = new Type[]{};


            // The numeric suffix on each accessor (_0, _1, _2) keeps the delegate names distinct
            // per field.
            field = type.GetField("clicke", flag);
            app.RegisterCLRFieldGetter(field, get_clicke_0);
            app.RegisterCLRFieldSetter(field, set_clicke_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_clicke_0, AssignFromStack_clicke_0);

            field = type.GetField("downe", flag);
            app.RegisterCLRFieldGetter(field, get_downe_1);
            app.RegisterCLRFieldSetter(field, set_downe_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_downe_1, AssignFromStack_downe_1);

            field = type.GetField("upe", flag);
            app.RegisterCLRFieldGetter(field, get_upe_2);
            app.RegisterCLRFieldSetter(field, set_upe_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_upe_2, AssignFromStack_upe_2);

        }



        static object get_clicke_0(ref object o)
        {
            return ((global::EventSpriteOfClick)o).clicke;
        }
        static StackObject* CopyToStack_clicke_0(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfClick)o).clicke;
            // The callback reference is written into the slot at __ret. The pointer PushObject
            // returns becomes the interpreter's stack position.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_clicke_0(ref object o, object v)
        {
            ((global::EventSpriteOfClick)o).clicke = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_clicke_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes adjusts the slot's value to CallBackPointerEventData before the cast.
            // The slot pointer is returned as it was, since nothing is popped.
            CallBackPointerEventData @clicke = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfClick)o).clicke = @clicke;
            return ptr_of_this_method;
        }

        static object get_downe_1(ref object o)
        {
            return ((global::EventSpriteOfClick)o).downe;
        }
        static StackObject* CopyToStack_downe_1(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfClick)o).downe;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_downe_1(ref object o, object v)
        {
            ((global::EventSpriteOfClick)o).downe = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_downe_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Same conversion path as clicke, applied to downe.
            CallBackPointerEventData @downe = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfClick)o).downe = @downe;
            return ptr_of_this_method;
        }

        static object get_upe_2(ref object o)
        {
            return ((global::EventSpriteOfClick)o).upe;
        }
        static StackObject* CopyToStack_upe_2(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfClick)o).upe;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_upe_2(ref object o, object v)
        {
            ((global::EventSpriteOfClick)o).upe = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_upe_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Same conversion path again, for upe.
            CallBackPointerEventData @upe = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfClick)o).upe = @upe;
            return ptr_of_this_method;
        }


    }
}
