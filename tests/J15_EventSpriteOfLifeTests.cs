/*
 * Tests of EventSpriteOfLife. Its onAwakeAct, onEnable, onStartAct and onDestroy actions run when
 * the engine calls the matching lifecycle methods. SetClass calls Awake on the given object at
 * once, and again when the component itself wakes.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class J15_EventSpriteOfLifeTests
{
    public class Panel { public int awoken; public void Awake() => awoken++; }
    public class Badge { public int awoken; public void Awake() => awoken++; }

    [Fact]
    public void J15_lifecycle_actions_run_when_the_engine_calls_the_relay()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var go = new GameObject("life");
        // The object starts inactive so the actions are set before the component's Awake runs.
        go.SetActive(false);
        var life = go.AddComponent<EventSpriteOfLife>();
        var got = new List<string>();
        life.onAwakeAct = () => got.Add("awake");
        life.onEnable = () => got.Add("enable");
        life.onStartAct = () => got.Add("start");
        life.onDestroy = () => got.Add("destroy");

        go.SetActive(true);
        EngineHost.Frame();
        EngineHost.Frame();
        go.SetActive(false);
        go.SetActive(true);
        Object.Destroy(go);
        EngineHost.Frame();
        // Start runs once across two frames, re-enabling adds a second "enable", and destroy runs
        // after the frame.
        Assert.Equal(new[] { "awake", "enable", "start", "enable", "destroy" }, got);
    }

    [Fact]
    public void SetClass_runs_Awake_of_the_given_type_at_once_and_again_when_the_relay_wakes()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var panel = new Panel();
        // The object is already active, so the component's own Awake ran at AddComponent;
        // SetClass's direct call is the single Awake counted.
        new GameObject("panel").AddComponent<EventSpriteOfLife>().SetClass(panel, typeof(Panel));
        Assert.Equal(1, panel.awoken);

        var go = new GameObject("badge");
        go.SetActive(false);
        var badge = new Badge();
        go.AddComponent<EventSpriteOfLife>().SetClass(badge, typeof(Badge)); // another type after Panel
        Assert.Equal(1, badge.awoken);
        go.SetActive(true);
        // Activating the object wakes the relay, which calls Badge.Awake a second time; Panel is
        // not called again.
        Assert.Equal(2, badge.awoken);
        Assert.Equal(1, panel.awoken);
    }
}
