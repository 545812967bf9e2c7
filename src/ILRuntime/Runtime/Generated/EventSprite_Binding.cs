/*
 * Lets interpreted script code read and write four instance fields of EventSprite: clicke,
 * endDrage, drage and upe, each typed CallBackPointerEventData. Register looks each field up by
 * name and gives the app domain four static functions for it. Two are a getter and setter on boxed
 * objects. The other two copy the field's value to, or assign it from, an interpreter stack slot.
 * The functions keep no state of their own and only take effect once Register has been called on a
 * domain.
 */
using System;
using System.Collections.Generic;

using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe class EventSprite_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // Public and NonPublic combined with Instance let each lookup by name find an instance
            // field of any access level.
            System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.FlattenHierarchy;
            Type type = typeof(EventSprite);
            // The single field variable is reused for every lookup, so each group of three
            // registrations must stay directly after its own GetField, or the accessors would be
            // bound to the wrong field.
            var field = type.GetField("clicke", flag);
            // The boxed getter and setter and the stack-based binding pair below are both
            // registered for the same field, so the domain holds both forms.
            app.RegisterCLRFieldGetter(field, get_clicke_0);
            app.RegisterCLRFieldSetter(field, set_clicke_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_clicke_0, AssignFromStack_clicke_0);
            field = type.GetField("endDrage", flag);
            app.RegisterCLRFieldGetter(field, get_endDrage_1);
            app.RegisterCLRFieldSetter(field, set_endDrage_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_endDrage_1, AssignFromStack_endDrage_1);
            field = type.GetField("drage", flag);
            app.RegisterCLRFieldGetter(field, get_drage_2);
            app.RegisterCLRFieldSetter(field, set_drage_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_drage_2, AssignFromStack_drage_2);
            field = type.GetField("upe", flag);
            app.RegisterCLRFieldGetter(field, get_upe_3);
            app.RegisterCLRFieldSetter(field, set_upe_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_upe_3, AssignFromStack_upe_3);


        }


        /// <summary>
        /// The target instance arrives as object and is cast to EventSprite, so passing an instance
        /// of another type throws InvalidCastException.
        /// </summary>
        static object get_clicke_0(ref object o)
        {
            return ((EventSprite)o).clicke;
        }

        /// <summary>
        /// Reads clicke and pushes the reference at __ret, with __mStack holding the managed
        /// object; the pointer that PushObject returns is handed back to the interpreter.
        /// </summary>
        static StackObject* CopyToStack_clicke_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((EventSprite)o).clicke;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// A null v stores null; a v that is not a CallBackPointerEventData throws on the cast
        /// before the field changes.
        /// </summary>
        static void set_clicke_0(ref object o, object v)
        {
            ((EventSprite)o).clicke = (CallBackPointerEventData)v;
        }

        /// <summary>
        /// Turns the stack slot at ptr_of_this_method into an object via StackObject.ToObject,
        /// passes it through CheckCLRTypes for CallBackPointerEventData, casts it and stores it;
        /// the pointer is returned unchanged, so popping the slot is left to the caller.
        /// </summary>
        static StackObject* AssignFromStack_clicke_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            CallBackPointerEventData @clicke = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ((EventSprite)o).clicke = @clicke;
            return ptr_of_this_method;
        }

        /// <summary>
        /// The endDrage accessors below repeat the clicke pattern exactly, differing only in the
        /// field they touch.
        /// </summary>
        static object get_endDrage_1(ref object o)
        {
            return ((EventSprite)o).endDrage;
        }

        static StackObject* CopyToStack_endDrage_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((EventSprite)o).endDrage;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_endDrage_1(ref object o, object v)
        {
            ((EventSprite)o).endDrage = (CallBackPointerEventData)v;
        }

        static StackObject* AssignFromStack_endDrage_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            CallBackPointerEventData @endDrage = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ((EventSprite)o).endDrage = @endDrage;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Same four-function pattern for drage, with the same cast and null rules as clicke.
        /// </summary>
        static object get_drage_2(ref object o)
        {
            return ((EventSprite)o).drage;
        }

        static StackObject* CopyToStack_drage_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((EventSprite)o).drage;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_drage_2(ref object o, object v)
        {
            ((EventSprite)o).drage = (CallBackPointerEventData)v;
        }

        static StackObject* AssignFromStack_drage_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            CallBackPointerEventData @drage = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ((EventSprite)o).drage = @drage;
            return ptr_of_this_method;
        }

        /// <summary>
        /// Same four-function pattern for upe, the last field registered.
        /// </summary>
        static object get_upe_3(ref object o)
        {
            return ((EventSprite)o).upe;
        }

        static StackObject* CopyToStack_upe_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((EventSprite)o).upe;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_upe_3(ref object o, object v)
        {
            ((EventSprite)o).upe = (CallBackPointerEventData)v;
        }

        static StackObject* AssignFromStack_upe_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            CallBackPointerEventData @upe = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            ((EventSprite)o).upe = @upe;
            return ptr_of_this_method;
        }



    }
}
