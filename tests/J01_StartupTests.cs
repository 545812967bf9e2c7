using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class J01_StartupTests
{
    /// <summary>A fresh engine on the given platform, with nothing listening at the update server address.</summary>
    internal static void FreshEngine(RuntimePlatform platform, string server = "http://127.0.0.1:9")
    {
        EngineHost.Reset();
        EngineHost.realTime = false;
        Application.platform = platform;
        Application.persistentDataPath = Directory.CreateTempSubdirectory("app-data").FullName;
        UpdateAsset.serverAddress = server;
        GameManager.downloadAddress = server;
    }

    [Fact]
    public void J01_GameManager_starts_up_shows_the_message_and_follows_isShowLog()
    {
        FreshEngine(RuntimePlatform.Android);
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

        FreshEngine(RuntimePlatform.Android);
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
        FreshEngine(RuntimePlatform.LinuxPlayer);
        var root = FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.server);
        EngineHost.Frame();
        Assert.NotNull(root.GetComponent<ILManager>());
        Assert.Equal("", LocalController.UI.notice_t.text);

        FreshEngine(RuntimePlatform.LinuxPlayer);
        root = FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
        EngineHost.Frame();
        Assert.Null(root.GetComponent<ILManager>());
    }
}
