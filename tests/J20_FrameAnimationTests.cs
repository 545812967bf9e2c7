/*
 * Checks PlaySprite's frame playback, where each child is a frame and only shown frames are
 * active. Shown reports the active child indices. The first test ties playback to RocketPlay,
 * which moves huojian while bom plays and hides the rocket when the frames end. The second test
 * shows how loop, Add and OnFinishHide choose what follows the last frame, and when the
 * SetCallBack callback runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class J20_FrameAnimationTests
{
    // Indices of the visible frames ("-" for none).
    static string Shown(Transform t)
    {
        // Joins the indices of active children, such as "01" when the first two are visible.
        var s = string.Concat(Enumerable.Range(0, t.childCount).Where(i => t.GetChild(i).gameObject.activeSelf));
        return s == "" ? "-" : s;
    }

    static PlaySprite Frames(Transform parent, int count)
    {
        var go = new GameObject("frames");
        go.transform.SetParent(parent);
        for (int i = 0; i < count; i++) new GameObject("f" + i).transform.SetParent(go.transform);
        var ps = go.AddComponent<PlaySprite>();
        ps.speed = 0.09f; // steps every 5 frames of 0.02 s
        return ps;
    }

    [Fact]
    public void J20_rocket_rises_while_the_blast_frames_play_after_the_delay_and_hides_when_they_end()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var rocket = new GameObject("rocket");
        rocket.SetActive(false);
        var huojian = new GameObject("huojian");
        huojian.transform.SetParent(rocket.transform);
        huojian.transform.localPosition = new Vector3(0, -50);
        // A playdelay of 0.05 s at 0.02 s a frame holds off the first frame until the third frame.
        var ps = Frames(rocket.transform, 3);
        ps.playdelay = 0.05f;
        var play = rocket.AddComponent<RocketPlay>();
        play.bom = ps.gameObject;
        play.huojian = huojian;
        rocket.SetActive(true);

        var seen = new List<string> { Shown(ps.transform) };
        while (rocket.activeSelf && Time.frameCount < 100) { EngineHost.Frame(); seen.Add(Shown(ps.transform)); }
        // Nothing until the delay has passed (frame 3), then 0, 1, 2; ends at frame 18.
        Assert.Equal("-,-,-,0,0,0,0,0,1,1,1,1,1,2,2,2,2,2,2", string.Join(",", seen));
        // The expected y is the sum 0.2 + 0.4 + ... + 0.2*17 = 30.6; the -50 starting y does not
        // appear in it.
        Assert.Equal(0.1f * 17 * 18, huojian.transform.localPosition.y, 2); // 0.2, 0.4, ... for 17 frames
    }

    [Fact]
    public void Loop_Add_and_OnFinishHide_decide_what_follows_the_last_frame()
    {
        string Run(bool loop, bool add, bool hide)
        {
            TestEngine.Fresh(RuntimePlatform.Android);
            var root = new GameObject("root");
            root.SetActive(false);
            var ps = Frames(root.transform, 3);
            ps.loop = loop; ps.Add = add; ps.OnFinishHide = hide;
            int ends = 0;
            ps.SetCallBack(() => ends++);
            root.SetActive(true);
            var seen = new List<string> { Shown(ps.transform) };
            // Only changes are recorded, so each entry is a distinct state across the 40 frames.
            for (int i = 0; i < 40; i++) { EngineHost.Frame(); if (Shown(ps.transform) != seen.Last()) seen.Add(Shown(ps.transform)); }
            return string.Join(" ", seen) + " ends:" + (ends > 0);
        }
        // Looping without Add shows one frame at a time and never finishes.
        Assert.Equal("0 1 2 0 1 2 0 1 ends:False", Run(loop: true, add: false, hide: false));
        // With Add, the frames pile up (0, 01, 012), then all hide before the next loop.
        Assert.Equal("0 01 012 - 0 01 012 - ends:False", Run(loop: true, add: true, hide: false));
        // Without a loop, OnFinishHide hides every frame after the last one, and the callback is
        // not reached here.
        Assert.Equal("0 1 2 - ends:False", Run(loop: false, add: false, hide: true));
        // Without a loop or hiding, the last frame stays built up and the callback fires.
        Assert.Equal("0 01 012 ends:True", Run(loop: false, add: true, hide: false));
    }
}
