/*
 * Tests of the splash advert. Scene() resets the static LocalADUI.status, builds the first scene
 * from the local script and prefab, runs one frame and returns the scene's LocalADUI. Each test
 * first stores advert JSON under the "adInfo" PlayerPrefs key. It then checks what ShowAD returns,
 * which picture is loaded (from a served URL or a local file), how the closing ring drains and
 * which status is left behind.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UpdateServer;
using Xunit;

public class J07_SplashAdvertTests
{
    static LocalADUI Scene()
    {
        // status is static and the first test leaves it at 1, so it is reset to 0 before each
        // build.
        LocalADUI.status = 0;
        FirstScene.Build(useLocalScript: true, useLocalPrefable: true, aBType: ABType.local);
        EngineHost.Frame();
        EngineHost.realTime = true;
        return GameManager.ins.localADUI;
    }

    static RawImage Picture(LocalADUI ad) => ad.transform.Find("RawImage").GetComponent<RawImage>();

    [Fact]
    public void J07_cached_advert_shows_the_server_image_and_hides_when_the_ring_runs_out()
    {
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        var content = Directory.CreateTempSubdirectory("ad-server").FullName;
        Directory.CreateDirectory(Path.Combine(content, "ADTexture"));
        File.WriteAllBytes(Path.Combine(content, "ADTexture", "ad.png"), new Texture2D(3, 2).EncodeToPNG());
        using var server = new AssetServer(content);
        // playTime 3 sets both the ring's drain and the hide time asserted below; imgUrl points at
        // ADTexture/ad.png on the temporary AssetServer.
        PlayerPrefs.SetString("adInfo", "{\"id\":7,\"playTime\":3,\"imgUrl\":\"" + server.Url + "/ADTexture/ad.png\"}");
        var ad = Scene();

        Assert.True(ad.ShowAD());
        float start = Time.time;
        Assert.True(ad.gameObject.activeSelf);
        Assert.True(EngineHost.Run(2.5f, () => Picture(ad).texture != null));
        Assert.Equal((3, 2), (Picture(ad).texture.width, Picture(ad).texture.height));

        var ring = ad.transform.Find("close").Find("closefill").GetComponent<Image>();
        EngineHost.Run(3, () => Time.time - start >= 1.5f);
        // The ring drains linearly: 1.5 s into a 3 s playTime the fill is 1 - 1.5/3 = 0.5, within
        // 0.001.
        Assert.Equal(1 - (Time.time - start) / 3, ring.fillAmount, 0.001f);
        Assert.True(EngineHost.Run(3, () => !ad.gameObject.activeSelf));
        // The advert hides at playTime; the range allows for frame-step granularity on either side
        // of 3 s.
        Assert.InRange(Time.time - start, 2.98f, 3.05f);
        Assert.Equal(0f, ring.fillAmount);
        // Running out of time leaves status 1, while closing with the button in the next test
        // leaves it at 0.
        Assert.Equal(1, LocalADUI.status);
    }

    [Fact]
    public void Advert_needs_a_cache_loads_a_local_file_counts_a_click_and_closes()
    {
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        var ad = Scene();
        // With no "adInfo" stored, ShowAD returns false and leaves the object inactive.
        Assert.False(ad.ShowAD());
        Assert.False(ad.gameObject.activeSelf);

        var png = Path.Combine(Application.persistentDataPath, "ad.png");
        File.WriteAllBytes(png, new Texture2D(5, 4).EncodeToPNG());
        // Nothing listens on port 9, so the 5-wide texture can only come from imgFilePath.
        PlayerPrefs.SetString("adInfo", "{\"playTime\":10,\"imgUrl\":\"http://127.0.0.1:9/none.png\",\"imgFilePath\":\"" + png + "\"}");
        Assert.True(ad.ShowAD());
        Assert.True(EngineHost.Run(2.5f, () => Picture(ad).texture != null));
        Assert.Equal(5, Picture(ad).texture.width);

        Assert.Equal(0, ad.info.beClickCount);
        // Clicking the picture's Button raises info.beClickCount by one.
        Picture(ad).GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, ad.info.beClickCount);
        ad.transform.Find("close").GetComponent<Button>().onClick.Invoke();
        Assert.False(ad.gameObject.activeSelf);
        Assert.Equal(0, LocalADUI.status);
    }
}
