/*
 * Starts the app against a local AssetServer and inspects the ILManager that loads the downloaded
 * script package. It checks which object ILManager sits on and the adaptors and delegate
 * convertors of its AppDomain. It also checks how native messages, JSON actions and destruction
 * reach the script's Manager, read from [HotFix] log lines. The second test builds a script-shaped
 * delegate for each registered convertor with expression trees, and checks that the converted
 * delegate calls back into it.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;
using Xunit;

public class J03_HotFixScriptTests
{
    [Fact]
    public void J03_ILManager_loads_the_downloaded_package_and_hands_calls_on_to_Manager()
    {
        using var server = TestEngine.StartApp();
        var il = ILManager.ins;
        Assert.Same(GameManager.ins.gameObject, il.gameObject);
        // Without isShowLog no pdb is loaded, so the single assembly has no symbols.
        Assert.False(il.appdomain.LoadedAssemblies.Single().HasSymbols);
        // Adaptors are keyed by the host type they adapt.
        Assert.IsType<CoroutineAdapter>(il.appdomain.CrossBindingAdaptors[typeof(System.Collections.IEnumerator)]);
        Assert.Contains("[HotFix] Manager.InitManager(" + il.name + ")", TestEngine.Log);

        // Native code calls the entry points by name on the object ILManager is on.
        AndroidDevice.UnitySendMessage(il.name, "OnRewardVideoFinish", "reward-1");
        // JSON actions are passed to ILManager directly instead of by message.
        il.InvokeILActionByJsonData(JsonData.GetJson("{\"type\":\"share\"}"));
        // The name is kept first because the object is destroyed next.
        string host = il.name;
        UnityEngine.Object.Destroy(il.gameObject);
        // Destroy takes effect after the frame, so one Frame runs before OnDestroy's log line is
        // checked.
        EngineHost.Frame();
        Assert.Contains("[HotFix] Manager.OnRewardVideoFinish(reward-1)", TestEngine.Log);
        Assert.Contains("[HotFix] Manager.InvokeILActionByJsonData({\"type\":\"share\"})", TestEngine.Log);
        Assert.Contains("[HotFix] Manager.OnDestroy(" + host + ")", TestEngine.Log);
    }

    /// <summary>
    /// Static, so the test resets it before counting calls across every convertor.
    /// </summary>
    static int calls;
    static void Called() => calls++;

    [Fact]
    public void Each_delegate_convertor_makes_its_delegate_type_calling_the_script_delegate()
    {
        using var server = TestEngine.StartApp();
        var convertors = ILManager.ins.appdomain.DelegateManager.DelegateConvertors;
        calls = 0;
        foreach (var (type, convert) in convertors)
        {
            // A script delegate of the Action/Func shape the API's delegate type has.
            var invoke = type.GetMethod("Invoke");
            var args = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            var types = args.Select(a => a.Type);
            // Example: a delegate type taking an int and returning bool gives the shape
            // Func<int,bool>; one returning void gives an Action shape.
            var shape = invoke.ReturnType == typeof(void) ? Expression.GetActionType(types.ToArray()) : Expression.GetFuncType(types.Append(invoke.ReturnType).ToArray());
            // Calls Called, then yields the return type's default; for void, Expression.Default
            // makes the block void.
            var body = Expression.Block(Expression.Call(typeof(J03_HotFixScriptTests).GetMethod(nameof(Called), BindingFlags.Static | BindingFlags.NonPublic)), Expression.Default(invoke.ReturnType));
            var converted = convert(Expression.Lambda(shape, body, args).Compile());
            Assert.IsType(type, converted);
            // Value-type arguments get their default from Activator and reference types get null,
            // so each delegate is invoked once.
            converted.DynamicInvoke(types.Select(t => t.IsValueType ? Activator.CreateInstance(t) : null).ToArray());
        }
        // One call per convertor proves each converted delegate reached the script delegate.
        Assert.Equal(convertors.Count, calls);
    }
}
