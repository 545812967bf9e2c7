/*
 * Wraps the current Unity Android activity in a lazily created shared instance. It forwards method
 * calls to that activity by name, either directly on the calling thread or posted to the Android
 * UI thread. Any exception is logged instead of being passed to the caller.
 */
using UnityEngine;

public class AndroidTool : MonoBehaviour
{
    AndroidJavaObject jo;
    static AndroidTool ins;
    public static AndroidTool Ins
    {
        get
        {
            // The instance is built on first access, and its constructor looks up the activity at
            // that moment.
            if (ins == null)
                ins = new AndroidTool();
            return ins;
        }
    }

    /// <summary>
    /// unity与java交互api
    /// </summary>
    public AndroidTool()
    {
        using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            jo = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");//获取安卓上下文对象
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
            Debug.LogError("unity开始调用安卓");
            jo.Call(method, param);
            Debug.LogError("unity调用安卓结束");
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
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

        try
        {
            // If the Java call throws, the catch logs it and execution falls through to return
            // default(T), for example 0 for int or null for string.
            return jo.Call<T>(method, param);
        }
        catch (System.Exception e)
        {
            Debug.LogError(e);
        }
        return default(T);

    }

    /// <summary>
    /// 调用Android UI线程中的方法
    /// </summary>
    public void CallOnThread(string method, params object[] param)
    {
        try
        {
            // Only the posting of the runnable is inside this try. The lambda runs later on the UI
            // thread, so an exception thrown there is not caught here.
            jo.Call("runOnUiThread", new AndroidJavaRunnable(
        () =>
        {
            jo.Call(method, param);
        }));

        }
        catch (System.Exception e)
        {
            Debug.LogError("调用失败 " + e);
        }
    }
}
