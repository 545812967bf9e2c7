/*
 * Checks three motion components over fixed 0.02 s frames. RotationSelf turns 20 degrees a second
 * about its chosen axis, in either its own space or world space. MoveToAndReturn shuttles between
 * two transforms in steps scaled by screen height. SpriteChange pulses the scale once, or keeps
 * swinging scale and CanvasGroup alpha when Loop is set.
 */
using System;
using UnityEngine;
using Xunit;

public class J21_MotionTests
{
    static void Frames(int n) { for (int i = 0; i < n; i++) EngineHost.Frame(); }

    [Fact]
    public void J21_rotation_per_second_in_its_space_shuttle_between_points_and_one_scale_pulse()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        RotationSelf Spin(Space space)
        {
            var r = new GameObject("spin").AddComponent<RotationSelf>();
            r.transform.localEulerAngles = new Vector3(90, 0, 0);
            r.space = space;
            return r;
        }
        var self = Spin(Space.Self);
        var world = Spin(Space.World);

        // The mover's step per frame is 1.5 units at a 720-high screen and scales with the height.
        float step = 1.5f * Screen.height / 720f;
        var mover = new GameObject("mover").AddComponent<MoveToAndReturn>();
        mover.from = new GameObject("from").transform;
        mover.to = new GameObject("to").transform;
        mover.to.position = new Vector3(10 * step, 0, 0);

        var pulse = new GameObject("pulse").AddComponent<SpriteChange>();
        float max = 0;
        var xs = new float[24];
        // Starting at f = 1 makes xs[f] the position after frame f; the largest scale seen during
        // the pulse is recorded too.
        for (int f = 1; f < xs.Length; f++) { EngineHost.Frame(); xs[f] = mover.transform.position.x; max = Math.Max(max, pulse.transform.localScale.x); }

        Frames(50 - 23); // one second in all: 20 degrees about z
        // In Space.Self the z turn is applied after the starting 90 degrees about x, and in
        // Space.World before it, hence the two multiplication orders.
        Assert.True(self.transform.rotation == Quaternion.Euler(90, 0, 0) * Quaternion.Euler(0, 0, 20));
        Assert.True(world.transform.rotation == Quaternion.Euler(0, 0, 20) * Quaternion.Euler(90, 0, 0));
        // out in 10 frames, a frame to turn, back in 10, a frame to turn, out again
        Assert.Equal(10 * step, xs[10], 3);
        // Frame 11 turns back, so frames 12 to 16 make five return steps from 10*step, leaving
        // 5*step.
        Assert.Equal(5 * step, xs[16], 3);
        Assert.Equal(0, xs[21], 3);
        Assert.Equal(step, xs[23], 3);
        Assert.InRange(max, 1.099f, 1.111f);
        // After one pulse up to about 1.1, the scale has settled back to one.
        Assert.Equal(Vector3.one, pulse.transform.localScale);
    }

    [Fact]
    public void Loop_keeps_scale_and_alpha_swinging_without_it_alpha_stops_at_full_and_each_axis_turns()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var swing = new GameObject("swing").AddComponent<SpriteChange>();
        swing.alpha = swing.Loop = true;
        var fade = new GameObject("fade").AddComponent<SpriteChange>();
        fade.alpha = true;
        fade.size = false;
        swing.enabled = fade.enabled = false;
        // Turning the components off and on restarts them from the starting alpha.
        swing.enabled = fade.enabled = true; // enable starts from startAlpha 0
        var x = new GameObject("x").AddComponent<RotationSelf>();
        x.enu = RotationSelf.rotateEnum.x;
        var y = new GameObject("y").AddComponent<RotationSelf>();
        y.enu = RotationSelf.rotateEnum.y;

        // The extremes start outside the possible ranges so the first frame always replaces them.
        float min = 2, max = 0, alphaMin = 2;
        bool full = false;
        for (int i = 0; i < 150; i++)
        {
            EngineHost.Frame();
            var cg = swing.GetComponent<CanvasGroup>();
            min = Math.Min(min, swing.transform.localScale.x);
            max = Math.Max(max, swing.transform.localScale.x);
            if (cg.alpha >= 1) full = true;
            else if (full) alphaMin = Math.Min(alphaMin, cg.alpha);
            // The check at i == 49 is after 50 frames, one second, so 20 degrees about each chosen
            // axis.
            if (i == 49) Assert.True(x.transform.rotation == Quaternion.Euler(20, 0, 0) && y.transform.rotation == Quaternion.Euler(0, 20, 0));
        }
        Assert.InRange(min, 0.889f, 0.901f);
        Assert.InRange(max, 1.099f, 1.111f);
        Assert.True(full);
        Assert.InRange(alphaMin, 0, 0.001f);
        // Without Loop, the fade stops at full alpha.
        Assert.Equal(1, fade.GetComponent<CanvasGroup>().alpha);
    }
}
