using System;

/// <summary>
/// The data being passed when receiving a UniWebViewNativeList call
/// </summary>
[Serializable]
public class UniWebViewNativeResultPayload {
    /// <summary>
    /// The identifier used to refer a specific UniWebViewNativeListener.
    /// </summary>
    public string identifier;
    /// <summary>
    /// The result code.
    /// </summary>
    public string resultCode;
    /// <summary>
    /// The data in string type, if you are passing objects, use Json instead
    /// to encode first.
    /// </summary>
    public string data;
}
