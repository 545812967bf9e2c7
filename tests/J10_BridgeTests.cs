/*
 * Tests of the Android bridges BridgeManager and AndroidTool, run against the recording
 * AndroidDevice. SDKCall passes the method name and arguments to the activity and returns the
 * canned answer. CallOnThread goes through runOnUiThread. CopyToClipboard depends on the platform.
 * AndroidCallBack passes JSON replies to the script Manager and logs errors for input it cannot
 * handle.
 */
using UnityEngine;
using Xunit;

public class J10_BridgeTests
{
    static int Count(string start)
    {
        // Counts log lines that start with the given text while holding the lock on
        // TestEngine.Log.
        lock (TestEngine.Log) return TestEngine.Log.FindAll(l => l.StartsWith(start)).Count;
    }

    [Fact]
    public void J10_BridgeManager_calls_the_activity_and_hands_JSON_callbacks_to_the_script_Manager()
    {
        using var server = TestEngine.StartApp();
        var bridge = BridgeManager.Ins;
        // The bridge sits on GameManager's object, and that object's name is the UnitySendMessage
        // target further down.
        Assert.Same(GameManager.ins.gameObject, bridge.gameObject);

        AndroidDevice.answers["getDeviceId"] = "id-1";
        Assert.Equal("id-1", bridge.SDKCall<string>("getDeviceId", 7));
        bridge.SDKCall("share", "title", 2);
        bridge.CallOnThread("vibrate", 30);
        BridgeManager.CopyToClipboard("code");
        Assert.Equal(new object[] { 7 }, AndroidDevice.CallsOf("getDeviceId")[0].args);
        Assert.Equal(new object[] { "title", 2 }, AndroidDevice.CallsOf("share")[0].args);
        int vibrate = AndroidDevice.calls.FindIndex(c => c.method == "vibrate");
        Assert.Equal(new object[] { 30 }, AndroidDevice.calls[vibrate].args);
        // The call recorded just before vibrate is runOnUiThread, so the method runs inside it.
        Assert.Equal("runOnUiThread", AndroidDevice.calls[vibrate - 1].method);
        Assert.Equal(new object[] { "code" }, AndroidDevice.CallsOf("CopyClip")[0].args);

        // The Java side answers through UnitySendMessage to the object the bridge is on.
        Assert.True(AndroidDevice.UnitySendMessage(GameManager.ins.name, "AndroidCallBack", "{\"type\":\"pay\",\"code\":0}"));
        // The JSON text reaches Manager.InvokeILActionByJsonData unchanged, as the single
        // "[HotFix]" log line shows.
        Assert.Equal(1, Count("[HotFix] Manager.InvokeILActionByJsonData({\"type\":\"pay\",\"code\":0})"));
    }

    [Fact]
    public void AndroidCallBack_ignores_other_text_logs_errors_and_the_clipboard_follows_the_platform()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        FirstScene.Build();
        EngineHost.Frame();
        ILManager.ins = null; // a callback before the script package has loaded
        var bridge = BridgeManager.Ins;
        // Plain non-JSON text logs no error. Malformed JSON logs one error, and valid JSON also
        // logs one while ILManager.ins is null.
        bridge.AndroidCallBack("ok");
        Assert.Equal(0, Count("安卓返回处理错误"));
        bridge.AndroidCallBack("{not json");
        Assert.Equal(1, Count("安卓返回处理错误"));
        bridge.AndroidCallBack("{\"code\":0}");
        Assert.Equal(2, Count("安卓返回处理错误"));

        // On WindowsPlayer the text goes to systemCopyBuffer; on LinuxPlayer the buffer keeps its
        // earlier value.
        TestEngine.Fresh(RuntimePlatform.WindowsPlayer);
        BridgeManager.CopyToClipboard("on windows");
        Assert.Equal("on windows", GUIUtility.systemCopyBuffer);
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        BridgeManager.CopyToClipboard("elsewhere");
        Assert.Equal("on windows", GUIUtility.systemCopyBuffer);
    }

    [Fact]
    public void AndroidTool_calls_the_activity_gives_default_on_failure_and_CallOnThread_calls_the_given_method()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var tool = AndroidTool.Ins;
        AndroidDevice.answers["getVersion"] = "1.2";
        Assert.Equal("1.2", tool.SDKCall<string>("getVersion"));
        // The answer "1.2" cannot be returned as an int, so the type's default 0 comes back.
        Assert.Equal(0, tool.SDKCall<int>("getVersion"));
        tool.SDKCall("share", "t");
        tool.CallOnThread("anything", -1);
        Assert.Equal(new object[] { "t" }, AndroidDevice.CallsOf("share")[0].args);
        Assert.Equal(new object[] { -1 }, AndroidDevice.CallsOf("anything")[0].args);
        // Neither AndroidTool.Ins nor these calls sent SetBarColor.
        Assert.Empty(AndroidDevice.CallsOf("SetBarColor"));
    }
}
