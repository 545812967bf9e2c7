/*
 * Tests of LocalTool. On Android the keyboard height is Screen.height minus the activity's visible
 * frame height, and it is 0 on other platforms. FindFormatLocal walks a slash path one child name
 * at a time.
 */
using UnityEngine;
using Xunit;

public class J13_KeyboardHeightTests
{
    [Fact]
    public void J13_keyboard_height_comes_from_the_activity_s_visible_frame_on_Android_and_is_0_elsewhere()
    {
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        Assert.Equal(0, LocalTool.AndroidGetKeyboardHeight());

        TestEngine.Fresh(RuntimePlatform.Android);
        Assert.Equal((0, 0), (LocalTool.AndroidGetKeyboardHeight(), LocalTool.GetKeyboardHeight()));
        AndroidDevice.visibleFrameHeight = Screen.height - 900;
        AndroidDevice.decorViewHeight = 80;
        // With a visible frame of Screen.height - 900, AndroidGetKeyboardHeight gives 900; with
        // decorViewHeight 80, GetKeyboardHeight gives 980.
        Assert.Equal((900, 980), (LocalTool.AndroidGetKeyboardHeight(), LocalTool.GetKeyboardHeight()));
    }

    [Fact]
    public void FindFormatLocal_walks_the_path_one_name_at_a_time()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var root = new GameObject("root").transform;
        var a = new GameObject("a").transform;
        var b = new GameObject("b").transform;
        a.SetParent(root);
        b.SetParent(a);
        Assert.Same(b, root.FindFormatLocal("a/b"));
        // A name missing anywhere in the path gives null.
        Assert.Null(root.FindFormatLocal("a/c"));
    }
}
