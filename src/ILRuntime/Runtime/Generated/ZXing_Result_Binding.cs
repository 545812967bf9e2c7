/*
 * Gives interpreted ILRuntime code the Text property of a ZXing Result: Register maps the public
 * get_Text getter to get_Text_0, and the interpreter runs get_Text_0 in place of the real getter.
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
    unsafe class ZXing_Result_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::ZXing.Result);
            args = new Type[]{};
            method = type.GetMethod("get_Text", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Text_0);

        }


        static StackObject* get_Text_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The getter's only input is the instance one slot below the top. The return slot is
            // that same slot, so the Text string replaces the instance and the stack depth stays
            // the same.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            global::ZXing.Result instance_of_this_method = (global::ZXing.Result)typeof(global::ZXing.Result).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.Text;

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }



    }
}
