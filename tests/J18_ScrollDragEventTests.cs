/*
 * Checks ScrollDragEvent's pull-past-the-bottom behaviour. The indicator (content) shows only when
 * the grid's y goes beyond the grid's height plus the indicator's height. The callback given to
 * Init runs once, on mouse release. Build wires fresh RectTransforms into the component, and the
 * shared calls field counts the callbacks.
 */
using UnityEngine;
using Xunit;

public class J18_ScrollDragEventTests
{
    int calls;

    // A 100-high view (its own RectTransform, via Init) over a 500-high grid; the indicator is 50 high.
    ScrollDragEvent Build()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var s = new GameObject("scroll").AddComponent<ScrollDragEvent>();
        RectTransform R(float h) { var r = (RectTransform)new GameObject("r").transform; r.sizeDelta = new Vector2(100, h); return r; }
        s.grid = R(500); s.scrollBottom = R(0); s.content = R(50);
        s.Init(() => calls++);
        return s;
    }

    /// <summary>
    /// A press held for one frame and then released, followed by time for the component to react to
    /// the release.
    /// </summary>
    static void Release() { Input.SetMouseButton(0, true); EngineHost.Frame(); Input.SetMouseButton(0, false); EngineHost.Run(0.1f); }

    [Fact]
    public void J18_pulled_past_the_bottom_shows_the_indicator_and_release_calls_back_once()
    {
        var s = Build();
        // 560 is past 500 + 50, so the pull counts.
        s.grid.localPosition = new Vector3(0, 560);
        EngineHost.Frame();
        Assert.True(s.content.gameObject.activeSelf);
        Assert.Equal(0, calls);
        Release();
        Assert.Equal(1, calls);
    }

    [Fact]
    public void Indicator_needs_more_than_grid_plus_indicator_height_and_a_list_taller_than_the_view()
    {
        var s = Build();
        // Exactly 500 + 50 is not enough; the test for more is strict.
        s.grid.localPosition = new Vector3(0, 550);
        Release();
        Assert.False(s.content.gameObject.activeSelf);
        Assert.Equal(0, calls);
        // A 100-high grid is no taller than the 100-high view, so even a large pull does nothing.
        s.grid.sizeDelta = new Vector2(100, 100);
        s.grid.localPosition = new Vector3(0, 1000);
        Release();
        Assert.False(s.content.gameObject.activeSelf);
        Assert.Equal(0, calls);
    }
}
