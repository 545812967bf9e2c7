/*
 * Tests the forced app update on Android. The server's MinVersion equals its TargetVersion, so
 * AndroidUpdateUI must download the APK into persistentDataPath/app and ask the device to install
 * it. ForcedUpdate makes the server content and a fresh engine pointed at the server's URL, with
 * real time and a chosen network reachability. Helpers read texts under the update UI, detect the
 * InstallApk device call and match pop-up text by prefix.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UpdateServer;
using Xunit;

public class J04_AndroidUpdateTests : IDisposable
{
    const string Version = "2023.1.1";

    /// <summary>
    /// xUnit disposes the class instance after each test, so the static reachability set by
    /// ForcedUpdate does not carry into the next test.
    /// </summary>
    public void Dispose() => Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

    // A server whose minVersion forces the app update, with an APK of apkSize bytes (none when 0); a fresh engine on it.
    static AssetServer ForcedUpdate(int apkSize, NetworkReachability network, long bytesPerSecond = 0, TextWriter log = null)
    {
        // Each server gets its own temporary folder.
        var content = Directory.CreateTempSubdirectory("update-server").FullName;
        // apkSize 0 places no APK, which is the missing-file case.
        if (apkSize > 0) AssetServer.PlaceApk(content, Version, apkSize);
        var server = new AssetServer(content, new AssetServerOptions { TargetVersion = Version, MinVersion = Version, BytesPerSecond = bytesPerSecond, Log = log });
        TestEngine.Fresh(RuntimePlatform.Android, server.Url);
        EngineHost.realTime = true;
        Application.internetReachability = network;
        return server;
    }

    /// <summary>
    /// Named xj plus the version plus .apk, the same name Served reads from the server content.
    /// </summary>
    static string SavePath => Application.persistentDataPath + "/app/xj" + Version + ".apk";
    static byte[] Served(AssetServer server) => File.ReadAllBytes(Path.Combine(server.ContentRoot, "app", "xj" + Version + ".apk"));
    static Transform update;
    /// <summary>
    /// true includes inactive children, so the update UI is found even while hidden.
    /// </summary>
    static void Build() => update = FirstScene.Build().GetComponentInChildren<AndroidUpdateUI>(true).transform;
    static string TextAt(string path) => update.Find(path).GetComponent<Text>().text;
    static bool Installing() => AndroidDevice.CallsOf("InstallApk").Count > 0;
    static bool PopUp(string text) => LocalController.UI != null && LocalController.UI.popUp.gameObject.activeSelf && LocalController.UI.popContinue.text.StartsWith(text);

    [Fact]
    public void J04_Forced_update_on_WiFi_downloads_the_apk_with_progress_and_asks_the_activity_to_install_it()
    {
        // 96 KiB served at 48 KiB per second takes about two seconds, long enough to sample a
        // progress value between the ends.
        using var server = ForcedUpdate(96 * 1024, NetworkReachability.ReachableViaLocalAreaNetwork, bytesPerSecond: 48 * 1024);
        Build();
        bool midway = false;
        Assert.True(EngineHost.Run(20, () =>
        {
            string percent = TextAt("popUP/Slider/progresstext");
            // Latches true once any sample ends in % and is neither 0.0% nor 100%.
            midway |= percent.EndsWith("%") && percent != "0.0%" && percent != "100%";
            return Installing();
        }));

        // InstallApk receives the save path and the package name.
        Assert.Equal(new object[] { SavePath, "com.rendador.nerameta" }, AndroidDevice.CallsOf("InstallApk")[0].args);
        Assert.Equal(Served(server), File.ReadAllBytes(SavePath));
        Assert.True(midway);
        Assert.Equal("100%", TextAt("popUP/Slider/progresstext"));
        // Speed shows as a positive whole number followed by k/s.
        Assert.Matches("^[1-9][0-9]*k/s$", TextAt("popUP/speed"));
        Assert.Equal("下载完成", LocalController.UI.speak.text);
        // The update content shows the server's UpInfo text.
        Assert.Equal(server.Options.UpInfo, TextAt("popUP/bg/bg/scroll/updateContent"));
    }

    [Fact]
    public void Missing_apk_fails_with_the_manual_button_and_mobile_data_asks_first_cancel_quits()
    {
        using (var server = ForcedUpdate(0, NetworkReachability.ReachableViaLocalAreaNetwork))
        {
            Build();
            // With no APK the download fails with this message, and the manual button then opens
            // the server URL.
            Assert.True(EngineHost.Run(10, () => LocalController.UI != null && LocalController.UI.speak.text == "下载失败，下载资源不存在"));
            update.Find("popUP/shoudonggengxing").GetComponent<Button>().onClick.Invoke();
            Assert.Equal(new[] { server.Url }, Application.openedUrls);
        }

        using (var server = ForcedUpdate(4096, NetworkReachability.ReachableViaCarrierDataNetwork))
        {
            Build();
            // On mobile data the app asks first; 4096 bytes is far below a megabyte and shows as
            // 0M.
            Assert.True(EngineHost.Run(10, () => PopUp("本次更新大小为：0M，您当前为移动网络")));
            LocalController.UI.quxiaobt.onClick.Invoke();
            Assert.True(Application.quitRequested);
            // Cancelling quits before anything is saved.
            Assert.False(File.Exists(SavePath));
        }
    }

    [Fact]
    public void A_failed_download_offers_a_retry_that_resumes_the_partial_file_with_a_range()
    {
        var log = new StringWriter();
        using var server = ForcedUpdate(64 * 1024, NetworkReachability.ReachableViaCarrierDataNetwork, log: log);
        Directory.CreateDirectory(Path.GetDirectoryName(SavePath));
        // The first 10000 bytes of the served APK are left on disk as a partial download.
        File.WriteAllBytes(SavePath, Served(server)[..10000]);
        Build();
        Assert.True(EngineHost.Run(10, () => PopUp("本次更新大小为")));

        // Every request fails, so this attempt cannot even get the length.
        server.StatusFor = path => 503;
        LocalController.UI.surebt.onClick.Invoke();
        Assert.True(EngineHost.Run(10, () => PopUp("连接失败，重新连接")));
        int requests = 0;
        server.StatusFor = path => ++requests > 1 ? 503 : 0; // the length is had, the download fails
        LocalController.UI.surebt.onClick.Invoke();
        Assert.True(EngineHost.Run(10, () => PopUp("连接失败，重新连接")));
        // Neither failed attempt reaches install.
        Assert.False(Installing());

        // null restores normal serving, so the retry can finish.
        server.StatusFor = null;
        LocalController.UI.surebt.onClick.Invoke();
        Assert.True(EngineHost.Run(10, Installing));
        Assert.Equal(Served(server), File.ReadAllBytes(SavePath));
        // The retry resumes at byte 10000 with a ranged request answered 206 with the remaining
        // 65536 - 10000 = 55536 bytes.
        Assert.Contains("GET /app/xj" + Version + ".apk (bytes=10000-) -> 206, " + (64 * 1024 - 10000) + " bytes", log.ToString());
    }
}
