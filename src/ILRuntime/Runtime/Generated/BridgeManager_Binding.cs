/*
 * Lets the ILRuntime interpreter call BridgeManager members directly through redirection stubs
 * instead of reflection. The members covered are the static Ins getter, two closed SDKCall<T>
 * instantiations (String and Int32), the non-generic SDKCall, CallOnThread and the static
 * CopyToClipboard. Register resolves each MethodBase once and pairs it with a stub. Each stub
 * reads its arguments off the interpreter stack from the top down and frees each slot. It then
 * calls the real member and writes any result into the lowest argument slot, which becomes the new
 * stack top.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    unsafe class BridgeManager_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the GetMethod lookups below to members BridgeManager declares
            // itself. NonPublic lets non-public members resolve as well.
            BindingFlags flag = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(BridgeManager);
            // Generic methods are filtered out so the Single lookup for SDKCall sees only the
            // non-generic overload. A generic SDKCall definition with the same (String, Object[])
            // parameters would otherwise also match, and Single throws when more than one element
            // matches.
            System.Reflection.MethodInfo[] allmethods = type.GetMethods(flag).Where(t => !t.IsGenericMethod).ToArray();
            args = new Type[]{};
            // get_Ins is the getter behind the Ins property, and the empty args array selects the
            // parameterless overload.
            method = type.GetMethod("get_Ins", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, get_Ins_0);

            // Generic definitions are grouped by name because GetMethod cannot pick a generic
            // definition by closed type arguments. This uses the parameterless GetMethods, so only
            // public methods are collected, inherited ones included.
            Dictionary<string, List<MethodInfo>> genericMethods = new Dictionary<string, List<MethodInfo>>();
            List<MethodInfo> lst = null;                    
            foreach(var m in type.GetMethods())
            {
                if(m.IsGenericMethodDefinition)
                {
                    if (!genericMethods.TryGetValue(m.Name, out lst))
                    {
                        lst = new List<MethodInfo>();
                        genericMethods[m.Name] = lst;
                    }
                    lst.Add(m);
                }
            }
            // Here args holds type arguments, not parameters. The match binds T to String, then
            // checks the return type String and the parameters (String, Object[]). The break keeps
            // only the first matching definition.
            args = new Type[]{typeof(System.String)};
            if (genericMethods.TryGetValue("SDKCall", out lst))
            {
                foreach(var m in lst)
                {
                    if(m.MatchGenericParameters(args, typeof(System.String),typeof(System.String), typeof(System.Object[])))
                    {
                        method = m.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, SDKCall_1);
                        break;
                    }
                }
            }
            // Same search with T bound to Int32, which makes the return type Int32 and leaves the
            // parameters as (String, Object[]).
            args = new Type[]{typeof(System.Int32)};
            if (genericMethods.TryGetValue("SDKCall", out lst))
            {
                foreach(var m in lst)
                {
                    if(m.MatchGenericParameters(args, typeof(System.Int32),typeof(System.String), typeof(System.Object[])))
                    {
                        method = m.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, SDKCall_2);
                        break;
                    }
                }
            }
            args = new Type[]{typeof(System.String), typeof(System.Object[])};
            method = type.GetMethod("CallOnThread", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CallOnThread_3);
            args = new Type[]{typeof(System.String), typeof(System.Object[])};
            // Single throws if no non-generic SDKCall with (String, Object[]) parameters exists,
            // or if more than one does.
            method = allmethods.Single(t => t.Name.Equals("SDKCall") && t.CheckMethodParams(args));
            app.RegisterCLRMethodRedirection(method, SDKCall_4);
            args = new Type[]{typeof(System.String)};
            method = type.GetMethod("CopyToClipboard", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, CopyToClipboard_5);
        }


        /// <summary>
        /// The static getter takes no arguments, so __ret equals __esp and the result is pushed
        /// onto the current top.
        /// </summary>
        static StackObject* get_Ins_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 0);


            var result_of_this_method = BridgeManager.Ins;
            // A CrossBindingAdaptorType wraps a script-side object, so the wrapped ILInstance is
            // pushed instead and interpreted code gets back its own object rather than the
            // adaptor.
            if(result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)result_of_this_method).ILInstance);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The instance and two arguments sit in three slots: instance at __esp-3, methodName at
        /// __esp-2, args at __esp-1. __ret points at the instance slot, so the pushed result
        /// overwrites it and the three slots collapse into one.
        /// </summary>
        static StackObject* SDKCall_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            // The top slot holds the last pushed argument, so reading starts from args and works
            // down.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes converts the object taken from the stack back to the declared CLR type
            // before the cast.
            System.Object[] @args = (System.Object[])typeof(System.Object[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String @methodName = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            // Each slot is freed after it is read, so the lowest slot is released before the
            // result is pushed into it.
            BridgeManager instance_of_this_method = (BridgeManager)typeof(BridgeManager).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.SDKCall<System.String>(methodName, @args);

            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }

        /// <summary>
        /// The stack layout matches SDKCall_1, but the Int32 result is handled differently.
        /// </summary>
        static StackObject* SDKCall_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Object[] @args = (System.Object[])typeof(System.Object[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String @methodName = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            BridgeManager instance_of_this_method = (BridgeManager)typeof(BridgeManager).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result_of_this_method = instance_of_this_method.SDKCall<System.Int32>(methodName, @args);

            // An Int32 result is stored inline in the slot as an Integer rather than pushed to the
            // managed object list. Returning __ret + 1 marks one occupied slot. For example, with
            // __esp at base+3, __ret is base, the value lands in base, and the new top is base+1.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method;
            return __ret + 1;
        }

        /// <summary>
        /// CallOnThread is invoked with the same three-slot layout, and nothing is pushed
        /// afterwards.
        /// </summary>
        static StackObject* CallOnThread_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Object[] @args = (System.Object[])typeof(System.Object[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String @methodName = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            BridgeManager instance_of_this_method = (BridgeManager)typeof(BridgeManager).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            instance_of_this_method.CallOnThread(methodName, @args);

            // Returning __ret pops all three slots and leaves no value, which is how a void call
            // appears to the interpreter.
            return __ret;
        }

        /// <summary>
        /// This stub calls the non-generic SDKCall found by the Single lookup in Register.
        /// </summary>
        static StackObject* SDKCall_4(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            StackObject* __ret = ILIntepreter.Minus(__esp, 3);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Object[] @args = (System.Object[])typeof(System.Object[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String @methodName = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            BridgeManager instance_of_this_method = (BridgeManager)typeof(BridgeManager).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Any value this call produces is not written back to the stack, so interpreted
            // callers receive nothing.
            instance_of_this_method.SDKCall(methodName, @args);

            return __ret;
        }

        /// <summary>
        /// CopyToClipboard is static, so there is no instance slot and the only argument sits at
        /// __esp-1.
        /// </summary>
        static StackObject* CopyToClipboard_5(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // __ret equals the argument slot, so returning it pops the string and pushes no
            // result.
            StackObject* __ret = ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.String @msg = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);


            BridgeManager.CopyToClipboard(msg);

            return __ret;
        }



    }
}
