/*
 * Acts as the bootstrap singleton that persists across scene loads. Awake publishes the instance,
 * finds the debug and curve objects under the "DontDestroyOnLoad" child and decides whether
 * logging is shown. Start finds the ad and update panels, adds UpdateAsset, and then either adds
 * ILManager for local development or runs the asset update coroutine. It then shows the start
 * video and sets the Android status bar colour. Each frame, Update runs the updateBack hook and
 * drives the splash ad. The rest of the class is gallery and camera test code, Android JNI
 * helpers, and a reflection-based method invoker.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// 初始脚本 需要将本脚本放置与初始位置
/// </summary>
public class GameManager : MonoBehaviour
{
    public static string downloadAddress = "https://www.vendor.example";
    public RenderTexture cameraTexture;
    public static string targetVersion;
    //本地脚本的版本
    public const string localVersion = "2022.8.5";
    //最低热更脚本的版本
    public const string MinVersion = "2022.8.5";

    [HideInInspector]
    public PhoneType phoneType;
    public ABType aBType;

    public bool useLocalPrefable;//本地prefable 用于开发模式
    public bool useLocalScript;//使用本地脚本 用于开发模式
    public bool useLocalIP;//使用本地测试的地址

    [HideInInspector]
    public bool isShowLog;

    [HideInInspector]
    public DebugHelper Helper;
    [HideInInspector]
    public CurveConfig curveConfig;
    /// <summary>
    /// 单例模式 其他脚本 可以使用GameManager.ins来 调二相关方法
    /// </summary>
    public static GameManager ins;

    public static Vector2 screenSize = Vector2.one;

    /// <summary>
    /// These are multicast hooks that Update and FixedUpdate run each frame. Subscribers should use
    /// += so that they do not replace each other.
    /// </summary>
    public Action updateBack;
    public Action fixedUpdateBack;
    [HideInInspector]
    public UpdateAsset updateAsset;

    [HideInInspector]
    public AndroidUpdateUI androidUpdate;

    [HideInInspector]
    public Transform startVideo_t;
    [HideInInspector]
    public LocalADUI localADUI;

    [HideInInspector]
    [Tooltip("状态栏样式")]
    public AndroidStatusBar.States states;

    public void BuildObjectToStreamingAssets()
    {
    }

    void Awake()
    {
        // Keeps this object, and the DontDestroyOnLoad child tree looked up below, alive across
        // scene loads.
        DontDestroyOnLoad(gameObject);
        // Other scripts reading ins in their own Awake may find it unset, because Awake order
        // between objects is not fixed. From Start onward it is set.
        ins = this;

        // FindFormatLocal looks the path up one child at a time. A missing child ends in a
        // NullReferenceException, so both of these objects must exist under this transform.
        Helper = LocalTool.FindFormatLocal(transform, "DontDestroyOnLoad/openLog").GetComponent<DebugHelper>();
        curveConfig = LocalTool.FindFormatLocal(transform, "DontDestroyOnLoad/CurveConfig").GetComponent<CurveConfig>();

        // On phones, all three development flags are forced off whatever the Inspector says, and
        // logging starts off.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            useLocalIP = false;
            useLocalPrefable = false;
            useLocalScript = false;
            isShowLog = false;
        }
        // This check runs after the mobile block, so a stored isShowLog of 1 turns logging back on
        // even on a phone. The PlayerPrefs default of 0 leaves logging off.
        if (Application.platform == RuntimePlatform.WindowsEditor || PlayerPrefs.GetInt("isShowLog",0) == 1)
        {
            Debug.Log("电脑端或管理员记录登陆开启日志打印");
            isShowLog = true;
        }

        Helper.gameObject.SetActive(isShowLog);
        // The helper object and the DebugInfo component both follow the final flag. This object
        // must carry a DebugInfo component, or this line throws.
        GetComponent<DebugInfo>().enabled = isShowLog;
        Debug.Log("平台： " + Application.platform.ToString() + " 是否使用日志 " + isShowLog);
    }
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("是否全屏 "+Screen.fullScreen);
        localADUI = LocalTool.FindFormatLocal(transform, "DontDestroyOnLoad/LocalADUI").GetComponent<LocalADUI>();
        androidUpdate = LocalTool.FindFormatLocal(transform, "DontDestroyOnLoad/AndroidUpdateUI").GetComponent<AndroidUpdateUI>();
        LocalController.ShowMessage("程序启动成功", 0);
        
        // The component is added before the branch below, because WaitStart relies on it for its
        // Init coroutine.
        updateAsset = gameObject.AddComponent<UpdateAsset>();
        // The update download is skipped only when both local flags are on. In that case ILManager
        // is added unless aBType is local, and then neither of the two runs here. Example:
        // useLocalScript true with useLocalPrefable false takes the else branch and runs
        // WaitStart.
        if (useLocalScript && useLocalPrefable)
        {
            if (aBType != ABType.local)
            {
                gameObject.AddComponent<ILManager>();
            }
        }
        else
        {

            StartCoroutine(WaitStart());
        }
        // This lookup must come before SetVideoPlay, which dereferences startVideo_t.
        startVideo_t = LocalTool.FindFormatLocal(transform, "DontDestroyOnLoad/startVideo");

        SetVideoPlay(true);

        
        try
        {
            SetTopStatesColor(0);
        }
        catch (Exception e)
        {
            Debug.Log( "设置颜色失败 "+e);
        }
        
    }

    public void SetVideoPlay(bool Play)
    {
        startVideo_t.gameObject.SetActive(Play);
    }

    public void OnClickXC(int i)
    {
        Debug.Log(" i " + i);
        if (i == 0)
        {
            NativeGallery.GetImagesFromGallery(Test, "图片", "image/*");
        }
        else if (i == 1)
        {
            NativeGallery.GetVideosFromGallery(Test, "视频", "video/*");
        }
        else if (i == 2)
        {
            if (NativeGallery.CanSelectMultipleMediaTypesFromGallery())
                NativeGallery.GetMixedMediasFromGallery(Test, NativeGallery.MediaType.Image | NativeGallery.MediaType.Video, "Select an image or video");
        }
        else if (i == 3)
        {
            NativeGallery.GetImageAndVideoFromGallery(Test, "", "image/*|video/*");
    }
        else
        {
            PhoneCameraManager.Ins().Openalbum(Load, 2);  //测试打开相册。
        }
    }

    void TestOne(string str)
    {
        Debug.Log("收到单张 " + str);
    }
    void Test(string[] paths)
    {
        // A null or empty array means there is nothing to show, so nothing is logged or loaded.
        if (paths == null || paths.Length == 0)
            return;
        Debug.Log( "选择的："+paths.Length);
        foreach (var path in paths)
        {
            Debug.Log(path);
        }
        // Only the first path is shown.
        StartCoroutine(LoadImage(paths[0], LocalTool.FindFormatLocal(transform,"Image/RawImage").GetComponent<RawImage>()));
    }
    IEnumerator LoadImage(string imagePath, RawImage showImage)
    {
        string url = "";
        if (Application.platform == RuntimePlatform.Android)
        {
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
        using (WWW www = new WWW(url))
        {
            // Waits for the download to finish, then for one more fixed update, before reading the
            // result.
            yield return www;
            yield return new WaitForFixedUpdate();
            if (www.error == null)
            {
                Debug.Log("获取到图片的大小   " + www.bytes.Length);
                Texture2D texture = www.texture;
                Debug.Log(1);
                if (showImage != null)
                {
                    showImage.texture = texture;
                }
            }
            else
            {
                Debug.LogError("LoadImage>>>www.error:" + www.error);
            }
            www.Dispose();
        }
    }
    void Load(Texture2D t2)
    {
        Debug.Log( "收到返回 "+t2);
        Debug.Log(t2.name);
        // Routing depends on the suffix of the texture's name. The checks are case-sensitive, so a
        // name ending in ".JPG" matches no branch and is ignored.
        if (t2.name.EndsWith(".jpg") || t2.name.EndsWith(".jpeg") || t2.name.EndsWith(".png"))
        {
            Debug.Log("set ");
            LocalTool.FindFormatLocal(transform, "Image/RawImage").GetComponent<RawImage>().texture = t2;
        }

        if (t2.name.EndsWith(".mp4"))
        {
            var video = LocalTool.FindFormatLocal(transform, "Image/RawImage").GetComponent<VideoPlayer>();
            // The previous render texture is destroyed before a new 400x400 one replaces it, so
            // repeated picks don't pile up textures. The RawImage and the VideoPlayer share the
            // new texture, and the name is played as the video URL.
            if (video.targetTexture != null)
                Destroy(video.targetTexture);
            video.GetComponent<RawImage>().texture = video.targetTexture = new RenderTexture(400, 400, 0);
            
            video.url = t2.name;
            video.Play();
        }
    }

    public void SetTopStatesColor(uint c =0)
    {
        AndroidJavaObject currentActivity;
        try
        {
            AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
            // The lambda runs later on the UI thread, outside this try, so an exception thrown
            // inside it is not caught here.
            currentActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
            {
                currentActivity.Call("SetBarColor", (int)c);
            }));
        }
        catch(Exception e)
        {
            Debug.Log("设置颜色出错 " + e.Message);
        }
       
    }
    void SetF(AndroidStatusBar.States state)
    {
        try
        {
            // The status bar is changed only on Android. The dimmed flag is cleared before the new
            // state is set.
            if (Application.platform == RuntimePlatform.Android)
            {
                AndroidStatusBar.dimmed = false;
                AndroidStatusBar.statusBarState = state;

                Debug.Log("切换状态栏成功 " + state);
            }
        }
        catch (Exception e)
        {
            Debug.Log("切换状态失败 " + e);
        }

    }

    static void runOnAndroidUiThread(string className, Action target)
    {
        // The using blocks dispose the Java references as soon as runOnUiThread returns. That is
        // after target is posted, not after it has run.
        using (var pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (var obj = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
                obj.Call("runOnUiThread", new AndroidJavaRunnable(target));
    }

    void Res(string str)
    {
        Debug.Log("收到：" + str);
    }



    IEnumerator WaitStart()
    {
        yield return StartCoroutine(updateAsset.Init());

    }

    // Update is called once per frame
    void Update()
    {
        updateBack?.Invoke();
        // localADUI is assigned in Start, which runs before the first Update. AdUpdate returns
        // immediately while the ad is hidden.
        localADUI.AdUpdate();
    }

    void FixedUpdate()
    {
        fixedUpdateBack?.Invoke();
    }

    Action back;
    void OnDestroy()
    {
        back?.Invoke();

    }

    public void DeBugLogs(List<int> lists)
    {
        string str = "";
        for (int i = 0; i < lists.Count; i++)
        {
            str += lists[i];
            str += ", ";
        }
        Debug.Log(str);
    }

    public static void SelectObj(GameObject obj)
    {
        Debug.LogError("slect " + obj);
    }
    public string SelectObjTest(GameObject obj )
    {
        Debug.Log("slect " + obj);
        return obj.ToString();
    }




    public void  SetApplicationBrightnessTo(float Brightness)
        {
            AndroidJavaObject Activity;
            try
            {
                AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                Activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
                Activity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    AndroidJavaObject Window = Activity.Call<AndroidJavaObject>("getWindow");
                    AndroidJavaObject LayoutParams = Window.Call<AndroidJavaObject>("getAttributes");
                    LayoutParams.Set<float>("screenBrightness", Brightness);
                    Window.Call("setAttributes", LayoutParams);
                }));
            }
            catch (Exception)
            {
                Debug.LogError("调整亮度失败");
            }
        }

    public T GetInvokeMethod<T>(string assemblyName,string nameSpace,string className,string methodName,object[] paras)
    {

        try
        {

            // Builds an assembly-qualified name, as in "GameManager,Common" for an empty nameSpace.
            Type intType = Type.GetType((string.IsNullOrEmpty(nameSpace) ? "" : nameSpace + ".") + className + "," + assemblyName);
            object intInstance = Activator.CreateInstance(intType, true);

            MethodInfo method = null ;
            if (paras!=null && paras.Length >0)
            {
                Type[] types = new Type[paras.Length];
                for (int i = 0; i < paras.Length; i++)
                {
                    types[i] = paras[i].GetType();
                }
            method = intType.GetMethod(methodName, types );
            }
            else
            {
                // With no arguments, the method is looked up by name alone. That lookup throws
                // when the name is overloaded, and the catch then returns default.
                method =  intType.GetMethod(methodName);
            }
            return (T)method.Invoke(intInstance, paras);
        }
        catch 
        {
            return default;

        }
    }
    void Test()
    {
        Debug.Log("do");
        GetInvokeMethod<string>("Common", "", "GameManager", "SelectObjTest",new object[]{ins.gameObject});
    }
}
