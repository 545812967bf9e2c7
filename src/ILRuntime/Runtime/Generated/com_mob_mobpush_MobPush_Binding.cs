/*
 * Exposes part of the com.mob.mobpush.MobPush type to interpreted ILRuntime code: the instance
 * method updatePrivacyPermissionStatus(bool) and six public callback fields. Register maps the
 * method to a stack-based handler. For each field it registers four accessors: a getter and a
 * setter that work on boxed objects, and a CopyToStack and AssignFromStack pair that move the
 * value between the field and an interpreter stack slot. Every field handler casts its target to
 * MobPush and the stored value to that field's nested delegate type, so the six field groups
 * differ only in the field and delegate type they name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    unsafe class com_mob_mobpush_MobPush_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits every lookup to members declared on MobPush itself, so an
            // inherited method or field is not matched.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(global::com.mob.mobpush.MobPush);
            args = new Type[]{typeof(System.Boolean)};
            method = type.GetMethod("updatePrivacyPermissionStatus", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, updatePrivacyPermissionStatus_0);

            // GetField uses the same flags, so only a public field declared on MobPush is found;
            // each of the six fields repeats this same registration sequence.
            field = type.GetField("onNotifyCallback", flag);
            app.RegisterCLRFieldGetter(field, get_onNotifyCallback_0);
            app.RegisterCLRFieldSetter(field, set_onNotifyCallback_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_onNotifyCallback_0, AssignFromStack_onNotifyCallback_0);
            field = type.GetField("onTagsCallback", flag);
            app.RegisterCLRFieldGetter(field, get_onTagsCallback_1);
            app.RegisterCLRFieldSetter(field, set_onTagsCallback_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_onTagsCallback_1, AssignFromStack_onTagsCallback_1);
            field = type.GetField("onAliasCallback", flag);
            app.RegisterCLRFieldGetter(field, get_onAliasCallback_2);
            app.RegisterCLRFieldSetter(field, set_onAliasCallback_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_onAliasCallback_2, AssignFromStack_onAliasCallback_2);
            field = type.GetField("onDemoReqCallback", flag);
            app.RegisterCLRFieldGetter(field, get_onDemoReqCallback_3);
            app.RegisterCLRFieldSetter(field, set_onDemoReqCallback_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_onDemoReqCallback_3, AssignFromStack_onDemoReqCallback_3);
            field = type.GetField("onRegIdCallback", flag);
            app.RegisterCLRFieldGetter(field, get_onRegIdCallback_4);
            app.RegisterCLRFieldSetter(field, set_onRegIdCallback_4);
            app.RegisterCLRFieldBinding(field, CopyToStack_onRegIdCallback_4, AssignFromStack_onRegIdCallback_4);
            field = type.GetField("onBindPhoneNumCallback", flag);
            app.RegisterCLRFieldGetter(field, get_onBindPhoneNumCallback_5);
            app.RegisterCLRFieldSetter(field, set_onBindPhoneNumCallback_5);
            app.RegisterCLRFieldBinding(field, CopyToStack_onBindPhoneNumCallback_5, AssignFromStack_onBindPhoneNumCallback_5);


        }


        static StackObject* updatePrivacyPermissionStatus_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The Boolean argument is one slot below the top and the instance two below; returning
            // the instance's slot as __ret removes both, since the method returns nothing.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // A Boolean is held in the slot's Value field rather than as an object, so it is read
            // directly: a Value of 1 gives true and any other value gives false. Only the instance
            // slot, which refers to a managed object, is freed afterwards.
            System.Boolean permission = ptr_of_this_method->Value == 1;
            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::com.mob.mobpush.MobPush instance_of_this_method = (global::com.mob.mobpush.MobPush)typeof(global::com.mob.mobpush.MobPush).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.updatePrivacyPermissionStatus(permission);

            return __ret;
        }

        /// <summary>
        /// The boxed-access getter casts the target to MobPush and returns the delegate stored in
        /// onNotifyCallback, which may be null if none was assigned.
        /// </summary>
        static object get_onNotifyCallback_0(ref object o)
        {
            return ((global::com.mob.mobpush.MobPush)o).onNotifyCallback;
        }

        /// <summary>
        /// Reads the same field but writes it to the interpreter stack: PushObject puts the
        /// delegate into the slot at __ret, and the pointer it returns is handed back as the new
        /// top.
        /// </summary>
        static StackObject* CopyToStack_onNotifyCallback_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::com.mob.mobpush.MobPush)o).onNotifyCallback;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The boxed-access setter casts v directly to OnNotifyCallback, so a non-null value of
        /// another type raises an InvalidCastException, while null clears the callback.
        /// </summary>
        static void set_onNotifyCallback_0(ref object o, object v)
        {
            ((global::com.mob.mobpush.MobPush)o).onNotifyCallback = (global::com.mob.mobpush.MobPush.OnNotifyCallback)v;
        }

        /// <summary>
        /// Reads the new value from the slot at ptr_of_this_method and adapts it with CheckCLRTypes
        /// to OnNotifyCallback. It then stores the value on the target and returns the same slot
        /// pointer unchanged.
        /// </summary>
        static StackObject* AssignFromStack_onNotifyCallback_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::com.mob.mobpush.MobPush.OnNotifyCallback v = (global::com.mob.mobpush.MobPush.OnNotifyCallback)typeof(global::com.mob.mobpush.MobPush.OnNotifyCallback).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::com.mob.mobpush.MobPush)o).onNotifyCallback = v;
            return ptr_of_this_method;
        }

        /// <summary>
        /// The onTagsCallback accessors follow the onNotifyCallback pattern exactly, with
        /// OnTagsCallback as the delegate type in every cast.
        /// </summary>
        static object get_onTagsCallback_1(ref object o)
        {
            return ((global::com.mob.mobpush.MobPush)o).onTagsCallback;
        }

        static StackObject* CopyToStack_onTagsCallback_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::com.mob.mobpush.MobPush)o).onTagsCallback;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_onTagsCallback_1(ref object o, object v)
        {
            ((global::com.mob.mobpush.MobPush)o).onTagsCallback = (global::com.mob.mobpush.MobPush.OnTagsCallback)v;
        }

        static StackObject* AssignFromStack_onTagsCallback_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // CheckCLRTypes runs before the cast to bring the stack value to the CLR
            // OnTagsCallback type; a value that still cannot be cast raises an
            // InvalidCastException.
            global::com.mob.mobpush.MobPush.OnTagsCallback v = (global::com.mob.mobpush.MobPush.OnTagsCallback)typeof(global::com.mob.mobpush.MobPush.OnTagsCallback).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::com.mob.mobpush.MobPush)o).onTagsCallback = v;
            return ptr_of_this_method;
        }

        /// <summary>
        /// These are the same four accessors for onAliasCallback, casting stored values to
        /// OnAliasCallback.
        /// </summary>
        static object get_onAliasCallback_2(ref object o)
        {
            return ((global::com.mob.mobpush.MobPush)o).onAliasCallback;
        }

        static StackObject* CopyToStack_onAliasCallback_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::com.mob.mobpush.MobPush)o).onAliasCallback;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_onAliasCallback_2(ref object o, object v)
        {
            ((global::com.mob.mobpush.MobPush)o).onAliasCallback = (global::com.mob.mobpush.MobPush.OnAliasCallback)v;
        }

        static StackObject* AssignFromStack_onAliasCallback_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::com.mob.mobpush.MobPush.OnAliasCallback v = (global::com.mob.mobpush.MobPush.OnAliasCallback)typeof(global::com.mob.mobpush.MobPush.OnAliasCallback).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::com.mob.mobpush.MobPush)o).onAliasCallback = v;
            return ptr_of_this_method;
        }

        /// <summary>
        /// These are the same four accessors for onDemoReqCallback. Setting through either path
        /// replaces any delegate already held in the field rather than combining with it.
        /// </summary>
        static object get_onDemoReqCallback_3(ref object o)
        {
            return ((global::com.mob.mobpush.MobPush)o).onDemoReqCallback;
        }

        static StackObject* CopyToStack_onDemoReqCallback_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::com.mob.mobpush.MobPush)o).onDemoReqCallback;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_onDemoReqCallback_3(ref object o, object v)
        {
            ((global::com.mob.mobpush.MobPush)o).onDemoReqCallback = (global::com.mob.mobpush.MobPush.OnDemoReqCallback)v;
        }

        static StackObject* AssignFromStack_onDemoReqCallback_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::com.mob.mobpush.MobPush.OnDemoReqCallback v = (global::com.mob.mobpush.MobPush.OnDemoReqCallback)typeof(global::com.mob.mobpush.MobPush.OnDemoReqCallback).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::com.mob.mobpush.MobPush)o).onDemoReqCallback = v;
            return ptr_of_this_method;
        }

        /// <summary>
        /// This is the same pattern for onRegIdCallback, with OnRegIdCallback as the cast type.
        /// </summary>
        static object get_onRegIdCallback_4(ref object o)
        {
            return ((global::com.mob.mobpush.MobPush)o).onRegIdCallback;
        }

        static StackObject* CopyToStack_onRegIdCallback_4(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::com.mob.mobpush.MobPush)o).onRegIdCallback;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_onRegIdCallback_4(ref object o, object v)
        {
            ((global::com.mob.mobpush.MobPush)o).onRegIdCallback = (global::com.mob.mobpush.MobPush.OnRegIdCallback)v;
        }

        static StackObject* AssignFromStack_onRegIdCallback_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::com.mob.mobpush.MobPush.OnRegIdCallback v = (global::com.mob.mobpush.MobPush.OnRegIdCallback)typeof(global::com.mob.mobpush.MobPush.OnRegIdCallback).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::com.mob.mobpush.MobPush)o).onRegIdCallback = v;
            return ptr_of_this_method;
        }

        /// <summary>
        /// This is the same pattern for onBindPhoneNumCallback; like the other getters, it returns
        /// the stored delegate without invoking it.
        /// </summary>
        static object get_onBindPhoneNumCallback_5(ref object o)
        {
            return ((global::com.mob.mobpush.MobPush)o).onBindPhoneNumCallback;
        }

        static StackObject* CopyToStack_onBindPhoneNumCallback_5(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((global::com.mob.mobpush.MobPush)o).onBindPhoneNumCallback;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        static void set_onBindPhoneNumCallback_5(ref object o, object v)
        {
            ((global::com.mob.mobpush.MobPush)o).onBindPhoneNumCallback = (global::com.mob.mobpush.MobPush.OnBindPhoneNumCallback)v;
        }

        /// <summary>
        /// The last AssignFromStack handler casts to OnBindPhoneNumCallback after CheckCLRTypes,
        /// and the pointer it returns is the slot it read from.
        /// </summary>
        static StackObject* AssignFromStack_onBindPhoneNumCallback_5(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            global::com.mob.mobpush.MobPush.OnBindPhoneNumCallback v = (global::com.mob.mobpush.MobPush.OnBindPhoneNumCallback)typeof(global::com.mob.mobpush.MobPush.OnBindPhoneNumCallback).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((global::com.mob.mobpush.MobPush)o).onBindPhoneNumCallback = v;
            return ptr_of_this_method;
        }



    }
}
