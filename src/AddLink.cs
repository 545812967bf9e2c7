using UnityEngine;
using ILRuntime.Mono.Cecil.Pdb;
using ILRuntime.Mono.Cecil;
using System.Threading;
using ILRuntime.Runtime.Enviorment;

#region 解决热更工程和实际工程引用关系上不一样 导致的问题   所有在 unity上存储的类型 需要在这里提及一遍+
public class AddLink
{
    bool resolve;
    /// <summary>
    /// The resolve field starts at its default of false, so a plain new AddLink() leaves the thread
    /// pool, camera and canvas unchanged.
    /// </summary>
    public AddLink()
    {
        if (resolve)
        {
            AddWWWAudioClip();
        }
    }

    void AddWWWAudioClip()
    {
        //浏览器设置最大线程数
        int actual = 0;
        int all = 0;

        //系统可以接受同时处理的异步I/O请求数目
        ThreadPool.GetMaxThreads(out actual, out all);
        //更改线程池的最小线程数
        ThreadPool.GetMinThreads(out actual, out all);
        ThreadPool.SetMaxThreads(actual, all);
        ThreadPool.SetMinThreads(actual, all);

        //浏览器相机变成非正交模式
        GameObject.Find("").GetComponent<Camera>().orthographic = false;
       GameObject.Find("").GetComponent<Canvas>().worldCamera = null;



        WWW www = new WWW("");
        while (www.isDone)
        {
        }
        www.GetAudioClip();
    }
}
#endregion
