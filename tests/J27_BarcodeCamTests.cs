/*
 * Checks BarcodeCam's private Encode and Get, which are reached by reflection. Encode turns text
 * into QR pixels of the requested size, and ZXing reads them back to confirm the content. Get
 * downloads an image in a coroutine and shows it as a sprite on img. On failure it logs the error
 * and shows it in the UI's speak text, while img still ends up with a sprite.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UpdateServer;
using Xunit;

public class J27_BarcodeCamTests
{
    /// <summary>
    /// Encode is a private static method, so it is invoked with a null target.
    /// </summary>
    static readonly MethodInfo encode = typeof(BarcodeCam).GetMethod("Encode", BindingFlags.NonPublic | BindingFlags.Static);
    static readonly MethodInfo get = typeof(BarcodeCam).GetMethod("Get", BindingFlags.NonPublic | BindingFlags.Instance);

    static string Decode(Color32[] pixels, int width, int height)
    {
        // Uses only the green channel as grey luminance, which is enough for black-and-white
        // pixels.
        var source = new ZXing.RGBLuminanceSource(pixels.Select(c => c.g).ToArray(), width, height, ZXing.RGBLuminanceSource.BitmapFormat.Gray8);
        return new ZXing.QrCode.QRCodeReader().decode(new ZXing.BinaryBitmap(new ZXing.Common.HybridBinarizer(source)))?.Text;
    }

    static BarcodeCam Cam()
    {
        var cam = new GameObject("cam").AddComponent<BarcodeCam>();
        cam.img = new GameObject("img").AddComponent<Image>();
        return cam;
    }

    [Fact]
    public void J27_Encode_gives_a_readable_QR_code_and_Get_shows_the_served_image_as_a_sprite()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        const string text = "https://www.vendor.example/invite?code=J27";
        var pixels = (Color32[])encode.Invoke(null, new object[] { text, 200, 120 });
        // One Color32 per pixel, 200 by 120.
        Assert.Equal(200 * 120, pixels.Length);
        Assert.Equal(text, Decode(pixels, 200, 120));

        var content = Directory.CreateTempSubdirectory("qr-server").FullName;
        var png = new Texture2D(200, 120);
        png.SetPixels(pixels.Select(p => (Color)p).ToArray());
        File.WriteAllBytes(Path.Combine(content, "qr.png"), png.EncodeToPNG());
        // A local HTTP server serves the PNG from the temporary folder for the length of the test.
        using var server = new AssetServer(content);
        var cam = Cam();
        // Real time lets the web request finish while frames run.
        EngineHost.realTime = true;
        cam.StartCoroutine((IEnumerator)get.Invoke(cam, new object[] { server.Url + "/qr.png" }));
        Assert.True(EngineHost.Run(10, () => cam.img.sprite != null));
        var texture = cam.img.sprite.texture;
        // The sprite covers the whole downloaded texture.
        Assert.Equal(new Rect(0, 0, 200, 120), cam.img.sprite.rect);
        Assert.Equal(text, Decode(texture.GetPixels().Select(p => (Color32)p).ToArray(), texture.width, texture.height));
    }

    [Fact]
    public void Get_of_a_failing_url_logs_and_shows_the_error()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        // Builds the first scene so that LocalController.UI exists for the error message.
        FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
        EngineHost.Frame();
        var cam = Cam();
        // A file URI to a file that does not exist, so the request fails.
        var missing = new System.Uri(Path.Combine(Path.GetTempPath(), "j27-missing.png")).AbsoluteUri;
        cam.StartCoroutine((IEnumerator)get.Invoke(cam, new object[] { missing }));
        EngineHost.realTime = true;
        // Even on failure the wait ends with a sprite set on img.
        Assert.True(EngineHost.Run(5, () => cam.img.sprite != null));
        var message = LocalController.UI.speak.text;
        Assert.StartsWith("Cannot connect to destination host", message);
        Assert.Contains(message, TestEngine.Log);
        Assert.True(LocalController.UI.speak.gameObject.activeSelf);
    }
}
