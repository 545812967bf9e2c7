// Stand-in for the NativeGallery plugin (picking images and videos from the phone's gallery), for running the project's scripts outside Unity.
using System.Collections.Generic;

/// <summary>
/// The gallery of the stand-in phone: each pick is recorded and answered at once with
/// <see cref="pickedPaths"/> (null: the user cancelled).
/// </summary>
public static class NativeGallery
{
    public enum Permission { Denied = 0, Granted = 1, ShouldAsk = 2 }

    [System.Flags]
    public enum MediaType { Image = 1, Video = 2, Audio = 4 }

    public delegate void MediaPickCallback(string path);
    public delegate void MediaPickMultipleCallback(string[] paths);

    /// <summary>What the user picks; null means the pick is cancelled.</summary>
    public static string[] pickedPaths;
    /// <summary>Whether the phone's gallery lets one pick mix images and videos.</summary>
    public static bool canSelectMultipleMediaTypes = true;
    /// <summary>Each call as "Method(title, mime or types)".</summary>
    public static readonly List<string> calls = new List<string>();

    public static Permission GetImagesFromGallery(MediaPickMultipleCallback callback, string title = "", string mime = "image/*") =>
        Pick(callback, "GetImagesFromGallery(" + title + ", " + mime + ")");

    public static Permission GetVideosFromGallery(MediaPickMultipleCallback callback, string title = "", string mime = "video/*") =>
        Pick(callback, "GetVideosFromGallery(" + title + ", " + mime + ")");

    public static Permission GetMixedMediasFromGallery(MediaPickMultipleCallback callback, MediaType mediaTypes, string title = "") =>
        Pick(callback, "GetMixedMediasFromGallery(" + title + ", " + mediaTypes + ")");

    public static Permission GetImageAndVideoFromGallery(MediaPickMultipleCallback callback, string title = "", string mime = "image/*|video/*") =>
        Pick(callback, "GetImageAndVideoFromGallery(" + title + ", " + mime + ")");

    public static bool CanSelectMultipleMediaTypesFromGallery()
    {
        calls.Add("CanSelectMultipleMediaTypesFromGallery()");
        return canSelectMultipleMediaTypes;
    }

    static Permission Pick(MediaPickMultipleCallback callback, string call)
    {
        calls.Add(call);
        callback?.Invoke(pickedPaths == null ? null : (string[])pickedPaths.Clone());
        return Permission.Granted;
    }
}
