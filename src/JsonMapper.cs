using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

/// <summary>
/// Maps JSON text to objects and back for the app and its hot-fix scripts, handing on to the
/// LitJson package.
/// </summary>
public class JsonMapper
{
    public static T ToObject<T>(string json)
    {
        return LitJson.JsonMapper.ToObject<T>(json);
    }

    /// <summary>
    /// Redirects the scripts' calls of ToObject&lt;T&gt;(string), so the mapper is given the
    /// script's own type for T.
    /// </summary>
    public static unsafe void RegisterILRuntimeCLRRedirection(AppDomain appdomain)
    {
        foreach (MethodInfo m in typeof(JsonMapper).GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
            ParameterInfo[] param = m.GetParameters();
            if (m.Name == "ToObject" && m.IsGenericMethodDefinition && param.Length == 1 && param[0].ParameterType == typeof(string))
            {
                appdomain.RegisterCLRMethodRedirection(m, ToObject_0);
            }
        }
    }

    /// <summary>
    /// One slot: the json string. The result takes its place.
    /// </summary>
    static unsafe StackObject* ToObject_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
    {
        AppDomain __domain = __intp.AppDomain;
        StackObject* ptr_of_this_method = ILIntepreter.Minus(__esp, 1);
        string json = (string)StackObject.ToObject(ptr_of_this_method, __domain, __mStack);
        __intp.Free(ptr_of_this_method);

        // The method called is ToObject<T> closed over the script's type, so T is its generic argument.
        Type type = __method.Method.GetGenericArguments()[0];
        object result_of_this_method = LitJson.JsonMapper.ToObject(json, type);
        return ILIntepreter.PushObject(ptr_of_this_method, __mStack, result_of_this_method);
    }
}
