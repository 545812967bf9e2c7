/*
 * Checks LocalController's overlay on a Linux build with both local switches and the local aBType,
 * the setup J01 shows adds no ILManager. It covers timed messages, pop-ups whose buttons run an
 * action and close, the notice, the self-hiding log panel, ShowUrl and DelayDo. Scene rebuilds
 * this for every test and returns the LocalUI after one frame; EngineHost.Run advances the given
 * seconds.
 */
using UnityEngine;
using Xunit;

public class J06_OverlayTests
{
    static LocalUI Scene()
    {
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
        EngineHost.Frame();
        return LocalController.UI;
    }

    [Fact]
    public void J06_overlay_shows_a_message_a_pop_up_and_a_notice()
    {
        var ui = Scene();
        LocalController.ShowMessage("a", 5);
        // The second message replaces the first, and its own 1-second timer decides: still up at
        // 0.9, hidden at 1.1, though the first asked for 5.
        LocalController.ShowMessage("hello", 1);
        Assert.Equal("hello", ui.speak.text);
        EngineHost.Run(0.9f);
        Assert.True(ui.speak.gameObject.activeInHierarchy);
        EngineHost.Run(0.2f);
        Assert.False(ui.showspeak.gameObject.activeSelf);

        int sure = 0;
        LocalController.ShowPopUp("continue?", () => sure++, null);
        Assert.Equal("continue?", ui.popContinue.text);
        // Confirming runs the sure action once and closes the pop-up.
        ui.surebt.onClick.Invoke();
        Assert.Equal(1, sure);
        Assert.False(ui.popUp.gameObject.activeSelf);

        LocalController.ShowPopNotice("closed for maintenance");
        Assert.True(ui.popNotice.gameObject.activeSelf);
        ui.quitbt.onClick.Invoke();
        Assert.False(ui.popNotice.gameObject.activeSelf);
    }

    [Fact]
    public void Log_hides_10s_after_unless_pinned()
    {
        var ui = Scene();
        // With no arguments the log hides after 10 seconds: shown at 9.5, hidden at 10.5.
        LocalController.ShowLog();
        EngineHost.Run(9.5f);
        Assert.True(ui.showlog.gameObject.activeSelf);
        EngineHost.Run(1);
        Assert.False(ui.showlog.gameObject.activeSelf);

        // Pinned with (true, true), it stays past 20 seconds and even while a pop-up opens.
        LocalController.ShowLog(true, true);
        EngineHost.Run(20);
        LocalController.ShowPopUp("x", null, null);
        Assert.True(ui.showlog.gameObject.activeSelf);
    }

    [Fact]
    public void Second_pop_up_replaces_the_actions_ShowUrl_opens_or_quits()
    {
        var ui = Scene();
        string ran = "";
        LocalController.ShowLog();
        LocalController.ShowPopUp("first", () => ran += "sure1", () => ran += "close1");
        // An unpinned log is hidden when a pop-up opens.
        Assert.False(ui.showlog.gameObject.activeSelf);
        // The second pop-up replaces the first's actions, so cancelling runs only close2.
        LocalController.ShowPopUp("second", () => ran += "sure2", () => ran += "close2");
        ui.quxiaobt.onClick.Invoke();
        Assert.Equal("close2", ran);
        Assert.False(ui.popUp.gameObject.activeSelf);

        LocalController.ShowUrl("127.0.0.1/app.apk");
        ui.surebt.onClick.Invoke();
        Assert.Equal(new[] { "https://127.0.0.1/app.apk" }, Application.openedUrls);
        Assert.False(Application.quitRequested);
        LocalController.ShowUrl("127.0.0.1/app.apk");
        ui.quxiaobt.onClick.Invoke();
        Assert.True(Application.quitRequested);
        Assert.Single(Application.openedUrls);
    }

    [Fact]
    public void DelayDo_runs_each_action_once_after_its_own_delay()
    {
        var ui = Scene();
        int first = 0, second = 0;
        // Each delay counts from its own call: nothing at 0.9, first at 1.1, second at 2.1, and no
        // repeats by 4.1.
        ui.DelayDo(1, () => first++);
        ui.DelayDo(2, () => second++);
        EngineHost.Run(0.9f);
        Assert.Equal((0, 0), (first, second));
        EngineHost.Run(0.2f);
        Assert.Equal((1, 0), (first, second));
        EngineHost.Run(1);
        Assert.Equal((1, 1), (first, second));
        EngineHost.Run(2);
        Assert.Equal((1, 1), (first, second));
    }
}
