/*
 * Tests of PhoneCameraManager. openalbum, Openalbum and OpenCamera ask the activity (OpenAlbum or
 * Takephoto) to reply to "Canvas" with a method name, and Answer replays that reply. Callbacks
 * that take a texture reply to xiangceRsp, which loads image files into a Texture2D named by the
 * path and gives a 1×1 texture for other files. Callbacks that take a string reply to Message with
 * the path. On iPhone no activity calls are made.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J12_PhoneCameraTests
{
    static PhoneCameraManager Start(RuntimePlatform platform)
    {
        TestEngine.Fresh(platform);
        FirstScene.Build();
        EngineHost.Frame();
        // The manager sits on GameManager's object, which the build creates before Ins() is
        // called.
        var camera = PhoneCameraManager.Ins();
        Assert.Same(GameManager.ins.gameObject, camera.gameObject);
        return camera;
    }

    /// <summary>What the Java side does when the user has picked: UnitySendMessage to the object and method it was given.</summary>
    static void Answer(string method, string path)
    {
        // Uses the latest call to the method: args[0] is the object to reply to and args[1] is its
        // method.
        var args = AndroidDevice.CallsOf(method)[^1].args;
        Assert.True(AndroidDevice.UnitySendMessage((string)args[0], (string)args[1], path));
    }

    [Fact]
    public void J12_the_album_answer_loads_the_image_for_the_RawImage_and_callbacks_once()
    {
        var camera = Start(RuntimePlatform.Android);
        var png = Path.Combine(Application.persistentDataPath, "photo.png");
        File.WriteAllBytes(png, new Texture2D(3, 5).EncodeToPNG());
        var image = new GameObject("photo").AddComponent<RawImage>();
        int done = 0;
        Texture2D got = null, later = null;
        camera.openalbum(() => done++, image);
        camera.OpenCamera(t => got = t);
        Assert.Equal(new object[] { "Canvas", "xiangceRsp" }, AndroidDevice.CallsOf("OpenAlbum")[0].args);
        // Both pending requests reply to xiangceRsp.
        Assert.Equal(new object[] { "Canvas", "xiangceRsp" }, AndroidDevice.CallsOf("Takephoto")[0].args);

        Answer("Takephoto", png);
        EngineHost.realTime = true;
        Assert.True(EngineHost.Run(5, () => got != null));
        // One reply serves both requests: the texture callback gets the 3×5 image named by its
        // path, and the album action runs once.
        Assert.Equal((3, 5, 1, png), (got.width, got.height, done, got.name));
        Assert.Same(got, image.texture);

        // The callbacks were cleared: the next pick reaches only the one given for it.
        image.texture = null;
        // The third argument, 1, is passed on to OpenAlbum after the two names.
        camera.Openalbum(t => later = t, 1);
        Assert.Equal(new object[] { "Canvas", "xiangceRsp", 1 }, AndroidDevice.CallsOf("OpenAlbum")[1].args);
        // An upper-case .PNG extension is still loaded as an image, giving width 3.
        var upper = Path.Combine(Application.persistentDataPath, "IMG_1.PNG"); // as many cameras name them
        File.Copy(png, upper);
        Answer("OpenAlbum", upper);
        Assert.True(EngineHost.Run(5, () => later != null));
        // done stays at 1 and image.texture stays null, so the earlier action and RawImage were
        // not used again.
        Assert.Equal((3, 1, (Texture)null), (later.width, done, image.texture));
    }

    [Fact]
    public void xiangceRsp_names_a_1x1_texture_for_other_files_ignores_null_and_path_picks_answer_Message()
    {
        var camera = Start(RuntimePlatform.Android);
        Texture2D got = null;
        string path = null;
        camera.Openalbum(t => got = t);
        Answer("OpenAlbum", "/sdcard/clip.mp4");
        // A non-image file yields a 1×1 texture named with its path.
        Assert.Equal((1, 1, "/sdcard/clip.mp4"), (got.width, got.height, got.name));
        got = null;
        // A null reply reaches no callback.
        camera.xiangceRsp(null);
        Assert.Null(got);

        camera.OpenCamera(p => path = p);
        // A string callback makes the activity reply to Message, which passes the path through
        // unchanged.
        Assert.Equal(new object[] { "Canvas", "Message" }, AndroidDevice.CallsOf("Takephoto")[0].args);
        Answer("Takephoto", "/sdcard/taken.jpg");
        Assert.Equal("/sdcard/taken.jpg", path);
        camera.Openalbum(p => path = p, 1);
        Answer("OpenAlbum", "/sdcard/clip.mp4");
        Assert.Equal("/sdcard/clip.mp4", path);

        camera = Start(RuntimePlatform.IPhonePlayer);
        camera.Openalbum(p => path = p);
        camera.OpenCamera(t => got = t);
        // On IPhonePlayer neither request reaches the activity.
        Assert.Empty(AndroidDevice.calls);
    }
}
