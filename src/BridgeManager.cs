/*
 * Bridges Unity to the native Android activity. A lazily created component holds the activity in a
 * static field and forwards calls to it by name, while AndroidCallBack receives strings from the
 * native side and hands JSON ones to ILManager for dispatch. Clipboard copying is a separate
 * static path that works without the instance. Ins must be read before any SDKCall or
 * CallOnThread, because only that getter sets the activity reference.
 */
using UnityEngine;

/// <summary>
/// 接 Android/iOS 原生平台，回调
/// </summary>
public class BridgeManager : MonoBehaviour
{
    /// <summary>
    /// 安卓操作对象
    /// </summary>
    static AndroidJavaObject AJ;

    /// <summary>
    /// 粘贴至剪切板
    /// </summary>
    public static void CopyToClipboard(string content)
    {
        // The Windows player and editor use Unity's own copy buffer, and Android calls the
        // activity's CopyClip method. On any other platform nothing is copied.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            GUIUtility.systemCopyBuffer = content;
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass jc1 = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject activity = jc1.GetStatic<AndroidJavaObject>("currentActivity"))
                activity.Call("CopyClip", content);
        }
    }


    static BridgeManager ins;

    public static BridgeManager Ins
    {
        get
        {
            if (ins == null)
            {
                Debug.Log("初始化安卓 bridge sdk");

                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    AJ = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");//获取安卓上下文对象
                }
                // The component is attached to GameManager's object rather than created with new,
                // so GameManager.ins must already exist on first access.
                ins = GameManager.ins.gameObject.AddComponent<BridgeManager>();//自动挂物体
            }
            return ins;
        }
    }
    /// <summary>
    /// 调用Android端方法
    /// </summary>
    /// <param name="method">方法名</param>
    /// <param name="param">方法中的参数</param>
    public void SDKCall(string method, params object[] param)
    {
        try
        {
            Debug.Log("unity开始调用安卓:" + method);
            AJ.Call(method, param);
            Debug.Log("unity调用安卓结束");
        }
        catch (System.Exception e)
        {
            Debug.LogError("调用安卓出错 " + e);
        }

    }
    /// <summary>
    /// 调用Android端方法
    /// </summary>
    /// <typeparam name="T">返回值类型，如果没有可用object代替</typeparam>
    /// <param name="method">方法名</param>
    /// <param name="param">方法中的参数</param>
    /// <returns></returns>
    public T SDKCall<T>(string method, params object[] param)
    {
        Debug.Log("调用安卓方法： " + method);
        try
        {
            return AJ.Call<T>(method, param);
        }
        catch (System.Exception e)
        {
            Debug.LogError("调用安卓sdk出错，调用方法： " + method + " 错误内容：" + e);
            // Unlike the void overload, this one logs a failure and then rethrows it with its
            // original stack trace, so callers must handle it.
            throw;
        }
    }

    /// <summary>
    /// 调用Android UI线程中的方法
    /// </summary>
    public void CallOnThread(string method, params object[] param)
    {
        try
        {
            Debug.Log("安卓平台调用: " + method);

            AJ.Call("runOnUiThread", new AndroidJavaRunnable(
            () =>
            {
                AJ.Call(method, param);
            }));

        }
        catch (System.Exception e)
        {
            Debug.LogError("调用失败 " + e);
        }
    }


    /// <summary>
    /// 安卓回调函数，此处也可以添加 如 video播放完成播放下一个视频，听写完成播放下一段音频.......
    /// </summary>
    public void AndroidCallBack(string content)
    {
        Debug.Log("收到安卓返回 " + content);

        // Only strings starting with "{" are treated as JSON, and any other content is just logged
        // and ignored. Parse or dispatch errors are logged by message only.
        if (content.StartsWith("{"))
        {
            try
            {
                JsonData data = JsonData.GetJson(content);
                ILManager.ins.InvokeILActionByJsonData(data);
            }
            catch (System.Exception e)
            {
                Debug.Log("安卓返回处理错误 " + e.Message);
            }
        }
    }


}
