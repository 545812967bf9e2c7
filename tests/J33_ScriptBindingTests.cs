/*
 * Starts the app until its script Manager is up, then checks the ILRuntime appdomain. It must have
 * no unresolved registrations, and each static handler in the generated _Binding classes must be
 * among the delegates it registered.
 */
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xunit;

public class J33_ScriptBindingTests
{
    [Fact]
    public void J33_CLRBindings_registers_every_generated_binding_with_no_missing_member()
    {
        // The using disposes the update server when the test ends.
        using var server = TestEngine.StartApp();
        var app = ILManager.ins.appdomain;
        Assert.Empty(app.UnresolvedRegistrations);
        // Collects the target method of every delegate in the redirect, field getter, setter,
        // field binding and array-creation maps into one set.
        var registered = app.RedirectMap.Values.Select(d => d.Method)
            .Concat(app.FieldGetterMap.Values.Select(d => d.Method))
            .Concat(app.FieldSetterMap.Values.Select(d => d.Method))
            .Concat(app.FieldBindingMap.Values.SelectMany(b => new[] { b.CopyToStack.Method, b.AssignFromStack.Method }))
            .Concat(app.CreateArrayInstanceMap.Values.Select(d => d.Method)).ToHashSet();
        // Every handler a generated binding declares is registered against a member that exists.
        var handlers = typeof(GameManager).Assembly.GetTypes()
            .Where(t => t.Namespace == "ILRuntime.Runtime.Generated" && t.Name.EndsWith("_Binding"))
            .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            .Where(m => m.Name != "Register" && !m.IsDefined(typeof(CompilerGeneratedAttribute)));
        // Failures are reported as Type.Method so a missing handler can be found directly.
        Assert.Empty(handlers.Where(m => !registered.Contains(m)).Select(m => m.DeclaringType.Name + "." + m.Name));
    }
}
