/*
 * Runs the whole app against a local AssetServer and checks the hot update. updateInfo.txt and the
 * platform Version.txt are fetched, files whose MD5 differs from their Version.txt entry are
 * downloaded into the persistent AssetBundles/Android folder, and unlisted local files are
 * deleted. The app then logs in, which the script package's Manager.InitManager log line shows.
 * The helpers map a name to its save path, tell whether the pop-up is open, and count logged
 * requests by prefix. Cases vary the server through prepare callbacks, StatusFor and
 * AssetServerOptions.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UpdateServer;
using Xunit;

public class J02_HotUpdateTests
{
    static string Local(string name) => Application.persistentDataPath + "/AssetBundles/Android/" + name;

    /// <summary>
    /// UI is checked first because the overlay does not exist until the scene is up; this makes it
    /// usable as the until condition of StartApp.
    /// </summary>
    static bool PopUp() => LocalController.UI && LocalController.UI.popUp.gameObject.activeSelf;

    /// <summary>
    /// A request entry reads "METHOD path status", so a prefix without the status counts every
    /// request for that path, whatever it returned.
    /// </summary>
    static int Requests(AssetServer server, string request) => server.Requests.Count(r => r.StartsWith(request));

    [Fact]
    public void J02_UpdateAsset_checks_the_server_downloads_what_changed_and_logs_in()
    {
        using var server = TestEngine.StartApp();
        Assert.Equal(1, Requests(server, "GET /AssetBundles/updateInfo.txt 200"));
        Assert.Equal(1, Requests(server, "GET /AssetBundles/Android/Version.txt 200"));
        // Served and saved copies must have equal MD5.
        Assert.Equal(AssetServer.FileMD5(server.ContentRoot + "/AssetBundles/Android/HotFix/IL.dll"), AssetServer.FileMD5(Local("HotFix/IL.dll")));
        // Without isShowLog the pdb is not fetched; the logging test below expects it.
        Assert.False(File.Exists(Local("HotFix/IL.pdb")));
        Assert.Equal("更新完成，正在登陆。。。", LocalController.UI.notice_t.text);
        // Progress is shown with two decimals and ends at 100.00%.
        Assert.Equal("100.00%", LocalController.UI.jinduText.text);
        Assert.False(LocalController.UI.slider.gameObject.activeSelf);
        Assert.Contains("[HotFix] Manager.InitManager(" + GameManager.ins.name + ")", TestEngine.Log);
    }

    [Fact]
    public void Local_files_are_checked_by_MD5_stale_ones_deleted_and_names_outside_the_save_folder_ignored()
    {
        // prepare runs before the app starts, so both the server content and the local folder look
        // as if left over from an earlier run.
        using var server = TestEngine.StartApp(prepare: s =>
        {
            File.WriteAllText(s.ContentRoot + "/AssetBundles/Android/same.txt", "same");
            File.WriteAllText(s.ContentRoot + "/AssetBundles/Android/notes.txt", "notes");
            File.WriteAllText(s.ContentRoot + "/escape.txt", "out");
            // Version.txt is written after the extra files so they are listed, then edited to add
            // an entry whose name climbs two folders out of the save folder.
            s.WriteVersionFiles();
            var version = JsonNode.Parse(File.ReadAllText(s.ContentRoot + "/AssetBundles/Android/Version.txt"));
            version["FileInfoDict"]["../../escape.txt"] = new JsonObject { ["File"] = "../../escape.txt", ["MD5"] = AssetServer.FileMD5(s.ContentRoot + "/escape.txt"), ["Size"] = 3 };
            File.WriteAllText(s.ContentRoot + "/AssetBundles/Android/Version.txt", version.ToJsonString());
            Directory.CreateDirectory(Local("HotFix"));
            // Content differs from the served IL.dll, so the MD5 check fails and exactly one
            // download follows.
            File.WriteAllText(Local("HotFix/IL.dll"), "an older package");
            // Same content as served, so same.txt is never requested.
            File.WriteAllText(Local("same.txt"), "same");
            // Not listed in Version.txt, so the update deletes it.
            File.WriteAllText(Local("HotFix/gone.bundle"), "no longer listed");
            Directory.CreateDirectory(Local("notes.txt/old")); // a folder where a downloaded file goes
        });
        Assert.Equal(1, Requests(server, "GET /AssetBundles/Android/HotFix/IL.dll 200"));
        Assert.Equal(0, Requests(server, "GET /AssetBundles/Android/same.txt"));
        Assert.False(File.Exists(Local("HotFix/gone.bundle")));
        // The folder standing where notes.txt goes does not block it; the file ends up holding the
        // served text.
        Assert.Equal("notes", File.ReadAllText(Local("notes.txt")));
        // The ../../ entry is neither requested nor written above persistentDataPath.
        Assert.Equal(0, Requests(server, "GET /escape.txt"));
        Assert.False(File.Exists(Application.persistentDataPath + "/escape.txt"));
        Assert.Contains("[HotFix] Manager.InitManager(" + GameManager.ins.name + ")", TestEngine.Log);
    }

    [Fact]
    public void With_logging_the_pdb_is_downloaded_and_loaded_with_the_package()
    {
        // In the editor GameManager always turns logging on, so this is the editor's case too.
        using var server = TestEngine.StartApp(prepare: s => PlayerPrefs.SetInt("isShowLog", 1));
        Assert.True(File.Exists(Local("HotFix/IL.pdb")));
        // With logging the pdb is saved and the loaded assembly has symbols, while J03 expects
        // none without logging.
        Assert.True(ILManager.ins.appdomain.LoadedAssemblies[0].HasSymbols);
    }

    [Fact]
    public void A_file_failing_twice_is_given_up_and_the_set_checked_again_Version_txt_is_tried_3_times()
    {
        int failures = 0;
        // IL.dll answers 503 for its first two requests, then is served as usual.
        using (var server = TestEngine.StartApp(prepare: s => s.StatusFor = path => path.EndsWith("IL.dll") && ++failures <= 2 ? 503 : 0))
        {
            // The status is the third space-separated field; after two 503s the file is given up,
            // the set is checked again and the third request gets 200.
            Assert.Equal(new[] { 503, 503, 200 }, server.Requests.Where(r => r.Contains("IL.dll")).Select(r => int.Parse(r.Split(' ')[2])));
            // The give-up message is logged exactly once.
            Assert.Single(TestEngine.Log, "下载已出错两次，放弃下载");
            Assert.Contains("[HotFix] Manager.InitManager(" + GameManager.ins.name + ")", TestEngine.Log);
        }

        // Without Version.txt the app goes on to log in with what it has: here nothing, so the script package fails to load.
        const string failed = "初始资源包加载失败，需要初始资源才能进入app";
        // The until condition waits for the failure message, since InitManager is never reached
        // here.
        using (var server = TestEngine.StartApp(prepare: s => s.StatusFor = path => path.EndsWith("Version.txt") ? 500 : 0,
            until: () => LocalController.UI && LocalController.UI.speak.text == failed))
        {
            Assert.Equal(3, Requests(server, "GET /AssetBundles/Android/Version.txt 500"));
            Assert.Equal(failed, LocalController.UI.speak.text);
            Assert.Equal("正在登陆。。。", LocalController.UI.notice_t.text);
        }

        // Without updateInfo.txt the defaults hold, and Version.txt still has its own 3 tries.
        int versions = 0;
        // && binds before ||, so updateInfo.txt always fails while the counter moves only on
        // Version.txt, giving 500, 500, then 200.
        using (var server = TestEngine.StartApp(prepare: s => s.StatusFor = path =>
            path.EndsWith("updateInfo.txt") || path.EndsWith("Version.txt") && ++versions <= 2 ? 500 : 0))
        {
            // updateInfo.txt also gets three tries before its defaults hold.
            Assert.Equal(3, Requests(server, "GET /AssetBundles/updateInfo.txt 500"));
            Assert.Equal(1, Requests(server, "GET /AssetBundles/Android/Version.txt 200"));
            Assert.Contains("[HotFix] Manager.InitManager(" + GameManager.ins.name + ")", TestEngine.Log);
        }
    }

    [Fact]
    public void Closed_server_and_size_prompt_pop_ups_quit_or_download()
    {
        // CanPlay 0 shows the Notice text in the pop-up, and confirming quits.
        using (TestEngine.StartApp(new AssetServerOptions { CanPlay = 0, Notice = "维护中" }, until: PopUp))
        {
            Assert.Equal("维护中", LocalController.UI.popContinue.text);
            LocalController.UI.surebt.onClick.Invoke();
            Assert.True(Application.quitRequested);
        }
        // AndroidUpdateNotice 1 makes the app ask before downloading; the same options serve the
        // next two runs.
        var prompt = new AssetServerOptions { AndroidUpdateNotice = 1 };
        using (var server = TestEngine.StartApp(prompt, until: PopUp))
        {
            Assert.StartsWith("首次进入新纪，需要下载资源", LocalController.UI.popContinue.text);
            LocalController.UI.quxiaobt.onClick.Invoke();
            Assert.True(Application.quitRequested);
            // Cancelling quits before any HotFix file is requested.
            Assert.Equal(0, Requests(server, "GET /AssetBundles/Android/HotFix"));
        }
        using (TestEngine.StartApp(prompt, until: PopUp))
        {
            LocalController.UI.surebt.onClick.Invoke();
            // Confirming starts the download; the run waits, up to a limit of 20, until an
            // assembly is loaded.
            EngineHost.Run(20, () => ILManager.ins && ILManager.ins.appdomain?.LoadedAssemblies.Count > 0);
            Assert.Contains("[HotFix] Manager.InitManager(" + GameManager.ins.name + ")", TestEngine.Log);
        }
    }

    [Fact]
    public void CoreVersion_compares_dates_then_the_small_version_and_an_empty_target_needs_nothing()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var update = new GameObject("update").AddComponent<UpdateAsset>();
        // Dates compare by number per part: month 12 beats 8 here, though "2022.12" sorts before
        // "2022.8" as text.
        Assert.True(update.CoreVersion("2022.8.5", "2022.12.31"));
        Assert.False(update.CoreVersion("2022.8.5", "2022.8.4"));
        Assert.False(update.CoreVersion("2022.8.5", "2022.8.5"));
        // With equal dates, a fourth small-version part decides: 2022.8.5.1 is newer than 2022.8.5
        // but not than 2022.8.5.2.
        Assert.True(update.CoreVersion("2022.8.5", "2022.8.5.1"));
        Assert.False(update.CoreVersion("2022.8.5.2", "2022.8.5.1"));
        // An empty target returns false.
        Assert.False(update.CoreVersion("2022.8.5", ""));
    }
}
