/*
 * Checks UniWebViewSafeBrowingComponent: with its private url set, starting it creates and shows
 * safe browsing for that url; without one, it only logs an error.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class J31_SafeBrowsingTests
{
    [Fact]
    public void J31_Start_shows_safe_browsing_for_the_url_and_only_logs_an_error_without_one()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        UniWebViewSafeBrowsing.calls.Clear();
        // url is a private instance field, so it is set by reflection before Start runs.
        var url = typeof(UniWebViewSafeBrowingComponent).GetField("url", BindingFlags.NonPublic | BindingFlags.Instance);
        url.SetValue(new GameObject("web").AddComponent<UniWebViewSafeBrowingComponent>(), "https://www.vendor.example/help");
        new GameObject("empty").AddComponent<UniWebViewSafeBrowingComponent>();
        // This one frame runs Start on both components.
        EngineHost.Frame();
        Assert.Equal(new[] { "Create(https://www.vendor.example/help)", "Show(https://www.vendor.example/help)" }, UniWebViewSafeBrowsing.calls);
        Assert.Contains("The `url` is empty or null. Set a valid url in the prefab before you initialize it.", TestEngine.Log);
    }
}
