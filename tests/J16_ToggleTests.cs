/*
 * Tests of MyToggle and LocalOnOffToggle. MyToggle shows its first child (target) while on. A
 * toggle with index "0" flips on each click, while toggles sharing an index act as a group where
 * one click chooses one and turns the others off. Colours follow the pointer unless the toggle is
 * not interactable, JustShow and JustHide change state without events, and a destroyed toggle
 * leaves its group. LocalOnOffToggle switches its "on" and "off" children through its Button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class J16_ToggleTests
{
    /// <summary>
    /// A single event object is reused for every call.
    /// </summary>
    static readonly PointerEventData press = new PointerEventData(null);

    /// <summary>A toggle with an Image and a child (its target), woken after its index is set; its events go to the log.</summary>
    static MyToggle Toggle(string name, string index, List<string> log)
    {
        var go = new GameObject(name);
        // The object is inactive while the index is set, so the toggle wakes with that index.
        go.SetActive(false);
        go.AddComponent<Image>();
        new GameObject("mark").transform.SetParent(go.transform);
        var t = go.AddComponent<MyToggle>();
        t.index = index;
        // The log records "choose <name>" and "click" from each toggle's events.
        t.onChoose.AddListener(() => log.Add("choose " + name));
        t.onClick.AddListener(() => log.Add("click"));
        go.SetActive(true);
        return t;
    }

    /// <summary>
    /// On means both isOn and an active target.
    /// </summary>
    static bool On(MyToggle t) => t.isOn && t.target.activeSelf;

    [Fact]
    public void J16_clicks_flip_a_toggle_choose_one_in_a_group_and_switch_LocalOnOffToggle()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var log = new List<string>();
        var flip = Toggle("flip", "0", log);
        Assert.False(flip.target.activeSelf);
        J14_EventSpriteTests.Gesture(flip.gameObject, press);
        Assert.True(On(flip));
        J14_EventSpriteTests.Gesture(flip.gameObject, press);
        Assert.False(flip.isOn || flip.target.activeSelf);

        var a = Toggle("a", "J16", log);
        var b = Toggle("b", "J16", log);
        a.OnPointerClick(press);
        a.OnPointerClick(press); // already on: stays on, no second choose
        b.OnPointerClick(press);
        Assert.True(!a.isOn && !a.target.activeSelf && On(b));
        // Trace: turning flip on gives choose and click, and turning it off gives click only.
        // Clicking a gives choose and click, clicking it again gives click only, and clicking b
        // gives choose and click.
        Assert.Equal("choose flip,click,click,choose a,click,click,choose b,click", string.Join(",", log));

        var go = new GameObject("sound");
        go.SetActive(false);
        var button = go.AddComponent<Button>();
        var on = new GameObject("on");
        var off = new GameObject("off");
        on.transform.SetParent(go.transform);
        off.transform.SetParent(go.transform);
        var sw = go.AddComponent<LocalOnOffToggle>();
        log.Clear();
        // The second AddOnChoose replaces the first, so "replaced" never appears.
        sw.AddOnChoose(v => log.Add("replaced"));
        sw.AddOnChoose(v => log.Add("choose " + v));
        sw.AddOnClick(v => log.Add("click " + v));
        go.SetActive(true);
        // After waking, the switch is on, with "on" shown and "off" hidden.
        Assert.True(on.activeSelf && !off.activeSelf);
        button.OnPointerClick(press);
        Assert.True(!sw.isOn && !on.activeSelf && off.activeSelf);
        button.OnPointerClick(press);
        Assert.True(sw.isOn && on.activeSelf && !off.activeSelf);
        // Turning off gives "click False" with no choose; turning back on gives "choose True"
        // before "click True".
        Assert.Equal("click False,choose True,click True", string.Join(",", log));
    }

    [Fact]
    public void Colours_follow_the_pointer_and_a_toggle_not_interactable_ignores_it()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var log = new List<string>();
        var t = Toggle("t", "0", log);
        var img = t.GetComponent<Image>();
        // Enter gives highColor, down gives pressColor, and up while still inside gives highColor
        // again; up after exit gives normalColor.
        t.OnPointerEnter(press); Assert.Equal(t.highColor, img.color);
        t.OnPointerDown(press); Assert.Equal(t.pressColor, img.color);
        t.OnPointerUp(press); Assert.Equal(t.highColor, img.color);
        t.OnPointerDown(press);
        t.OnPointerExit(press);
        t.OnPointerUp(press); Assert.Equal(t.normalColor, img.color);

        t.interactable = false;
        t.OnPointerEnter(press); Assert.Equal(t.normalColor, img.color);
        // While not interactable there is no tint, no flip and no event.
        J14_EventSpriteTests.Gesture(t.gameObject, press);
        Assert.False(t.isOn);
        Assert.Empty(log);

        var clear = new GameObject("clear");
        clear.SetActive(false);
        var see = clear.AddComponent<Image>();
        see.color = new Color(0, 0, 0, 0);
        var c = clear.AddComponent<MyToggle>();
        clear.SetActive(true);
        c.OnPointerDown(press);
        // An Image with alpha 0 keeps its colour when pressed.
        Assert.Equal(new Color(0, 0, 0, 0), see.color); // a see-through Image is never tinted
    }

    [Fact]
    public void JustShow_and_JustHide_run_no_events_and_a_destroyed_toggle_leaves_its_group()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var log = new List<string>();
        var a = Toggle("a", "J16 silent", log);
        var b = Toggle("b", "J16 silent", log);
        // JustShow and JustHide change isOn and the target without adding anything to the log.
        a.JustShow();
        Assert.True(On(a));
        a.JustHide();
        Assert.False(a.isOn || a.target.activeSelf);
        Assert.Empty(log);

        a.OnPointerClick(press);
        Object.DestroyImmediate(a.gameObject);
        b.OnPointerClick(press);
        // a was on when destroyed; b's click no longer turns it off, so its isOn is still true.
        Assert.True(a.isOn); // no longer turned off by its old group
        Assert.True(b.isOn);
    }
}
