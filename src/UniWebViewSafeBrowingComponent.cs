using UnityEngine;

/// <summary>
/// A UniWebView component to bring a simple web browser based on `UniWebViewSafeBrowsing` style to the app.
/// </summary>
/// <remarks>
/// This component add one of the `UniWebViewSafeBrowing` easy to the GameObject the script attached, with only one line of code: <c>UniWebViewSafeBrowsing.Create(url);</c>.
/// You have to specify the url of the page to be loaded in the prefab. Except for that, nothing need to do.
/// </remarks>
public class UniWebViewSafeBrowingComponent : MonoBehaviour
{
    /// <summary>
    /// Serialized so the address is set on the prefab or in the Inspector; nothing in code assigns
    /// it.
    /// </summary>
    [SerializeField]
    private string url;

    private void Start()
    {
        // With a null or empty address no browser is created and only an error is logged.
        if (string.IsNullOrEmpty(url))
        {
            Debug.LogError("The `url` is empty or null. Set a valid url in the prefab before you initialize it.");
            return;
        }

        // UniWebViewSafeBrowsing.Create(url) add a UniWebView game object to hierarchy, and loaded the url provided.
        // Here we just simply rely on it to initialize, this component do nothing more.
        UniWebViewSafeBrowsing.Create(url).Show();
    }
}
