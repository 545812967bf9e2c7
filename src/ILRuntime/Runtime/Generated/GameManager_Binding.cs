/*
 * Lets interpreted scripts call methods on the host GameManager type and read or write its fields
 * through direct C# code. Register looks each member up once by reflection and gives the AppDomain
 * a static handler for it: two method redirections, one for SetTopStatesColor and one for the
 * String instantiation of the generic GetInvokeMethod, plus a getter, setter and stack copy/assign
 * pair for each of twelve fields. All handlers work on the interpreter's StackObject stack, where
 * the last argument is nearest the top and the instance sits below the arguments. Object values
 * are held in the managed list that a slot refers to. Each stack handler returns the new stack
 * top.
 */
using System;
using System.Collections.Generic;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.CLR.Utils;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    /// <summary>
    /// Marked unsafe because every stack handler reads and writes StackObject slots through raw
    /// pointers into the interpreter's evaluation stack.
    /// </summary>
    unsafe class GameManager_Binding
    {
        /// <summary>
        /// Each registration pairs a reflected MethodBase or FieldInfo with a handler, and the
        /// AppDomain keys the redirection on that exact member object, so the lookup must find the
        /// same overload or field the scripts resolve.
        /// </summary>
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // The flag set covers public and non-public, instance and static, so GetMethod and
            // GetField below find a member whatever its access modifier.
            System.Reflection.BindingFlags flag = System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(GameManager);


            // Selects the SetTopStatesColor overload whose only parameter is exactly UInt32; any
            // overload with another parameter type is not matched by this lookup.
            args = new Type[]{typeof(System.UInt32)};
            method = type.GetMethod("SetTopStatesColor", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetTopStatesColor_0);

            // Generic method definitions cannot be found by GetMethod with concrete argument
            // types, so they are grouped by name and each candidate is tested and closed over its
            // type arguments below.
            Dictionary<string, List<MethodInfo>> genericMethods = new Dictionary<string, List<MethodInfo>>();
            List<MethodInfo> lst = null;                    
            // GetMethods() without binding flags returns only public members, so a non-public
            // generic overload never enters this dictionary, unlike the lookups that use flag.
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
            // args is reused here as the generic type argument list, a single String, rather than
            // as a parameter list.
            args = new Type[]{typeof(System.String)};
            if (genericMethods.TryGetValue("GetInvokeMethod", out lst))
            {
                foreach(var m in lst)
                {
                    // A candidate matches when, with String substituted for its type parameter, it
                    // returns String and takes four String parameters followed by an object array,
                    // the same order in which GetInvokeMethod_1 pops them.
                    if(m.MatchGenericParameters(args, typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.String), typeof(System.Object[])))
                    {
                        // MakeGenericMethod closes the definition over String; the redirection is
                        // bound to that closed method, so other instantiations of GetInvokeMethod
                        // get no handler from this binding.
                        method = m.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, GetInvokeMethod_1);
                        // Stops at the first matching overload, so if two definitions matched,
                        // only the earlier one in GetMethods order would be redirected.
                        break;
                    }
                }
            }


            // Each field gets four registrations: the getter and setter work on boxed objects,
            // while the binding pair copies the value straight onto, or assigns it from, an
            // interpreter stack slot.
            field = type.GetField("ins", flag);
            app.RegisterCLRFieldGetter(field, get_ins_0);
            app.RegisterCLRFieldSetter(field, set_ins_0);
            app.RegisterCLRFieldBinding(field, CopyToStack_ins_0, AssignFromStack_ins_0);
            field = type.GetField("isShowLog", flag);
            app.RegisterCLRFieldGetter(field, get_isShowLog_1);
            app.RegisterCLRFieldSetter(field, set_isShowLog_1);
            app.RegisterCLRFieldBinding(field, CopyToStack_isShowLog_1, AssignFromStack_isShowLog_1);
            field = type.GetField("curveConfig", flag);
            app.RegisterCLRFieldGetter(field, get_curveConfig_2);
            app.RegisterCLRFieldSetter(field, set_curveConfig_2);
            app.RegisterCLRFieldBinding(field, CopyToStack_curveConfig_2, AssignFromStack_curveConfig_2);
            field = type.GetField("useLocalPrefable", flag);
            app.RegisterCLRFieldGetter(field, get_useLocalPrefable_3);
            app.RegisterCLRFieldSetter(field, set_useLocalPrefable_3);
            app.RegisterCLRFieldBinding(field, CopyToStack_useLocalPrefable_3, AssignFromStack_useLocalPrefable_3);
            field = type.GetField("cameraTexture", flag);
            app.RegisterCLRFieldGetter(field, get_cameraTexture_4);
            app.RegisterCLRFieldSetter(field, set_cameraTexture_4);
            app.RegisterCLRFieldBinding(field, CopyToStack_cameraTexture_4, AssignFromStack_cameraTexture_4);
            field = type.GetField("updateAsset", flag);
            app.RegisterCLRFieldGetter(field, get_updateAsset_5);
            app.RegisterCLRFieldSetter(field, set_updateAsset_5);
            app.RegisterCLRFieldBinding(field, CopyToStack_updateAsset_5, AssignFromStack_updateAsset_5);
            // Delegate-typed fields are registered the same way; their handlers push or store the
            // System.Action object as it is, with no adaptor unwrapping.
            field = type.GetField("fixedUpdateBack", flag);
            app.RegisterCLRFieldGetter(field, get_fixedUpdateBack_6);
            app.RegisterCLRFieldSetter(field, set_fixedUpdateBack_6);
            app.RegisterCLRFieldBinding(field, CopyToStack_fixedUpdateBack_6, AssignFromStack_fixedUpdateBack_6);
            field = type.GetField("useLocalIP", flag);
            app.RegisterCLRFieldGetter(field, get_useLocalIP_7);
            app.RegisterCLRFieldSetter(field, set_useLocalIP_7);
            app.RegisterCLRFieldBinding(field, CopyToStack_useLocalIP_7, AssignFromStack_useLocalIP_7);
            field = type.GetField("Helper", flag);
            app.RegisterCLRFieldGetter(field, get_Helper_8);
            app.RegisterCLRFieldSetter(field, set_Helper_8);
            app.RegisterCLRFieldBinding(field, CopyToStack_Helper_8, AssignFromStack_Helper_8);
            field = type.GetField("updateBack", flag);
            app.RegisterCLRFieldGetter(field, get_updateBack_9);
            app.RegisterCLRFieldSetter(field, set_updateBack_9);
            app.RegisterCLRFieldBinding(field, CopyToStack_updateBack_9, AssignFromStack_updateBack_9);
            field = type.GetField("phoneType", flag);
            app.RegisterCLRFieldGetter(field, get_phoneType_10);
            app.RegisterCLRFieldSetter(field, set_phoneType_10);
            app.RegisterCLRFieldBinding(field, CopyToStack_phoneType_10, AssignFromStack_phoneType_10);
            field = type.GetField("startVideo_t", flag);
            app.RegisterCLRFieldGetter(field, get_startVideo_t_11);
            app.RegisterCLRFieldSetter(field, set_startVideo_t_11);
            app.RegisterCLRFieldBinding(field, CopyToStack_startVideo_t_11, AssignFromStack_startVideo_t_11);


        }


        /// <summary>
        /// The stack holds the instance and then the uint argument, so the argument is one slot
        /// below the top and the instance two slots below.
        /// </summary>
        static StackObject* SetTopStatesColor_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The return pointer points at the instance slot; returning it for this void method
            // drops both the instance and the argument from the stack.
            StackObject* __ret = ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            // A uint is stored inline in the slot's integer Value, so it is read directly and
            // needs no Free; the cast keeps the bits, so a stored -1 comes back as 4294967295.
            System.UInt32 @hex = (uint)ptr_of_this_method->Value;

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            // The instance is an object, so it is fetched through the managed list and checked
            // against GameManager before the cast.
            GameManager instance_of_this_method = (GameManager)typeof(GameManager).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            // Releases the object slot after the value has been read, and before the call runs.
            __intp.Free(ptr_of_this_method);

            // A null instance here throws NullReferenceException from the call itself, after the
            // slot has already been freed.
            instance_of_this_method.SetTopStatesColor(@hex);

            return __ret;
        }

        /// <summary>
        /// Handles the String instantiation of GetInvokeMethod: five arguments plus the instance
        /// take six slots, read from the top down, so the last parameter comes off first.
        /// </summary>
        static StackObject* GetInvokeMethod_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            StackObject* ptr_of_this_method;
            // The result is written where the instance was, so the six consumed slots collapse
            // into one.
            StackObject* __ret = ILIntepreter.Minus(__esp, 6);

            // The top slot holds the last parameter, the object array; each popped object slot is
            // freed right after its value is read.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
            System.Object[] @paras = (System.Object[])typeof(System.Object[]).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 2);
            System.String @methodName = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 3);
            System.String @path = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 4);
            System.String @appDomain = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILIntepreter.Minus(__esp, 5);
            // Five slots down is the first declared parameter, which is why the variable read last
            // among the strings is passed first in the call.
            System.String @methodName2 = (System.String)typeof(System.String).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // The instance lies below all five arguments, at the return slot itself.
            ptr_of_this_method = ILIntepreter.Minus(__esp, 6);
            GameManager instance_of_this_method = (GameManager)typeof(GameManager).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            __intp.Free(ptr_of_this_method);

            // Arguments are passed back in declaration order: the first parameter popped from five
            // slots down, through to the array taken from the top slot.
            var result_of_this_method = instance_of_this_method.GetInvokeMethod<System.String>(methodName2, appDomain, path, methodName, paras);

            // PushObject stores the returned string in the return slot and returns the slot after
            // it, which becomes the new top.
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }


        /// <summary>
        /// ins is static, so o is ignored and the value comes from the type itself.
        /// </summary>
        static object get_ins_0(ref object o)
        {
            return GameManager.ins;
        }
        /// <summary>
        /// Copies the static instance onto the stack; the passed object is not used.
        /// </summary>
        static StackObject* CopyToStack_ins_0(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = GameManager.ins;
            object obj_result_of_this_method = result_of_this_method;
            // If the stored object is a cross-binding adaptor, the interpreted instance it wraps
            // is pushed instead, so scripts see their own object rather than the host wrapper.
            if(obj_result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_ins_0(ref object o, object v)
        {
            // The setter casts the boxed value directly; a value of another type throws
            // InvalidCastException.
            GameManager.ins = (GameManager)v;
        }
        static StackObject* AssignFromStack_ins_0(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The slot's value is resolved through the managed list and checked against
            // GameManager before it is stored in the static field.
            GameManager.ins = (GameManager)typeof(GameManager).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));

            // Returns the same pointer without moving it.
            return ptr_of_this_method;
        }

        /// <summary>
        /// Returns the bool boxed as an object.
        /// </summary>
        static object get_isShowLog_1(ref object o)
        {
            return ((GameManager)o).isShowLog;
        }
        static StackObject* CopyToStack_isShowLog_1(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).isShowLog;
            // Bools are carried on the stack as Integer slots, with true written as 1 and false as
            // 0.
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            // Only the Value field of the slot is used, so the next slot is the new top.
            return __ret + 1;
        }
        static void set_isShowLog_1(ref object o, object v)
        {
            ((GameManager)o).isShowLog = (System.Boolean)v;
        }
        /// <summary>
        /// Reads the slot's raw integer Value: only exactly 1 becomes true, so 0, or any other
        /// value such as 2, stores false.
        /// </summary>
        static StackObject* AssignFromStack_isShowLog_1(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ((GameManager)o).isShowLog = ptr_of_this_method->Value == 1;
            return ptr_of_this_method;
        }

        static object get_curveConfig_2(ref object o)
        {
            return ((GameManager)o).curveConfig;
        }
        /// <summary>
        /// Follows the same adaptor unwrapping as ins, but reads the field from the instance passed
        /// in o.
        /// </summary>
        static StackObject* CopyToStack_curveConfig_2(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).curveConfig;
            object obj_result_of_this_method = result_of_this_method;
            if(obj_result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_curveConfig_2(ref object o, object v)
        {
            ((GameManager)o).curveConfig = (CurveConfig)v;
        }
        static StackObject* AssignFromStack_curveConfig_2(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The stack value is resolved to an object and checked against CurveConfig before it
            // is assigned to the instance field.
            CurveConfig @curveConfig = (CurveConfig)typeof(CurveConfig).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).curveConfig = curveConfig;
            return ptr_of_this_method;
        }

        static object get_useLocalPrefable_3(ref object o)
        {
            return ((GameManager)o).useLocalPrefable;
        }
        static StackObject* CopyToStack_useLocalPrefable_3(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).useLocalPrefable;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }
        static void set_useLocalPrefable_3(ref object o, object v)
        {
            ((GameManager)o).useLocalPrefable = (System.Boolean)v;
        }
        /// <summary>
        /// Uses the same Integer encoding as isShowLog, where only a stored 1 reads as true.
        /// </summary>
        static StackObject* AssignFromStack_useLocalPrefable_3(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ((GameManager)o).useLocalPrefable = ptr_of_this_method->Value == 1;
            return ptr_of_this_method;
        }

        static object get_cameraTexture_4(ref object o)
        {
            return ((GameManager)o).cameraTexture;
        }
        /// <summary>
        /// RenderTexture values are pushed as they are, with no check for a cross-binding adaptor.
        /// </summary>
        static StackObject* CopyToStack_cameraTexture_4(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).cameraTexture;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_cameraTexture_4(ref object o, object v)
        {
            ((GameManager)o).cameraTexture = (UnityEngine.RenderTexture)v;
        }
        static StackObject* AssignFromStack_cameraTexture_4(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            UnityEngine.RenderTexture @cameraTexture = (UnityEngine.RenderTexture)typeof(UnityEngine.RenderTexture).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).cameraTexture = cameraTexture;
            return ptr_of_this_method;
        }

        static object get_updateAsset_5(ref object o)
        {
            return ((GameManager)o).updateAsset;
        }
        static StackObject* CopyToStack_updateAsset_5(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).updateAsset;
            object obj_result_of_this_method = result_of_this_method;
            if(obj_result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_updateAsset_5(ref object o, object v)
        {
            ((GameManager)o).updateAsset = (UpdateAsset)v;
        }
        /// <summary>
        /// The stack value is converted through CheckCLRTypes before assignment; the slot is not
        /// freed here.
        /// </summary>
        static StackObject* AssignFromStack_updateAsset_5(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            UpdateAsset @updateAsset = (UpdateAsset)typeof(UpdateAsset).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).updateAsset = updateAsset;
            return ptr_of_this_method;
        }

        static object get_fixedUpdateBack_6(ref object o)
        {
            return ((GameManager)o).fixedUpdateBack;
        }
        /// <summary>
        /// Reads the delegate from the instance and pushes it as an object without any wrapping.
        /// </summary>
        static StackObject* CopyToStack_fixedUpdateBack_6(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).fixedUpdateBack;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_fixedUpdateBack_6(ref object o, object v)
        {
            ((GameManager)o).fixedUpdateBack = (System.Action)v;
        }
        static StackObject* AssignFromStack_fixedUpdateBack_6(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.Action @fixedUpdateBack = (System.Action)typeof(System.Action).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).fixedUpdateBack = fixedUpdateBack;
            return ptr_of_this_method;
        }

        static object get_useLocalIP_7(ref object o)
        {
            return ((GameManager)o).useLocalIP;
        }
        /// <summary>
        /// Same bool-to-Integer conversion, writing 1 or 0 into the return slot.
        /// </summary>
        static StackObject* CopyToStack_useLocalIP_7(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).useLocalIP;
            __ret->ObjectType = ObjectTypes.Integer;
            __ret->Value = result_of_this_method ? 1 : 0;
            return __ret + 1;
        }
        static void set_useLocalIP_7(ref object o, object v)
        {
            ((GameManager)o).useLocalIP = (System.Boolean)v;
        }
        static StackObject* AssignFromStack_useLocalIP_7(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            ((GameManager)o).useLocalIP = ptr_of_this_method->Value == 1;
            return ptr_of_this_method;
        }

        static object get_Helper_8(ref object o)
        {
            return ((GameManager)o).Helper;
        }
        static StackObject* CopyToStack_Helper_8(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            // DebugHelper values may be adaptors, so the wrapped interpreted instance is pushed
            // when one is found.
            var result_of_this_method = ((GameManager)o).Helper;
            object obj_result_of_this_method = result_of_this_method;
            if(obj_result_of_this_method is CrossBindingAdaptorType)
            {    
                return ILIntepreter.PushObject(__ret, __mStack, ((CrossBindingAdaptorType)obj_result_of_this_method).ILInstance);
            }
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_Helper_8(ref object o, object v)
        {
            ((GameManager)o).Helper = (DebugHelper)v;
        }
        static StackObject* AssignFromStack_Helper_8(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            DebugHelper @Helper = (DebugHelper)typeof(DebugHelper).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).Helper = Helper;
            return ptr_of_this_method;
        }

        static object get_updateBack_9(ref object o)
        {
            return ((GameManager)o).updateBack;
        }
        static StackObject* CopyToStack_updateBack_9(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).updateBack;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_updateBack_9(ref object o, object v)
        {
            ((GameManager)o).updateBack = (System.Action)v;
        }
        static StackObject* AssignFromStack_updateBack_9(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            System.Action @updateBack = (System.Action)typeof(System.Action).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).updateBack = updateBack;
            return ptr_of_this_method;
        }

        static object get_phoneType_10(ref object o)
        {
            return ((GameManager)o).phoneType;
        }
        /// <summary>
        /// The enum value is handed to PushObject, which writes it into the return slot.
        /// </summary>
        static StackObject* CopyToStack_phoneType_10(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).phoneType;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_phoneType_10(ref object o, object v)
        {
            ((GameManager)o).phoneType = (PhoneType)v;
        }
        static StackObject* AssignFromStack_phoneType_10(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            // The slot is resolved and checked against PhoneType before the enum is cast and
            // stored.
            PhoneType @phoneType = (PhoneType)typeof(PhoneType).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).phoneType = phoneType;
            return ptr_of_this_method;
        }

        static object get_startVideo_t_11(ref object o)
        {
            return ((GameManager)o).startVideo_t;
        }
        /// <summary>
        /// Pushes the Transform reference as it is onto the return slot.
        /// </summary>
        static StackObject* CopyToStack_startVideo_t_11(ref object o, ILIntepreter __intp, StackObject* __ret, IList<object> __mStack)
        {
            var result_of_this_method = ((GameManager)o).startVideo_t;
            return ILIntepreter.PushObject(__ret, __mStack, result_of_this_method);
        }
        static void set_startVideo_t_11(ref object o, object v)
        {
            ((GameManager)o).startVideo_t = (UnityEngine.Transform)v;
        }
        /// <summary>
        /// Same pattern as the other reference fields: resolve, check against Transform, assign,
        /// then return the pointer without moving it.
        /// </summary>
        static StackObject* AssignFromStack_startVideo_t_11(ref object o, ILIntepreter __intp, StackObject* ptr_of_this_method, IList<object> __mStack)
        {
            ILRuntime.Runtime.Enviorment.AppDomain __domain = __intp.AppDomain;
            UnityEngine.Transform @startVideo_t = (UnityEngine.Transform)typeof(UnityEngine.Transform).CheckCLRTypes(StackObject.ToObject(ptr_of_this_method, __domain, __mStack));
            ((GameManager)o).startVideo_t = startVideo_t;
            return ptr_of_this_method;
        }


    }
}
