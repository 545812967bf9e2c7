/*
 * Tests of the DebugInfo overlay, read back from the labels recorded by GUI. The FPS figure is
 * drawn at y = Screen.height - 30. A label ending in "ms" appears only after AddMsInfo has been
 * called, and its colour depends on the value. Frames run at the default 0.02 s (50 fps); the
 * slower 0.04 s used below is restored in finally.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class J09_FpsOverlayTests
{
    static void Scene()
    {
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        PlayerPrefs.SetInt("isShowLog", 1);
        FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineHost.Frame();
    }

    /// <summary>
    /// The FPS label is the last one drawn at y = Screen.height - 30.
    /// </summary>
    static string Fps() => GUI.labels.Last(l => l.position.y == Screen.height - 30).text;

    static (string text, Color color) Ms(float seconds)
    {
        DebugInfo.ins.AddMsInfo(seconds);
        // Labels are cleared before the frame, so Single sees only this frame's ms label.
        GUI.labels.Clear();
        EngineHost.Frame();
        var label = GUI.labels.Single(l => l.text.EndsWith("ms"));
        return (label.text, label.style.normal.textColor);
    }

    [Fact]
    public void J09_overlay_shows_fps_and_the_ms_figure()
    {
        Scene();
        Frames(60);
        Assert.Equal("50", Fps());
        Assert.DoesNotContain(GUI.labels, l => l.text.EndsWith("ms"));
        // A single sample of 0.0625 s is shown as 62ms and is green.
        Assert.Equal(("62ms", Color.green), Ms(0.0625f));
    }

    [Fact]
    public void Fps_covers_the_last_60_frames_and_ms_averages_with_colour_thresholds()
    {
        Scene();
        Frames(60);
        try
        {
            EngineHost.frameTime = 0.04f;
            Frames(30);
            // Of the last 60 frames, 30 took 0.02 s and 30 took 0.04 s: 60 / 1.8 s = 33.3.
            Assert.Equal("33.3", Fps());
            Frames(30);
            // All 60 frames now took 0.04 s: 60 / 2.4 s = 25.
            Assert.Equal("25", Fps());
        }
        finally { EngineHost.frameTime = 0.02f; }

        Ms(0.0625f);
        // The ms figure averages the last two samples: (0.0625 + 0.25) / 2 = 0.15625, shown as
        // 156ms. Then (0.25 + 0.25) / 2 gives 250ms, and 99/100/200 show green below 100, yellow
        // below 200 and red from 200.
        Assert.Equal(("156ms", Color.yellow), Ms(0.25f));
        Assert.Equal(("250ms", Color.red), Ms(0.25f));
        Ms(0.099f);
        Assert.Equal(("99ms", Color.green), Ms(0.099f));
        Ms(0.1f);
        Assert.Equal(("100ms", Color.yellow), Ms(0.1f));
        Ms(0.2f);
        Assert.Equal(("200ms", Color.red), Ms(0.2f));
    }
}
