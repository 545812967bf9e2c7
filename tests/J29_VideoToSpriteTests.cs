/*
 * Checks VideoToSprite on a GameObject with a VideoPlayer. On the editor, every 0.2 s it steps the
 * frame, plays, writes a JPG capture under persistentDataPath/videoSprite and opens that folder.
 * Off the editor it waits until the player is prepared and only logs capture sizes. Each test
 * shrinks the screen to 90x160 and Dispose restores it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Video;
using Xunit;

public class J29_VideoToSpriteTests : System.IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the real screen size for
    /// Dispose to restore.
    /// </summary>
    readonly (int, int) screen = (Screen.width, Screen.height);
    public J29_VideoToSpriteTests() => (Screen.width, Screen.height) = (90, 160); // small captures keep the run short
    public void Dispose() => (Screen.width, Screen.height) = screen;

    static VideoPlayer Player()
    {
        var go = new GameObject("video");
        var player = go.AddComponent<VideoPlayer>();
        player.url = "file:///clip.mp4";
        // Setting frameCount on prepare makes the component see a three-frame clip.
        player.prepareCompleted += source => source.frameCount = 3; // what a prepared 3-frame clip reports
        go.AddComponent<VideoToSprite>();
        return player;
    }

    [Fact]
    public void J29_every_0_2_s_the_frame_advances_plays_and_a_capture_is_written_as_jpg_in_the_editor()
    {
        TestEngine.Fresh(RuntimePlatform.WindowsEditor);
        var player = Player();
        var dir = Path.Combine(Application.persistentDataPath, "videoSprite");
        // Run returns true as soon as 1.jpg exists, within one simulated second.
        Assert.True(EngineHost.Run(1, () => File.Exists(Path.Combine(dir, "1.jpg"))));
        // The first capture lands on the first 0.2 s tick; the 0.24 upper bound allows for frame
        // pacing.
        Assert.InRange(Time.time, 0.2f, 0.24f);
        Assert.True(player.isPlaying);
        Assert.Equal(0, player.frame);
        Assert.Contains("加载完成 3", TestEngine.Log);

        EngineHost.Run(0.21f);
        Assert.Equal(1, player.frame);
        EngineHost.Run(2);
        Assert.Equal(3, player.frame);
        // Two seconds would allow ten more ticks, but the files stop at four, one for each frame
        // from 0 to 3.
        Assert.Equal(new[] { "1.jpg", "2.jpg", "3.jpg", "4.jpg" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
        var capture = new Texture2D(1, 1);
        Assert.True(capture.LoadImage(File.ReadAllBytes(Path.Combine(dir, "4.jpg"))));
        Assert.Equal((90, 160), (capture.width, capture.height));
        // The data folder is opened once per written capture.
        Assert.Equal(Enumerable.Repeat(Application.persistentDataPath, 4), Application.openedUrls);
    }

    [Fact]
    public void Captures_wait_for_the_player_to_be_prepared_and_off_the_editor_are_not_written()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var player = Player();
        // An empty url keeps the player unprepared, so capturing must wait.
        player.url = ""; // still preparing when the capture starts
        EngineHost.Run(0.5f);
        Assert.DoesNotContain(TestEngine.Log, l => l.StartsWith("缩略图大小"));
        player.url = "file:///clip.mp4";
        player.Prepare(); // the player is ready
        EngineHost.Run(2);
        Assert.Equal(3, player.frame);
        // Four captures still happen off the editor; they are only logged, not written.
        Assert.Equal(4, TestEngine.Log.Count(l => l.StartsWith("缩略图大小")));
        Assert.Empty(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "videoSprite")));
        Assert.Empty(Application.openedUrls);
    }
}
