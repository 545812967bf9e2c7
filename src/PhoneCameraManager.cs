/*
 * Bridges to native image pickers on Android. Each open method stores the callback it was given,
 * then calls OpenAlbum or Takephoto on the current Unity activity. It passes a game object name
 * and the name of the method to call back with the result. xiangceRsp takes a file path, loads
 * image files through LoadImage and hands the texture to the stored receivers; Message passes the
 * name straight to the string callback. Receivers are shared fields, so a second open before the
 * first result arrives replaces the first receiver. On other platforms the open methods only log.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
public class PhoneCameraManager : MonoBehaviour
{
    public string gamobjectName = "Canvas";
    private static PhoneCameraManager instance;

    private static PhoneCameraManager ins;

    [HideInInspector]
    public RawImage showImage;
    System.Action showBack;
    BackTexture2D backT2;
    System.Action<string> backPath;
    public static PhoneCameraManager Ins()
    {
        // The instance is created on first use by adding the component to the GameManager's
        // object, so a GameManager must exist in the scene.
        if (ins == null)
        {
            ins = FindObjectOfType<GameManager>().gameObject.AddComponent<PhoneCameraManager>();
        }
        return ins;
    }



    public void openalbum(System.Action showBack, RawImage image)
    {
        {
            showImage = image;
            this.showBack = showBack;
            Debug.Log("点击获取手机相册");
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                // This overload passes no type argument; its result returns to xiangceRsp, which
                // feeds showImage and showBack.
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("OpenAlbum", gamobjectName, "xiangceRsp");
            }
        }
    }
    public void Openalbum(BackTexture2D backT2, int type = 0)
    {
        {
            this.backT2 = backT2;
            Debug.Log("点击获取手机相册");
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                // type is forwarded unchanged as a third argument to the native OpenAlbum.
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("OpenAlbum", gamobjectName, "xiangceRsp", type);
            }
        }
    }
    public void OpenCamera(BackTexture2D backT2)
    {
        {
            this.backT2 = backT2;
            Debug.Log("点击拍照");
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("Takephoto", gamobjectName, "xiangceRsp");
            }
        }
    }
    public void Openalbum(System.Action<string> backPath, int type = 0)
    {
        {
            this.backPath = backPath;
            Debug.Log("点击获取手机相册");
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                // Results for the string-callback overloads come back through Message instead of
                // xiangceRsp.
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("OpenAlbum", gamobjectName, "Message", type);
            }
        }
    }
    public void OpenCamera(System.Action<string> backPath)
    {
        {
            this.backPath = backPath;
            Debug.Log("点击拍照");
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                jc.GetStatic<AndroidJavaObject>("currentActivity").Call("Takephoto", gamobjectName, "Message");
            }
        }
    }

    //IOS获取图片的方式，安卓按路径回调时也走这里
    public void Message(string fileName)
    {
        Debug.Log("IOS获取到的图片名字 = " + fileName);
        // backPath must already be set by an Openalbum or OpenCamera overload that takes a string
        // callback.
        backPath(fileName);
    }

    IEnumerator HttpGetTexture(string url)
    {
        string fileUrl = "file://" + Application.persistentDataPath + "/" + url;
        WWW www = new WWW(fileUrl);//自动的异步加载的方法
        while (!www.isDone)//判断是否加载完毕
        {

        }
        yield return www;
        Debug.Log("设置相册图片" + url);
        if (showImage != null)
        {
            showImage.texture = www.texture;
        }
        Debug.Log("获取到图片的大小   " + www.bytes.Length);
        if (showBack != null)
        {
            showBack();
        }
        www.Dispose();

    }
    //安卓获取图片的方式
    public void xiangceRsp(string imagePath)
    {
        Debug.Log("Android 获取到的图片名字 = " + imagePath);
        // A null path from the native side ends here and nothing is delivered.
        if (imagePath == null)
        {
            return;
        }
        // The suffix match ignores case and has no dot, so both "photo.JPG" and "photo.jpeg" load
        // as images.
        if (imagePath.ToLower().EndsWith("jpg") || imagePath.ToLower().EndsWith("png") || imagePath.ToLower().EndsWith("jpeg"))
        {
            StartCoroutine(LoadImage(imagePath));
        }
        else
        {
            // Any other file still reaches backT2, as a 1x1 placeholder texture whose name carries
            // the path.
            Texture2D t2 = new Texture2D(1, 1);
            t2.name = imagePath;
            backT2(t2);
        }
    }
    IEnumerator LoadImage(string imagePath)
    {
        string url = "";
        if (Application.platform == RuntimePlatform.Android)
        {
            // Android reports an absolute path, while on iOS the name is relative to
            // persistentDataPath; any other platform leaves url empty and only logs an error.
            url = "file://" + imagePath;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url = "file://" + Application.persistentDataPath + "/" + imagePath;
        }
        else
        {
            Debug.LogError("未知平台");
        }


        Debug.Log("加载相册图片" + imagePath);
        WWW www = new WWW(url);//自动的异步加载的方法
        yield return www;
        yield return new WaitForFixedUpdate();
        //判断是否加载完毕
        if (www.error == null)
        {
            Debug.Log("获取到图片的大小   " + www.bytes.Length);
            Texture2D t2 = www.texture;
            Debug.Log(1);
            if (showImage != null)
            {

                showImage.texture = t2;
                // Each receiver is cleared after one delivery, so a later result cannot reach a
                // receiver from an earlier request.
                showImage = null;
            }
            if (showBack != null)
            {
                showBack();
                showBack = null;
            }
            if (backT2 != null)
            {
                // Naming the texture after the path lets backT2 receive the source file along with
                // the image.
                t2.name = imagePath;
                backT2(t2);
                backT2 = null;
            }
        }
        else
        {
            Debug.LogError("LoadImage>>>www.error:" + www.error);
        }
        www.Dispose();
    }
}
