/*
 * Lets interpreted ILRuntime code create a ZXing QrCodeEncodingOptions and set its CharacterSet.
 * Register maps the parameterless constructor and the String setter to static handlers. Each
 * handler reads its inputs from the interpreter stack, calls the real member and leaves the stack
 * as that call requires.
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
    unsafe class ZXing_QrCode_QrCodeEncodingOptions_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(global::ZXing.QrCode.QrCodeEncodingOptions);
            args = new Type[]{typeof(System.String)};
            // Passing this exact parameter array selects the setter that takes one String, and
            // DeclaredOnly stops an inherited setter from matching.
            method = type.GetMethod("set_CharacterSet", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, set_CharacterSet_0);
            args = new Type[]{};
            method = type.GetConstructor(flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);

        }


        static StackObject* set_CharacterSet_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The String argument is one slot below the top and the instance two below. With the
            // top at slot N, the value is read from N-1 and the instance from N-2. Returning N-2
            // removes both and pushes nothing, as a void setter requires.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.String @value = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            global::ZXing.QrCode.QrCodeEncodingOptions instance_of_this_method = (global::ZXing.QrCode.QrCodeEncodingOptions)typeof(global::ZXing.QrCode.QrCodeEncodingOptions).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.CharacterSet = value;

            return __ret;
        }

        static StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // With no arguments, the return slot is the current top, so the new object is pushed
            // there and the stack grows by one.
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);

            var result_of_this_method = new global::ZXing.QrCode.QrCodeEncodingOptions();

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }



    }
}
