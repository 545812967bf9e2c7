/*
 * Provides static helpers: a slash-separated child lookup that the other classes rely on, and two
 * ways to estimate the height of the Android on-screen keyboard through JNI calls on Unity's
 * activity.
 */
using UnityEngine;

public static class LocalTool
{
    /// <summary>
    /// Walks the path with Transform.Find, one name at a time. "DontDestroyOnLoad/openLog" finds
    /// the child DontDestroyOnLoad, then that child's child openLog. A missing last name returns
    /// null, and a missing earlier name throws a NullReferenceException on the next step.
    /// </summary>
    public static Transform FindFormatLocal(this Transform transform, string path)
    {
        string[] names = path.Split('/');
        Transform t = transform;
        foreach (var name in names)
        {
            t = t.Find(name);
        }

        return t;
    }



    /// <summary>
    /// 输入法高度(键盘高度) 返回键盘高度）
    /// </summary>
    /// <returns></returns>
    public static int AndroidGetKeyboardHeight()
    {
        //获取Unity平台
        if(Application.platform != RuntimePlatform.Android)
        {
            // Off Android this always returns 0. On Android the result is the screen height minus
            // the height of the visible display frame: 2400 - 1600 gives 800.
            return 0;
        }
        using AndroidJavaClass unityPlay = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject curActivity = unityPlay.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject relativeLayout = curActivity.Get<AndroidJavaObject>("mUnityPlayer").Call<AndroidJavaObject>("getView");
        using AndroidJavaObject javaObject = new AndroidJavaObject("android.graphics.Rect");
        relativeLayout.Call("getWindowVisibleDisplayFrame", javaObject);
        return Screen.height - javaObject.Call<int>("height"); // 返回键盘高度
    }

    public static int GetKeyboardHeight()
    {
        AndroidJavaObject relativeLayout,contentParent;
        int realHeight, height;
        using (AndroidJavaClass unityPlay = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            var curActivity = unityPlay.GetStatic<AndroidJavaObject>("currentActivity");
            var unityPlayer = curActivity.Get<AndroidJavaObject>("mUnityPlayer");
            relativeLayout = unityPlayer.Call<AndroidJavaObject>("getView");
            contentParent = unityPlayer.Get<AndroidJavaObject>("b");
            if (relativeLayout == null || contentParent == null)
            {
                return 0;
            }

            realHeight = 0;
            var decorView = contentParent.Call<AndroidJavaObject>("getWindow").Call<AndroidJavaObject>("getDecorView");
            if (decorView != null)
            {
                realHeight = decorView.Call<int>("getHeight");
            }
        }
        // relativeLayout is still used here, after the first using block has ended, because only
        // the UnityPlayer class reference was disposed there.
        using (AndroidJavaObject rect = new AndroidJavaObject("android.graphics.Rect"))
        {
            relativeLayout.Call("getWindowVisibleDisplayFrame", rect);
            height = Display.main.systemHeight - rect.Call<int>("height") + realHeight;
        }
        return height; // 返回键盘高度
    }
}
