/*
 * Binds five CallBackPointerEventData fields of EventSpriteOfDrag into an ILRuntime AppDomain:
 * beginDrage, drage, endDrage, downe and upe. Interpreted code can then read and write them
 * through registered delegates instead of reflection. Register must run on the domain before any
 * script touches these fields, and it looks each one up by name. Every field gets a boxed getter
 * and setter, used where the value travels as an object, plus a CopyToStack and AssignFromStack
 * pair that move it directly between the field and an interpreter stack slot. All accessors cast o
 * to EventSpriteOfDrag, so they need an instance of that class.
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
    unsafe class EventSpriteOfDrag_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly means only fields declared on EventSpriteOfDrag itself are found. Any
            // inherited field would make GetField return null.
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            Type[] args;
            Type type = typeof(global::EventSpriteOfDrag);
            args = new Type[]{};
            FieldInfo field;
            Type[] genericArgs = new Type[]{};


            // The five fields are registered in the same way, and the numeric suffixes 0 to 4 keep
            // each field's delegates apart.
            field = type.GetField("beginDrage", flag);
            app.RegisterCLRFieldGetter(field, get_beginDrage_0);
            app.RegisterCLRFieldSetter(field, set_beginDrage_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_beginDrage_0, AssignFromStack_beginDrage_0);

            field = type.GetField("drage", flag);
            app.RegisterCLRFieldGetter(field, get_drage_1);
            app.RegisterCLRFieldSetter(field, set_drage_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_drage_1, AssignFromStack_drage_1);

            field = type.GetField("endDrage", flag);
            app.RegisterCLRFieldGetter(field, get_endDrage_2);
            app.RegisterCLRFieldSetter(field, set_endDrage_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_endDrage_2, AssignFromStack_endDrage_2);

            field = type.GetField("downe", flag);
            app.RegisterCLRFieldGetter(field, get_downe_3);
            app.RegisterCLRFieldSetter(field, set_downe_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_downe_3, AssignFromStack_downe_3);

            field = type.GetField("upe", flag);
            app.RegisterCLRFieldGetter(field, get_upe_4);
            app.RegisterCLRFieldSetter(field, set_upe_4);
            app.RegisterCLRFieldBinding(field, CopyToStack_upe_4, AssignFromStack_upe_4);

        }



        static object get_beginDrage_0(ref object o)
        {
            // The cast throws InvalidCastException when o is not an EventSpriteOfDrag.
            return ((global::EventSpriteOfDrag)o).beginDrage;
        }
        static StackObject* CopyToStack_beginDrage_0(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfDrag)o).beginDrage;
            // The field's reference is placed in the slot at __ret, with __mStack holding the
            // object. The pointer from PushObject goes back to the interpreter.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_beginDrage_0(ref object o, object v)
        {
            ((global::EventSpriteOfDrag)o).beginDrage = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_beginDrage_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes adjusts the value read from the slot to CallBackPointerEventData
            // before the cast. The pointer is returned unchanged because the slot is only read.
            CallBackPointerEventData @beginDrage = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfDrag)o).beginDrage = @beginDrage;
            return ptr_of_this_method;
        }

        static object get_drage_1(ref object o)
        {
            return ((global::EventSpriteOfDrag)o).drage;
        }
        static StackObject* CopyToStack_drage_1(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfDrag)o).drage;
            // Same push as beginDrage, for the drage callback.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_drage_1(ref object o, object v)
        {
            ((global::EventSpriteOfDrag)o).drage = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_drage_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Same conversion and assignment as beginDrage, for drage.
            CallBackPointerEventData @drage = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfDrag)o).drage = @drage;
            return ptr_of_this_method;
        }

        static object get_endDrage_2(ref object o)
        {
            return ((global::EventSpriteOfDrag)o).endDrage;
        }
        static StackObject* CopyToStack_endDrage_2(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfDrag)o).endDrage;
            // Same push, for endDrage.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_endDrage_2(ref object o, object v)
        {
            ((global::EventSpriteOfDrag)o).endDrage = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_endDrage_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Same conversion and assignment, for endDrage.
            CallBackPointerEventData @endDrage = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfDrag)o).endDrage = @endDrage;
            return ptr_of_this_method;
        }

        static object get_downe_3(ref object o)
        {
            return ((global::EventSpriteOfDrag)o).downe;
        }
        static StackObject* CopyToStack_downe_3(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfDrag)o).downe;
            // Same push, for downe.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_downe_3(ref object o, object v)
        {
            ((global::EventSpriteOfDrag)o).downe = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_downe_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Same conversion and assignment, for downe.
            CallBackPointerEventData @downe = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfDrag)o).downe = @downe;
            return ptr_of_this_method;
        }

        static object get_upe_4(ref object o)
        {
            return ((global::EventSpriteOfDrag)o).upe;
        }
        static StackObject* CopyToStack_upe_4(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::EventSpriteOfDrag)o).upe;
            // Same push, for upe, the last of the five fields.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_upe_4(ref object o, object v)
        {
            ((global::EventSpriteOfDrag)o).upe = (CallBackPointerEventData)v;
        }
        static StackObject* AssignFromStack_upe_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // Same conversion and assignment for upe. As in the others, the returned pointer is
            // the slot that was passed in.
            CallBackPointerEventData @upe = (CallBackPointerEventData)typeof(CallBackPointerEventData).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::EventSpriteOfDrag)o).upe = @upe;
            return ptr_of_this_method;
        }


    }
}
