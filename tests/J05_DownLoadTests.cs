/*
 * Exercises DownLoad directly against a local AssetServer throttled to 20000 bytes per second. A
 * fresh download replaces a stale file, Close stops it through the error callback, and WaitDown
 * inside a coroutine resumes it with a Range request. A repeat call on the complete file succeeds
 * without fetching. isDone reads 1 on success and -1 on failure, and progress ends at 1. The
 * second test checks the failure path for an unreachable address, a missing file and a file that
 * fails after its length is known.
 */
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UpdateServer;
using Xunit;

public class J05_DownLoadTests
{
    [Fact]
    public void J05_Down_stops_on_Close_resumes_to_the_whole_file_and_GetText_reads_it()
    {
        var content = Directory.CreateTempSubdirectory("update-server").FullName;
        // 3000 lines of "第i行\n" come to 31890 UTF-8 bytes, about 1.6 seconds at 20000 bytes per
        // second, so Close lands mid-download.
        string text = string.Concat(Enumerable.Range(0, 3000).Select(i => "第" + i + "行\n"));
        byte[] bytes = Encoding.UTF8.GetBytes(text);
        File.WriteAllBytes(Path.Combine(content, "notes.txt"), bytes);
        var log = new StringWriter();
        using var server = new AssetServer(content, new AssetServerOptions { BytesPerSecond = 20000, Log = log });
        TestEngine.Fresh(RuntimePlatform.Android, server.Url);
        EngineHost.realTime = true;
        string url = server.Url + "/notes.txt", save = Application.persistentDataPath + "/docs/notes.txt";
        Directory.CreateDirectory(Path.GetDirectoryName(save));
        // Without the resume flag the stale text must be replaced, not appended to.
        File.WriteAllText(save, "stale");
        int done = 0, failed = 0;
        var download = new DownLoad();

        // A new download (the stale file goes), stopped part way.
        download.Down(url, save, () => done++, () => failed++);
        // Waits until some bytes arrive before stopping.
        Assert.True(EngineHost.Run(10, () => download.progress > 0));
        download.Close();
        Assert.True(EngineHost.Run(10, () => failed == 1));
        Assert.Equal(-1, download.isDone);
        byte[] part = File.ReadAllBytes(save);
        // What was saved is a strict, non-empty prefix of the served bytes.
        Assert.InRange(part.Length, 1, bytes.Length - 1);
        Assert.Equal(bytes[..part.Length], part);

        // Resumed from where it stopped, as the scripts wait for it.
        new GameObject("script").AddComponent<MonoBehaviour>().StartCoroutine(download.WaitDown(url, save, () => done++, () => failed++, true));
        Assert.True(EngineHost.Run(10, () => done == 1));
        Assert.Equal(1, download.isDone);
        Assert.Equal(1f, download.progress);
        Assert.Equal(bytes, File.ReadAllBytes(save));
        // The resume asks for a range from the part's length and gets 206.
        Assert.Contains("GET /notes.txt (bytes=" + part.Length + "-) -> 206", log.ToString());
        // GetText decodes the saved file back to the original text.
        Assert.Equal(text, download.GetText());

        // Already complete: progress 1 without fetching again.
        int gets = server.Requests.Count(r => r.StartsWith("GET"));
        download.Down(url, save, () => done++, () => failed++, true);
        Assert.True(EngineHost.Run(10, () => done == 2));
        Assert.Equal(1f, download.progress);
        // No new GET is logged, since the complete file already counts as done.
        Assert.Equal(gets, server.Requests.Count(r => r.StartsWith("GET")));
        // failed is still 1 from the Close.
        Assert.Equal(1, failed);
    }

    [Fact]
    public void Unreachable_missing_or_failing_file_gives_isDone_minus_1_and_errorBack()
    {
        using var server = new AssetServer(Directory.CreateTempSubdirectory("update-server").FullName);
        File.WriteAllText(server.ContentRoot + "/failing.txt", "notes");
        int requests = 0;
        server.StatusFor = path => path == "/failing.txt" && ++requests > 1 ? 500 : 0; // the length is had, the download fails
        TestEngine.Fresh(RuntimePlatform.Android);
        EngineHost.realTime = true;
        // Three failure cases in turn: an unreachable address, a file the server lacks, and the
        // file that fails after its first request.
        foreach (string url in new[] { "http://127.0.0.1:9/notes.txt", server.Url + "/missing.txt", server.Url + "/failing.txt" })
        {
            int done = 0, failed = 0;
            var download = new DownLoad();
            download.Down(url, Application.persistentDataPath + "/docs/notes.txt", () => done++, () => failed++);
            // The url is the assertion message, so a failing case names itself.
            Assert.True(EngineHost.Run(15, () => failed == 1), url);
            Assert.Equal(-1, download.isDone);
            Assert.Equal(0, done);
        }
    }
}
