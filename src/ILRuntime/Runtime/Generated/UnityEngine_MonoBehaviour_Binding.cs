/*
 * Redirects three coroutine members of MonoBehaviour, as called from interpreted ILRuntime code,
 * to handlers that invoke them directly. Register looks up StartCoroutine(IEnumerator),
 * StopCoroutine(Coroutine) and StopAllCoroutines by exact signature and binds each one to its
 * handler. Each handler finds its arguments just below __esp, with the last argument nearest the
 * top and the instance beneath. It converts and frees those slots, makes the call and returns the
 * new stack top.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using UnityEngine;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.Runtime.Generated
{
    internal class UnityEngine_MonoBehaviour_Binding
    {
        public static unsafe void Register(AppDomain app)
        {
            // These flags let the lookup find the member whatever its access or kind; the exact
            // argTypes array is what picks the overload.
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            MethodBase method;
            Type[] argTypes;
            Type type = typeof(MonoBehaviour);

            argTypes = new Type[] { typeof(IEnumerator) };
            method = type.GetMethod("StartCoroutine", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, StartCoroutine_0);

            argTypes = new Type[] { typeof(Coroutine) };
            method = type.GetMethod("StopCoroutine", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, StopCoroutine_1);

            argTypes = new Type[0];
            method = type.GetMethod("StopAllCoroutines", flags, null, argTypes, null);
            app.RegisterCLRMethodRedirection(method, StopAllCoroutines_2);
        }

        /// <summary>
        /// With one argument, the routine sits at __esp-1 and the instance at __esp-2. ret reuses
        /// the instance slot, so the returned Coroutine replaces both consumed arguments.
        /// </summary>
        private static unsafe StackObject* StartCoroutine_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            IEnumerator routine = (IEnumerator)typeof(IEnumerator).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            // Free releases the slot's object reference once the value has been read out.
            __intp.Free(arg);

            arg = ILIntepreter.Minus(__esp, 2);
            MonoBehaviour instance = (MonoBehaviour)typeof(MonoBehaviour).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            Coroutine coroutine = instance.StartCoroutine(routine);
            return ILIntepreter.PushObject(ret, __mStack, coroutine, false);
        }

        private static unsafe StackObject* StopCoroutine_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            Coroutine coroutine = (Coroutine)typeof(Coroutine).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            arg = ILIntepreter.Minus(__esp, 2);
            MonoBehaviour instance = (MonoBehaviour)typeof(MonoBehaviour).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            instance.StopCoroutine(coroutine);
            // Returning ret for a void call pops both argument slots without pushing anything.
            return ret;
        }

        private static unsafe StackObject* StopAllCoroutines_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            AppDomain domain = __intp.AppDomain;
            // The instance is the only argument, so ret and the instance slot are both __esp-1.
            StackObject* ret = ILIntepreter.Minus(__esp, 1);

            StackObject* arg = ILIntepreter.Minus(__esp, 1);
            MonoBehaviour instance = (MonoBehaviour)typeof(MonoBehaviour).CheckCLRTypes(StackObject.ToObject(arg, domain, __mStack));
            __intp.Free(arg);

            instance.StopAllCoroutines();
            return ret;
        }
    }
}
