/*
 * Tests of GameManager's calls outward. OnClickXC opens NativeGallery pickers or the activity
 * album depending on its kind (0–4). SetTopStatesColor and SetApplicationBrightnessTo reach the
 * activity. GetInvokeMethod calls a method by assembly, namespace, type and name. updateBack and
 * fixedUpdateBack run once per frame, and DeBugLogs writes a list to the log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class J11_GameManagerCallsTests
{
    /// <summary>
    /// Writes a width×2 PNG to persistentDataPath and returns its path; the width tells which
    /// picked file was shown.
    /// </summary>
    static string File_(string name, int width = 4)
    {
        var path = Path.Combine(Application.persistentDataPath, name);
        File.WriteAllBytes(path, new Texture2D(width, 2).EncodeToPNG());
        return path;
    }

    /// <summary>
    /// The picture is the RawImage found along the path "Image/RawImage" under GameManager.
    /// </summary>
    static RawImage Shown() => GameManager.ins.transform.FindFormatLocal("Image/RawImage").GetComponent<RawImage>();

    [Fact]
    public void J11_the_gallery_pick_is_shown_and_colour_and_brightness_reach_the_activity()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        FirstScene.Build();
        EngineHost.Frame();
        NativeGallery.pickedPaths = new[] { File_("pick.png", 3), File_("other.png") };
        GameManager.ins.OnClickXC(0);
        EngineHost.realTime = true;
        Assert.True(EngineHost.Run(5, () => Shown().texture != null));
        // Of the two picked paths, the first (3 wide) is the one shown.
        Assert.Equal(3, Shown().texture.width); // the first path

        GameManager.ins.SetTopStatesColor(0xFF00FF00);
        // 0xFF00FF00 is above int.MaxValue, so the unchecked cast gives -16711936, the value
        // SetBarColor receives.
        Assert.Equal(new object[] { unchecked((int)0xFF00FF00) }, AndroidDevice.CallsOf("SetBarColor")[^1].args);
        GameManager.ins.SetApplicationBrightnessTo(0.5f);
        // The brightness travels as the screenBrightness field of the object passed to
        // setAttributes.
        Assert.Equal(0.5f, ((AndroidJavaObject)AndroidDevice.CallsOf("setAttributes")[0].args[0]).Get<float>("screenBrightness"));
    }

    [Fact]
    public void OnClickXC_picks_by_kind_and_4_plays_an_mp4_through_PhoneCameraManager()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        FirstScene.Build();
        EngineHost.Frame();
        NativeGallery.calls.Clear();
        NativeGallery.pickedPaths = new[] { File_("pick.png") };
        NativeGallery.canSelectMultipleMediaTypes = false;
        GameManager.ins.OnClickXC(1);
        GameManager.ins.OnClickXC(2);
        NativeGallery.canSelectMultipleMediaTypes = true;
        GameManager.ins.OnClickXC(2);
        GameManager.ins.OnClickXC(3);
        // Kind 1 opens the video picker. Kind 2 first asks CanSelectMultipleMediaTypesFromGallery,
        // opens the mixed picker only when that is true, and otherwise opens nothing. Kind 3 opens
        // the combined image/video picker.
        Assert.Equal(new[] { "GetVideosFromGallery(视频, video/*)", "CanSelectMultipleMediaTypesFromGallery()",
            "CanSelectMultipleMediaTypesFromGallery()", "GetMixedMediasFromGallery(Select an image or video, Image, Video)",
            "GetImageAndVideoFromGallery(, image/*|video/*)" }, NativeGallery.calls);

        // The canned OpenAlbum answer replies at once with UnitySendMessage, using the object and
        // method named in its first two arguments.
        AndroidDevice.answers["OpenAlbum"] = (Func<object[], object>)(a => AndroidDevice.UnitySendMessage((string)a[0], (string)a[1], "/sdcard/clip.mp4"));
        GameManager.ins.OnClickXC(4);
        // Kind 4 asks the activity to reply to "Canvas".xiangceRsp and passes 2 as the third
        // argument.
        Assert.Equal(new object[] { "Canvas", "xiangceRsp", 2 }, AndroidDevice.CallsOf("OpenAlbum")[0].args);
        var video = Shown().GetComponent<VideoPlayer>();
        // The picked mp4 plays through the RawImage's VideoPlayer, and the RawImage shows the
        // player's targetTexture.
        Assert.Equal((true, "/sdcard/clip.mp4", video.targetTexture), (video.isPlaying, video.url, Shown().texture));
    }

    [Fact]
    public void GetInvokeMethod_returns_the_value_or_default_and_the_frame_callbacks_run_each_frame()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var root = FirstScene.Build();
        var manager = GameManager.ins;
        // GameManager.Test's own form: the global namespace given as "".
        Assert.Equal(root.ToString(), manager.GetInvokeMethod<string>("Common", "", "GameManager", "SelectObjTest", new object[] { root }));
        Assert.Equal("System.Object", manager.GetInvokeMethod<string>("System.Private.CoreLib", "System", "Object", "ToString", null));
        // When the result is not the requested type, here a string asked for as int, the default 0
        // is returned.
        Assert.Equal(0, manager.GetInvokeMethod<int>("Common", "", "GameManager", "SelectObjTest", new object[] { root }));

        int updates = 0, fixedUpdates = 0;
        manager.updateBack = () => updates++;
        manager.fixedUpdateBack = () => fixedUpdates++;
        for (int i = 0; i < 3; i++) EngineHost.Frame();
        // Three frames give three calls to each callback.
        Assert.Equal((3, 3), (updates, fixedUpdates));

        manager.DeBugLogs(new List<int> { 1, 2 });
        // DeBugLogs writes each element followed by ", " as a single log line.
        lock (TestEngine.Log) Assert.Equal("1, 2, ", TestEngine.Log[^1]);
    }
}
