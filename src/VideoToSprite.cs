/*
 * Steps a VideoPlayer through its frames and captures the screen after each step. Start subscribes
 * LoadFinish and starts WaitDo, which prepares the player and then calls Next every 0.2 seconds to
 * seek to a frame, play and request a capture. Each capture runs in its own coroutine that waits
 * for the end of the frame and reads the whole screen into a texture. Only in the Windows editor
 * is that texture written as a JPG under persistentDataPath.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

//获取视频每一帧图片
public class VideoToSprite : MonoBehaviour
{
    VideoPlayer videoPlayer;
    /// <summary>
    /// Index of the next frame to seek; Next advances it before naming the file, so frame 0 is
    /// saved as 1.jpg.
    /// </summary>
    ulong nowCount;
    long allFrameCount;

    void Start()
    {
        videoPlayer = gameObject.GetComponent<VideoPlayer>();
        videoPlayer.prepareCompleted += LoadFinish;
        Debug.Log(1);
        Debug.Log("第 " + nowCount + " 帧 共 " + videoPlayer.frameCount + " 帧");
        Debug.Log(2);
        StartCoroutine(WaitDo());
    }

    IEnumerator WaitDo()
    {
        // frameCount is zero until the player is prepared, so wait for that first.
        videoPlayer.Prepare();
        while (!videoPlayer.isPrepared)
            yield return null;
        // Saves a frame every 0.2 seconds.
        while (nowCount <= videoPlayer.frameCount)
        {
            yield return new WaitForSeconds(0.2f);
            Next();
        }
        yield break;
    }

    void Next()
    {
        videoPlayer.frame = (long)nowCount;
        videoPlayer.Play();
        nowCount++;
        string path = Application.persistentDataPath + "/videoSprite";
        // The folder is created before the capture coroutine writes into it.
        if (!Directory.Exists(path))
            Directory.CreateDirectory(path);
        Debug.Log("第 " + nowCount + " 帧 共 " + nowCount + " 帧");
        ShareScreen("videoSprite/" + nowCount + ".jpg");
    }

    void LoadFinish(VideoPlayer source)
    {
        allFrameCount = (long)videoPlayer.frameCount;
        Debug.Log("加载完成 " + videoPlayer.frameCount);
    }

    public void ShareScreen(string name = "share.jpg")
    {
        StartCoroutine(CaptureByRect(new Rect(0, 0, Screen.width, Screen.height), Application.persistentDataPath + "/" + name));
    }

    private IEnumerator CaptureByRect(Rect mRect, string mFileName)
    {
        // ReadPixels needs the finished frame, so the capture waits for the end of the frame
        // first.
        yield return new WaitForEndOfFrame();
        Texture2D mScreenshotTex = new Texture2D((int)mRect.width, (int)mRect.height, TextureFormat.RGBA32, true);
        mScreenshotTex.ReadPixels(mRect, 0, 0);
        mScreenshotTex.Apply();
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Encodes at quality 50 on Unity's 1 to 100 JPG scale.
            byte[] imageBytes = mScreenshotTex.EncodeToJPG(50);

            File.WriteAllBytes(mFileName, imageBytes);
            Application.OpenURL(Application.persistentDataPath);
        }

        var width = 180;
        var height = 320;

        Debug.Log("缩略图大小 " + width + "    " + height);

        // The texture is destroyed explicitly because a Texture2D's native memory is not freed
        // when the local variable goes out of scope.
        Destroy(mScreenshotTex);
        yield break;

    }
}
