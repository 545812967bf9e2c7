/*
 * Drives the first scene through startup on a fresh engine and checks what GameManager sets up
 * from the isShowLog preference and from the switches passed to FirstScene.Build. Each case calls
 * TestEngine.Fresh, builds the scene, then runs one EngineHost.Frame before asserting, so the
 * checks see the state after the first frame. Every test in the assembly reads static state such
 * as GameManager.ins and LocalController.UI, so parallel test runs are turned off.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class J01_StartupTests
{
    [Fact]
    public void J01_GameManager_starts_up_shows_the_message_and_follows_isShowLog()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        // Set before the scene is built so GameManager reads it at startup.
        PlayerPrefs.SetInt("isShowLog", 1);
        var root = FirstScene.Build();
        EngineHost.Frame();

        var manager = GameManager.ins;
        Assert.Same(root.GetComponent<GameManager>(), manager);
        Assert.True(manager.isShowLog);
        Assert.True(manager.Helper.gameObject.activeSelf);
        Assert.True(root.GetComponent<DebugInfo>().enabled);
        Assert.Equal("程序启动成功", LocalController.UI.speak.text);
        Assert.True(manager.startVideo_t.gameObject.activeSelf);
        Assert.NotNull(root.GetComponent<UpdateAsset>());

        // A second fresh engine with isShowLog left unset, so logging, the helper and DebugInfo
        // all stay off; both local switches with the default aBType add no ILManager.
        TestEngine.Fresh(RuntimePlatform.Android);
        root = FirstScene.Build(useLocalScript: true, useLocalPrefable: true);
        EngineHost.Frame();
        Assert.False(GameManager.ins.isShowLog);
        Assert.False(GameManager.ins.Helper.gameObject.activeSelf);
        Assert.False(root.GetComponent<DebugInfo>().enabled);
        Assert.Null(root.GetComponent<ILManager>());
    }

    [Fact]
    public void Both_local_switches_add_ILManager_directly_unless_aBType_is_local()
    {
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        // On this platform, both local switches with a server aBType add ILManager at once, and no
        // update notice is written.
        var root = FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.server);
        EngineHost.Frame();
        Assert.NotNull(root.GetComponent<ILManager>());
        Assert.Equal("", LocalController.UI.notice_t.text);

        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        root = FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
        EngineHost.Frame();
        Assert.Null(root.GetComponent<ILManager>());
    }
}
