/*
 * Checks how MyGrideUpdate places its children and sizes its container. Grid builds an inactive
 * container with one child per item size and lets the test set the grid's fields. Lay then calls
 * RePostion, and Layout renders every child's rounded local x,y and the container's sizeDelta as
 * one string, so each case is a single string compare. The cases cover the one-time layout on
 * enable and in gizmo drawing, each start direction against the pivot, itemSize gaps, MoreLine
 * wrapping and the handling of hidden children.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class J17_MyGrideUpdateTests
{
    /// <summary>An inactive container (size 0, the given pivot) with a child per item size, and its grid set up by <paramref name="set"/>.</summary>
    static MyGrideUpdate Grid(float px, float py, Vector2[] items, Action<MyGrideUpdate> set)
    {
        var go = new GameObject("grid");
        // The container stays inactive so nothing happens on enable until set has configured the
        // grid; the first test activates it on purpose to see that.
        go.SetActive(false);
        ((RectTransform)go.transform).sizeDelta = Vector2.zero;
        ((RectTransform)go.transform).pivot = new Vector2(px, py);
        foreach (var size in items)
        {
            var item = new GameObject("item");
            ((RectTransform)item.transform).sizeDelta = size;
            item.transform.SetParent(go.transform);
        }
        var grid = go.AddComponent<MyGrideUpdate>();
        set(grid);
        return grid;
    }

    /// <summary>
    /// The same width and height, repeated n times.
    /// </summary>
    static Vector2[] N(int n, float w, float h) => Enumerable.Repeat(new Vector2(w, h), n).ToArray();
    /// <summary>
    /// Rounds to whole units and maps a negative zero to "0", because .NET formats -0 as "-0" and
    /// the expected strings would not match.
    /// </summary>
    static string F(float v) => Mathf.Round(v) == 0 ? "0" : Mathf.Round(v).ToString();

    /// <summary>Each child's local x,y, then the container's size.</summary>
    static string Layout(MyGrideUpdate g) =>
        string.Join(" ", g.transform.Cast<Transform>().Select(t => F(t.localPosition.x) + "," + F(t.localPosition.y)))
        + " | " + F(((RectTransform)g.transform).sizeDelta.x) + "x" + F(((RectTransform)g.transform).sizeDelta.y);

    static string Lay(float px, float py, Vector2[] items, Action<MyGrideUpdate> set)
    {
        var g = Grid(px, py, items, set);
        // Uses the no-argument form, which skips hidden children (see the last test).
        g.RePostion();
        return Layout(g);
    }

    [Fact]
    public void J17_lays_out_once_when_enabled_then_disables_itself_and_lays_out_on_gizmos_in_the_editor()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        // With only rsize set, three 100-wide items sit 50 apart: 0, 50, 100, and the width is
        // 2*50 + 100 = 200.
        var g = Grid(0.5f, 0.5f, N(3, 100, 100), g => g.rsize = true);
        g.gameObject.SetActive(true);
        Assert.Equal("0,0 50,0 100,0 | 200x100", Layout(g));
        // After laying out once, the component has turned itself off.
        Assert.False(g.enabled);
        // Hiding a child and running frames must not move anything, because the disabled grid no
        // longer lays out.
        g.transform.GetChild(0).gameObject.SetActive(false);
        EngineHost.Run(0.1f);
        Assert.Equal("0,0 50,0 100,0 | 200x100", Layout(g));

        TestEngine.Fresh(RuntimePlatform.Android);
        // Edit mode: here drawing gizmos is what triggers the layout.
        Application.isPlaying = false;
        g = Grid(0.5f, 0.5f, N(3, 100, 100), g => g.type = LineType.vertical);
        g.gameObject.SetActive(true);
        EngineHost.DrawGizmos(g.gameObject);
        Assert.Equal("0,0 0,-50 0,-100 | 0x0", Layout(g));
        // Once the grid is disabled, gizmo drawing leaves the earlier layout alone, even after
        // disY changes.
        g.enabled = false;
        g.disY = -80;
        EngineHost.DrawGizmos(g.gameObject);
        Assert.Equal("0,0 0,-50 0,-100 | 0x0", Layout(g));
    }

    [Fact]
    public void Each_direction_starts_at_the_edge_its_pivot_names_padded_by_spacing()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        // Each item gets a cell disX (120) wide, and the first centre sits half a cell in from the
        // starting edge. With pivot x 0 that gives 60, 180, 300. The cross axis is padded by
        // spacing, so the height is 100 + 2*10 = 120 and y = -(10 + 50) below the top.
        Action<MyGrideUpdate> Row(Direction d) => g => { g.startType = d; g.startWith = g.rsize = true; g.disX = 120; g.spacing = new Vector2(10, 10); };
        Assert.Equal("-120,-60 0,-60 120,-60 | 360x120", Lay(0.5f, 1, N(3, 100, 100), Row(Direction.leftToRinght)));
        Assert.Equal("60,-60 180,-60 300,-60 | 360x120", Lay(0, 1, N(3, 100, 100), Row(Direction.leftToRinght)));
        Assert.Equal("120,-60 0,-60 -120,-60 | 360x120", Lay(0.5f, 1, N(3, 100, 100), Row(Direction.rightToLeft)));
        Assert.Equal("-60,-60 -180,-60 -300,-60 | 360x120", Lay(1, 1, N(3, 100, 100), Row(Direction.rightToLeft)));
        // Center follows the pivot on the cross axis: a bottom pivot moves the row to +60, a
        // middle pivot to 0.
        Assert.Equal("-120,60 0,60 120,60 | 360x120", Lay(0.5f, 0, N(3, 100, 100), Row(Direction.Center)));
        Assert.Equal("-120,0 0,0 120,0 | 360x120", Lay(0.5f, 0.5f, N(3, 100, 100), Row(Direction.Center)));
        Assert.Equal("-120,-60 0,-60 120,-60 | 360x120", Lay(0.5f, 1, N(3, 100, 100), Row(Direction.Center)));

        Action<MyGrideUpdate> Column(Direction d, bool startWith = true) => g =>
        {
            // A negative disY steps downward in 40-high cells, so the height is 3*40 = 120 and the
            // width is 40 + 2*5 = 50.
            g.type = LineType.vertical; g.startType = d; g.startWith = startWith; g.rsize = true; g.disY = -40; g.spacing = new Vector2(5, 5);
        };
        // With startWith off, Center gives the same centred column as leftToRinght with it on.
        Assert.Equal("0,40 0,0 0,-40 | 50x120", Lay(0.5f, 0.5f, N(3, 40, 30), Column(Direction.Center, false)));
        Assert.Equal("0,40 0,0 0,-40 | 50x120", Lay(0.5f, 0.5f, N(3, 40, 30), Column(Direction.leftToRinght)));
        // From a top-left pivot: x = 5 + 20, and the first y is half a 40 cell below the top.
        Assert.Equal("25,-20 25,-60 25,-100 | 50x120", Lay(0, 1, N(3, 40, 30), Column(Direction.leftToRinght)));
        // rightToLeft runs a column from the bottom up.
        Assert.Equal("0,-40 0,0 0,40 | 50x120", Lay(0.5f, 0.5f, N(3, 40, 30), Column(Direction.rightToLeft)));
        Assert.Equal("0,20 0,60 0,100 | 50x120", Lay(0.5f, 0, N(3, 40, 30), Column(Direction.rightToLeft)));
    }

    [Fact]
    public void With_itemSize_the_gaps_lie_between_edges_and_the_container_sums_the_items()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        Vector2[] wide = { new Vector2(100, 100), new Vector2(60, 100), new Vector2(100, 100) };
        // With itemSize, disX is the gap between item edges rather than a cell size.
        Action<MyGrideUpdate> Row(Direction d) => g => { g.startType = d; g.startWith = g.itemSize = g.rsize = true; g.disX = 10; g.spacing = new Vector2(10, 0); };
        // Worked case: the first centre is 10 + 50 = 60, and its right edge is 110. Adding the gap
        // of 10 and half of 60 puts the second centre at 150. The width is 100 + 60 + 100 + 2*10
        // gaps + 2*10 padding = 300.
        Assert.Equal("60,-50 150,-50 240,-50 | 300x100", Lay(0, 1, wide, Row(Direction.leftToRinght)));
        Assert.Equal("90,-50 0,-50 -90,-50 | 300x100", Lay(0.5f, 1, wide, Row(Direction.rightToLeft)));
        Assert.Equal("240,-50 150,-50 60,-50 | 300x100", Lay(0, 1, wide, Row(Direction.rightToLeft)));

        Vector2[] tall = { new Vector2(40, 30), new Vector2(40, 50), new Vector2(40, 30) };
        Action<MyGrideUpdate> Column(Direction d) => g =>
        {
            g.type = LineType.vertical; g.startType = d; g.startWith = g.itemSize = g.rsize = true; g.disY = 10; g.spacing = new Vector2(5, 5);
        };
        // Height is 30 + 50 + 30 + 2*10 + 2*5 = 140. The first centre is 70 - 5 - 15 = 50 above
        // the middle.
        Assert.Equal("0,50 0,0 0,-50 | 50x140", Lay(0.5f, 0.5f, tall, Column(Direction.leftToRinght)));
        Assert.Equal("0,-50 0,0 0,50 | 50x140", Lay(0.5f, 0.5f, tall, Column(Direction.rightToLeft)));
    }

    [Fact]
    public void MoreLine_wraps_every_onceLineCount_items_and_sizes_the_container_to_the_grid()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        // Rows of onceLineCount (3) in 50-unit cells: the fourth item wraps to the next row at y
        // -50, and the size is 3*50 by 2*50.
        Assert.Equal("-50,0 0,0 50,0 -50,-50 | 150x100", Lay(0.5f, 0.5f, N(4, 40, 40), g =>
        {
            g.MoreLine = g.rsize = true; g.startType = Direction.Center; g.onceLineCount = 3;
        }));
        // Here, with onceLineCount unset, each row holds two items. Width is 2*40 + 10 + 2*5 = 100
        // and height is 3*30 + 2*6 + 2*5 = 112, so the top row's centre is at 56 - 5 - 15 = 36.
        Assert.Equal("-25,36 25,36 -25,0 25,0 -25,-36 | 100x112", Lay(0.5f, 0.5f, N(5, 40, 30), g =>
        {
            g.MoreLine = g.startWith = g.itemSize = g.rsize = true; g.disX = 10; g.disY = 6; g.spacing = new Vector2(5, 5);
        }));
        // A vertical MoreLine fills columns of two in 40-unit steps, then moves right by 50.
        Assert.Equal("-50,20 -50,-20 0,20 0,-20 50,20 | 150x80", Lay(0.5f, 0.5f, N(5, 40, 30), g =>
        {
            g.type = LineType.vertical; g.MoreLine = g.startWith = g.rsize = true; g.disY = -40; g.spacing = new Vector2(5, 5);
        }));
    }

    [Fact]
    public void RemoveHide_skips_hidden_children_and_RePostion_sets_it()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var g = Grid(0.5f, 0.5f, N(4, 100, 100), g => g.rsize = true);
        // The hidden second child is left at 0,0 and takes no cell, so three visible items span
        // 200.
        g.transform.GetChild(1).gameObject.SetActive(false);
        g.RePostion();
        Assert.Equal("0,0 0,0 50,0 100,0 | 200x100", Layout(g));
        // Passing false lays out hidden children too, gives four cells and a width of 250, and
        // leaves RemoveHide false.
        g.RePostion(false);
        Assert.Equal("0,0 50,0 100,0 150,0 | 250x100", Layout(g));
        Assert.False(g.RemoveHide);

        foreach (Transform t in g.transform) t.gameObject.SetActive(false);
        // With no visible child the size drops to 0x0. With MoreLine on, the size set beforehand
        // (10x20) is kept.
        g.RePostion();
        Assert.EndsWith("| 0x0", Layout(g));
        g.MoreLine = true;
        ((RectTransform)g.transform).sizeDelta = new Vector2(10, 20);
        g.RePostion();
        Assert.EndsWith("| 10x20", Layout(g));
    }
}
