/*
 * Binds the text and data getters of DownloadHandler so that interpreted code reaches them through
 * direct calls. Both handlers read the handler object from the single slot below __esp and free
 * that slot. Each then reads the property and pushes the string or byte array into that same slot,
 * so one value goes in and one comes out.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using UnityEngine.Networking;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    internal class UnityEngine_Networking_DownloadHandler_Binding
    {
        public static unsafe void Register(AppDomain app)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] argTypes;
            Type type = typeof(DownloadHandler);

            argTypes = new Type[0];
            method = type.GetMethod("get_text", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, get_text_0);

            argTypes = new Type[0];
            method = type.GetMethod("get_data", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, get_data_1);
        }

        private static unsafe StackObject* get_text_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // A getter's only argument is the instance, so its result overwrites the instance slot
            // at __esp-1.
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            DownloadHandler handler = (DownloadHandler)typeof(DownloadHandler).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            string text = handler.text;
            // PushObject writes the reference into ret and returns the pointer just past it, which
            // becomes the interpreter's new stack top.
            return ILIntepreter.PushObject(ret, __mStack, text, false);
        }

        private static unsafe StackObject* get_data_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            DownloadHandler handler = (DownloadHandler)typeof(DownloadHandler).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            byte[] data = handler.data;
            return ILIntepreter.PushObject(ret, __mStack, data, false);
        }
    }
}
