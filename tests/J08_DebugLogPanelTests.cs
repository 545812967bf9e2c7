/*
 * Tests of the DebugHelper log panel. Messages sent through Debug are appended to logInfoText,
 * each followed by "\r\n". OnClickOut exports the text: on Android it fills outInput and makes one
 * CopyClip call to the activity, and in the editor it writes the system clipboard and shows a
 * notice. OnClear empties both texts. The panel keeps at most 5000 characters, dropping the oldest
 * lines first. Clicking the panel's MyToggle brings it to the front, and the panel stops capturing
 * once it is deactivated.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class J08_DebugLogPanelTests
{
    [Fact]
    public void J08_log_panel_captures_logs_copies_them_to_the_activity_and_clears()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        PlayerPrefs.SetInt("isShowLog", 1);
        FirstScene.Build();
        EngineHost.Frame();
        var helper = GameManager.ins.Helper;

        Debug.Log("first line\nsecond line");
        // Only the first line of a multi-line message is kept: "first line\nsecond line" is stored
        // as "first line\r\n".
        Assert.EndsWith("\r\nfirst line\r\n", helper.logInfoText.text);
        helper.OnClickOut();
        Assert.True(helper.outInput.gameObject.activeSelf);
        Assert.Equal(helper.logInfoText.text, helper.outInput.text);
        // The exported text reaches the activity as the single argument of exactly one CopyClip
        // call.
        Assert.Equal(helper.logInfoText.text, AndroidDevice.CallsOf("CopyClip").Single().args[0]);

        helper.OnClear();
        Assert.Equal("", helper.logInfoText.text);
        Assert.Equal("", helper.outInput.text);
    }

    [Fact]
    public void Errors_keep_their_stack_and_the_text_stays_under_5000_chars()
    {
        TestEngine.Fresh(RuntimePlatform.WindowsEditor);
        FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
        EngineHost.Frame();
        var helper = GameManager.ins.Helper;
        string Last() => helper.logInfoText.text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries).Last();

        GameManager.SelectObj(null);
        // Error entries carry "Error:", the message, " stack: " and the stack text; here the
        // single frame is GameManager:SelectObj.
        Assert.Equal("Error:slect  stack: GameManager:SelectObj()", Last());
        try { throw new InvalidOperationException("boom"); }
        catch (Exception e) { Debug.LogException(e); }
        // Exceptions are prefixed "Exception:" with the exception's ToString, and their stack
        // still names this test method.
        Assert.Matches("^Exception:System.InvalidOperationException: boom stack: .*Errors_keep", Last());
        var before = helper.logInfoText.text;
        // HandleLog is private, so it is invoked by reflection; a Warning entry adds nothing to
        // the text.
        typeof(DebugHelper).GetMethod("HandleLog", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(helper, new object[] { "warned", "", LogType.Warning });
        Assert.Equal(before, helper.logInfoText.text);

        // Each line is a 3-digit index plus 97 x's, 100 characters in all, so the 60 lines total
        // 6000 characters.
        for (int i = 0; i < 60; i++) Debug.Log(i.ToString("D3") + new string('x', 97));
        var lines = helper.logInfoText.text.Split("\r\n", StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(50, lines.Length);
        Assert.StartsWith("010x", lines[0]);
        Assert.StartsWith("059x", lines[49]);
    }

    [Fact]
    public void Editor_export_to_clipboard_toggle_to_front_disabled_stops_capture()
    {
        TestEngine.Fresh(RuntimePlatform.WindowsEditor);
        GUIUtility.systemCopyBuffer = "";
        FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
        EngineHost.Frame();
        var helper = GameManager.ins.Helper;

        Debug.Log("to copy");
        helper.OnClickOut();
        // In the editor the export goes to GUIUtility.systemCopyBuffer and shows a notice, and no
        // CopyClip call is made.
        Assert.EndsWith("to copy\r\n", GUIUtility.systemCopyBuffer);
        Assert.Equal(helper.logInfoText.text, GUIUtility.systemCopyBuffer);
        Assert.Equal("已导出到剪贴板", LocalController.UI.speak.text);
        Assert.Empty(AndroidDevice.CallsOf("CopyClip"));

        // After the build, the LocalController UI is GameManager's last child; clicking the
        // panel's MyToggle makes the panel the last child instead.
        Assert.Same(LocalController.UI.transform, GameManager.ins.transform.GetChild(GameManager.ins.transform.childCount - 1));
        helper.GetComponent<MyToggle>().OnPointerClick(new PointerEventData(EventSystem.current));
        Assert.Same(helper.transform, GameManager.ins.transform.GetChild(GameManager.ins.transform.childCount - 1));

        // Once its object is inactive, the panel no longer captures log messages.
        helper.gameObject.SetActive(false);
        Debug.Log("not captured");
        Assert.DoesNotContain("not captured", helper.logInfoText.text);
    }
}
