/*
 * Checks the ring builders, which act from gizmo drawing in edit mode. CircleCreate replaces its
 * children with numbered points on a sphere-like ring set, then with clones of item whose children
 * are scaled by depth. CirCleButtons lays copies of its first child in a circle. LoopDragRun
 * collects its direct children. The second test shows that none of them act while playing,
 * disabled or not asked, and that a drag on CirCleButtons turns the ring about z.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class J24_RingBuilderTests
{
    static Transform Child(Transform parent, string name, params Type[] types)
    {
        var t = new GameObject(name, types).transform;
        t.SetParent(parent);
        return t;
    }

    static void Near(Vector3 want, Vector3 got) => Assert.True(Vector3.Distance(want, got) < 0.01f, want + " != " + got);

    [Fact]
    public void J24_ring_builders_in_edit_mode_and_the_drag()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        Application.isPlaying = false;
        var canvas = new GameObject("canvas").transform;
        // The canvas is offset so that the asserts check local positions, not world ones.
        canvas.position = new Vector3(5, 6, 7);

        // CircleCreate: poles at ±450, rings 5/8/10/8/5 made by turning about y; then an item on each point.
        var grid = (RectTransform)Child(canvas, "grid", typeof(CircleCreate));
        grid.sizeDelta = new Vector2(900, 900);
        // This stale child must be gone after the build.
        Child(grid, "old");
        var item = new GameObject("item").transform;
        Child(item, "near");
        Child(item, "far");
        grid.GetComponent<CircleCreate>().item = item;
        EngineHost.DrawGizmos(grid.gameObject);
        EngineHost.DrawGizmos(grid.gameObject); // once only
        var points = new List<Vector3> { new Vector3(0, 450) };
        foreach (var (n, y, z) in new[] { (5, 300f, 330f), (8, 150f, 417f), (10, 0f, 450f), (8, -150f, 417f), (5, -300f, 330f) })
            for (int k = 0; k < n; k++)
                points.Add(new Vector3(z * (float)Math.Sin(k * 2 * Math.PI / n), y, z * (float)Math.Cos(k * 2 * Math.PI / n)));
        points.Add(new Vector3(0, -450));
        // 1 + 5 + 8 + 10 + 8 + 5 + 1 = 38 points, then 38 item clones.
        Assert.Equal(2 * 38, grid.childCount);
        for (int i = 0; i < 38; i++)
        {
            Assert.Equal(i.ToString(), grid.GetChild(i).name);
            Near(points[i], grid.GetChild(i).localPosition);
            var clone = grid.GetChild(38 + i);
            Near(points[i], clone.localPosition);
            // Depth scaling: z = 450 gives 1450/1450 = 1 on the near child, and z = -450 gives
            // 550/1450, about 0.38. The far child uses the 3000 offset and so shrinks less.
            Assert.Equal((points[i].z + 1000) / 1450, clone.GetChild(0).localScale.x, 3);
            Assert.Equal((points[i].z + 3000) / 3450, clone.GetChild(1).localScale.y, 3);
        }

        // CirCleButtons: 360/angle copies of the first child on radius r, clockwise, labels cycling, first on.
        var ring = Child(canvas, "ring", typeof(CirCleButtons));
        var button = Child(ring, "button", typeof(MyToggle));
        Child(button, "Text", typeof(Text));
        Child(button, "chooseText", typeof(Text));
        // As with the grid, the rebuild removes this extra child.
        Child(ring, "old");
        var cb = ring.GetComponent<CirCleButtons>();
        cb.angle = 30;
        cb.r = 100;
        cb.run = true;
        EngineHost.DrawGizmos(ring.gameObject);
        var labels = new[] { "寻呼", "呼客户", "寻大佬", "寻人(物)", "寻服务商" };
        // 360 / 30 = 12 copies.
        Assert.Equal(12, ring.childCount);
        for (int k = 0; k < 12; k++)
        {
            var b = ring.GetChild(k);
            Assert.Equal("img" + k, b.name);
            // Clockwise from the top: x = r*sin and y = r*cos of k*30 degrees.
            Near(new Vector3(100 * (float)Math.Sin(k * Math.PI / 6), 100 * (float)Math.Cos(k * Math.PI / 6)), b.localPosition);
            Assert.Equal(labels[k % 5], b.Find("Text").GetComponent<Text>().text);
            Assert.Equal(labels[k % 5], b.Find("chooseText").GetComponent<Text>().text);
            Assert.Equal("worldcircleButton", b.GetComponent<MyToggle>().index);
            Assert.Equal(k == 0, b.GetComponent<MyToggle>().isOn);
        }

        // LoopDragRun lists the direct children.
        var loop = Child(canvas, "loop", typeof(LoopDragRun));
        var run = loop.GetComponent<LoopDragRun>();
        run.ts = new List<Transform> { canvas };
        var a = Child(loop, "a");
        Child(a, "a1");
        var c = Child(loop, "c");
        EngineHost.DrawGizmos(loop.gameObject);
        // Only the direct children end up in the list; the grandchild a1 and the earlier canvas
        // entry do not.
        Assert.Equal(new[] { a, c }, run.ts);

        // At play time a drag turns the ring by the horizontal move: 20 px a degree on a 1080-wide screen.
        Application.isPlaying = true;
        var e = new PointerEventData(EventSystem.current) { position = new Vector2(500, 500) };
        cb.OnDrag(e);
        // A move of 60 screen-scaled pixels turns the ring by -3 degrees; the vertical change is
        // ignored.
        e.position = new Vector2(500 + 60 * Screen.width / 1080f, 900);
        cb.OnDrag(e);
        cb.OnEndDrag(e);
        e.position = new Vector2(900, 0);
        // After OnEndDrag, this first OnDrag only sets a new starting point.
        cb.OnDrag(e); // a new drag starts here
        e.position = new Vector2(900 - 20 * Screen.width / 1080f, 0);
        cb.OnDrag(e);
        // -3 + 1 = -2 degrees, shown as 358.
        Assert.Equal(358f, ring.localEulerAngles.z, 3);
    }
    [Fact]
    public void Editor_tools_act_only_in_edit_mode_when_enabled_and_asked()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var grid = new GameObject("grid", typeof(CircleCreate));
        var cc = grid.GetComponent<CircleCreate>();
        Child(grid.transform, "keep");
        // While playing, gizmo drawing does nothing to the grid.
        EngineHost.DrawGizmos(grid); // playing
        Application.isPlaying = false;
        cc.enabled = false;
        EngineHost.DrawGizmos(grid);
        // Disabled in edit mode, the builder has not run: its flag c is still false and the
        // existing child is kept.
        Assert.False(cc.c);
        Assert.Equal("keep", grid.transform.GetChild(0).name);

        var cb = new GameObject("ring", typeof(CirCleButtons)).GetComponent<CirCleButtons>();
        cb.run = true;
        var errors = new List<string>();
        Application.LogCallback keep = (m, s, t) => { if (t == LogType.Error) errors.Add(m); };
        Application.logMessageReceived += keep;
        EngineHost.DrawGizmos(cb.gameObject); // no child to copy
        Application.logMessageReceived -= keep;
        // With no child to copy, it logs one error and clears run so that it does not try again.
        Assert.Equal(new[] { "没有子物体" }, errors);
        Assert.False(cb.run);

        var run = new GameObject("loop", typeof(LoopDragRun)).GetComponent<LoopDragRun>();
        run.ts = new List<Transform>();
        run.needChange = false;
        Child(run.transform, "a");
        EngineHost.DrawGizmos(run.gameObject);
        // With needChange false, the list is left as it was.
        Assert.Empty(run.ts);
    }
}
