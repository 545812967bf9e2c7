/*
 * Exposes DebugInfo to ILRuntime scripts: a redirect for the instance method AddMsInfo(float) and
 * stack-level accessors for the static field ins. Register must run on the AppDomain first. The
 * redirect takes the call's arguments off the interpreter stack and invokes the real method. The
 * ins accessors ignore the object passed in, because the field is static.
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
    unsafe partial class DebugInfo_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::DebugInfo);
            FieldInfo field;
            args = new Type[]{typeof(System.Single)};
            // The one-element Single array selects the AddMsInfo(float) overload. If no overload
            // matches, GetMethod returns null.
            method = type.GetMethod("AddMsInfo", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, AddMsInfo_0);

            args = new Type[]{};
            Type[] genericArgs = new Type[]{};


            field = type.GetField("ins", flag);
            app.RegisterCLRFieldGetter(field, get_ins_0);
            app.RegisterCLRFieldSetter(field, set_ins_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_ins_0, AssignFromStack_ins_0);

        }


        static StackObject* AddMsInfo_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The call occupies two slots, the instance at __esp-2 and ms at __esp-1. AddMsInfo
            // returns void, so nothing is pushed and the stack drops back to __esp-2. For example,
            // with __esp at slot 10, the instance is at 8, ms at 9, and 8 is returned.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // The float sits in the slot's Value bits, so reinterpreting the pointer reads it with
            // no conversion.
            System.Single @ms = *(float*)&ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::DebugInfo instance_of_this_method = (global::DebugInfo)typeof(global::DebugInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Only the instance slot is freed, once its object has been read.
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.AddMsInfo(@ms);

            return __ret;
        }


        static object get_ins_0(ref object o)
        {
            return global::DebugInfo.ins;
        }
        static StackObject* CopyToStack_ins_0(ref object o, ILIntepreter __intp,  StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = global::DebugInfo.ins;
            object obj_result_of_this_method = result_of_this_method;
            // An adaptor is unwrapped to its ILInstance, so the script receives its own
            // interpreted object rather than the wrapper around it.
            if(obj_result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_ins_0(ref object o, object v)
        {
            global::DebugInfo.ins = (global::DebugInfo)v;
        }
        static StackObject* AssignFromStack_ins_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            @DebugInfo.ins = (global::DebugInfo)typeof(global::DebugInfo).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            return ptr_of_this_method;
        }


    }
}
