/*
 * Binds the UnityWebRequest members used to build, send and inspect a request to handlers that the
 * ILRuntime interpreter calls instead of invoking them generically. It also registers a factory
 * for UnityWebRequest arrays. Every handler follows one pattern: locate arguments below __esp with
 * the last one nearest the top, convert and free them, call the Unity member, then write any
 * result over the lowest argument slot. Object results go through PushObject. The ulong and bool
 * getters write their value straight into the slot and step past it themselves.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using UnityEngine;
using UnityEngine.Networking;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    internal partial class UnityEngine_Networking_UnityWebRequest_Binding
    {
        public static unsafe void Register(AppDomain app)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] argTypes;
            Type type = typeof(UnityWebRequest);

            // Properties are looked up by their accessor method names, such as set_timeout,
            // because GetMethod resolves methods rather than property syntax.
            argTypes = new Type[] { typeof(int) };
            method = type.GetMethod("set_timeout", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, set_timeout_0);

            argTypes = new Type[] { typeof(DownloadHandler) };
            method = type.GetMethod("set_downloadHandler", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, set_downloadHandler_1);

            argTypes = new Type[0];
            method = type.GetMethod("SendWebRequest", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, SendWebRequest_2);

            argTypes = new Type[0];
            method = type.GetMethod("get_error", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, get_error_3);

            argTypes = new Type[0];
            method = type.GetMethod("get_downloadHandler", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, get_downloadHandler_4);

            argTypes = new Type[0];
            method = type.GetMethod("get_downloadedBytes", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, get_downloadedBytes_5);

            argTypes = new Type[0];
            method = type.GetMethod("get_isDone", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, get_isDone_6);

            argTypes = new Type[] { typeof(string), typeof(WWWForm) };
            method = type.GetMethod("Post", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, Post_7);

            argTypes = new Type[0];
            method = type.GetMethod("get_result", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, get_result_8);

            // Arrays of UnityWebRequest that the interpreter creates come from this delegate; for
            // example, size 3 yields new UnityWebRequest[3].
            app.RegisterCLRCreateArrayInstance(type, size => new UnityWebRequest[size]);

            argTypes = new Type[] { typeof(string) };
            // GetConstructor with a single string parameter type selects the
            // UnityWebRequest(string) overload.
            method = type.GetConstructor(flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, Ctor_0);
        }

        private static unsafe StackObject* set_timeout_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // A setter takes the instance and the value, so ret is two slots down, where the
            // instance sits.
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            // An int argument is stored inline in Value, so it is read directly, and its slot is
            // not passed to Free as object slots are.
            int timeout = arg->Value;

            arg = ILIntepreter.Minus(__esp, 2);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            request.timeout = timeout;
            // Returning ret drops both argument slots and pushes nothing, which matches a void
            // setter.
            return ret;
        }

        private static unsafe StackObject* set_downloadHandler_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            // The handler is the last argument and so sits nearest __esp; it is read before the
            // request beneath it.
            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            DownloadHandler handler = (DownloadHandler)typeof(DownloadHandler).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            arg = ILIntepreter.Minus(__esp, 2);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            request.downloadHandler = handler;
            return ret;
        }

        private static unsafe StackObject* SendWebRequest_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            // The returned UnityWebRequestAsyncOperation replaces the request in its slot.
            UnityWebRequestAsyncOperation operation = request.SendWebRequest();
            return ILIntepreter.PushObject(ret, __mStack, operation, false);
        }

        private static unsafe StackObject* get_downloadedBytes_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            ulong downloadedBytes = request.downloadedBytes;
            // The slot is tagged Long, and the pointer cast writes all 64 bits starting at Value.
            // A count such as 5,000,000,000, beyond int range, is therefore stored whole.
            ret->ObjectType = ObjectTypes.Long;
            *(ulong*)&ret->Value = downloadedBytes;
            // Primitive results are written in place, so the handler advances past ret itself
            // instead of relying on PushObject.
            return ret + 1;
        }

        private static unsafe StackObject* get_error_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            string error = request.error;
            return ILIntepreter.PushObject(ret, __mStack, error, false);
        }

        private static unsafe StackObject* get_downloadHandler_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            DownloadHandler handler = request.downloadHandler;
            object boxed = handler;
            // If the handler is a cross-binding adaptor wrapping an interpreted subclass, the
            // interpreted instance is pushed, so script code gets back its own object rather than
            // the wrapper.
            if (boxed is CrossBindingAdaptorType adaptor)
                return ILIntepreter.PushObject(ret, __mStack, adaptor.ILInstance, false);

            return ILIntepreter.PushObject(ret, __mStack, handler, false);
        }

        private static unsafe StackObject* get_isDone_6(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            bool done = request.isDone;
            // The bool travels as an Integer slot, so a finished request yields Value 1 and an
            // unfinished one yields 0.
            ret->ObjectType = ObjectTypes.Integer;
            ret->Value = done ? 1 : 0;
            return ret + 1;
        }

        private static unsafe StackObject* Post_7(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // Post is static, so its two slots hold uri at __esp-2 and form at __esp-1, and ret is
            // the uri slot.
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            WWWForm form = (WWWForm)typeof(WWWForm).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            arg = ILIntepreter.Minus(__esp, 2);
            string uri = (string)typeof(string).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            UnityWebRequest request = UnityWebRequest.Post(uri, form);
            object boxed = request;
            // This uses the same adaptor unwrapping as get_downloadHandler, applied to the request
            // returned by Post.
            if (boxed is CrossBindingAdaptorType adaptor)
                return ILIntepreter.PushObject(ret, __mStack, adaptor.ILInstance, false);

            return ILIntepreter.PushObject(ret, __mStack, request, false);
        }

        private static unsafe StackObject* get_result_8(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            UnityWebRequest request = (UnityWebRequest)typeof(UnityWebRequest).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            UnityWebRequest.Result result = request.result;
            // The Result enum is handed to PushObject as an object, whereas isDone writes its
            // integer in place.
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        private static unsafe StackObject* Ctor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // The constructor's only stack argument is the url, and the new request is pushed into
            // that slot.
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            string url = (string)typeof(string).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            UnityWebRequest request = new UnityWebRequest(url);
            return ILIntepreter.PushObject(ret, __mStack, request, false);
        }
    }
}
