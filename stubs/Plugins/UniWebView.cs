// Stand-in for the UniWebView plugin (in-app web views and safe browsing), for running the project's scripts outside Unity.
using System.Collections.Generic;
using UnityEngine;

/// <summary>A web view component; nothing renders here. Its event delegate types are what scripts register.</summary>
public class UniWebView : MonoBehaviour
{
    public delegate void MessageReceivedDelegate(UniWebView webView, UniWebViewMessage message);
    public delegate void PageStartedDelegate(UniWebView webView, string url);
    public delegate void PageFinishedDelegate(UniWebView webView, int statusCode, string url);
    public delegate void KeyCodeReceivedDelegate(UniWebView webView, int keyCode);
    public delegate void PageErrorReceivedDelegate(UniWebView webView, int errorCode, string errorMessage);
    public delegate bool ShouldCloseDelegate(UniWebView webView);
}

/// <summary>A message a page sends to the app through a uniwebview:// link.</summary>
public struct UniWebViewMessage
{
}

/// <summary>The system's safe browsing view for a url; Create and Show are recorded.</summary>
public class UniWebViewSafeBrowsing
{
    /// <summary>Each call as "Create(url)" or "Show(url)".</summary>
    public static readonly List<string> calls = new List<string>();

    readonly string url;

    UniWebViewSafeBrowsing(string url) { this.url = url; }

    public static UniWebViewSafeBrowsing Create(string url)
    {
        calls.Add("Create(" + url + ")");
        return new UniWebViewSafeBrowsing(url);
    }

    public void Show() => calls.Add("Show(" + url + ")");
}
