/*
 * Loads a hot-update script assembly (IL.dll, with IL.pdb when available) into an ILRuntime
 * AppDomain and bridges the Unity host to the scripts inside it. Start records the singleton and
 * runs a coroutine that builds the file URLs, reads both files through WWW, loads them into the
 * domain, registers the adaptors and delegate convertors the scripts need, and then creates the
 * script-side Manager and calls its InitManager with this GameObject. Later host events (reward
 * video finish, JSON-driven actions, destruction) are forwarded by name to methods on that Manager
 * instance through the shared appdomain field. Registration has to finish before Manager runs,
 * because script lambdas handed to CLR delegate parameters are converted through it.
 */
using System.Collections;
using System;
using System.IO;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Generated;
using ILRuntime.Runtime.Intepreter;
using SuperSocket.ClientEngine;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.Video;
using Debug = UnityEngine.Debug;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

//这个class除了使用MonoBehaviour以及含有Awake、Start和Update这些方法介入热更流程之外，不应该继承任何其他系统类型
public class ILManager : MonoBehaviour
{
    /// <summary>
    /// Created in the first step of the loading coroutine, which runs synchronously inside
    /// StartCoroutine up to its first yield, so it is non-null once Start returns; the assembly
    /// itself is only loaded some frames later.
    /// </summary>
    public AppDomain appdomain;
    /// <summary>
    /// Hold the in-memory copies of the .dll and .pdb bytes that LoadAssembly reads from; they are
    /// fields, so they stay referenced for the component's lifetime.
    /// </summary>
    private MemoryStream dllStream;
    private MemoryStream pdbStream;
    /// <summary>
    /// Singleton handle assigned in Start, so it stays null until this component's Start has run;
    /// if several instances start, the last one wins.
    /// </summary>
    public static ILManager ins;

    private void Start()
    {
        ins = this;
        StartCoroutine(LoadHotFixAssembly());
    }

    /// <summary>
    /// Script-side instance of the hot-update type named Manager, created in OnHotFixLoaded and
    /// passed as the instance to every forwarding call below.
    /// </summary>
    private ILTypeInstance Manager;

    //调用方法 到热更中
    public void Invoke(string type, string method, object instance, params object[] p)
    {
        // Passes straight through to the domain; instance may be null for static script methods. A
        // call made before the coroutine has loaded the assembly goes to a domain with no script
        // types in it yet.
        appdomain.Invoke(type, method, instance, p);
    }

    IEnumerator LoadHotFixAssembly()
    {
        appdomain = new AppDomain(); //首先实例化ILRuntime的AppDomain，AppDomain是一个应用程序域，每个AppDomain都是一个独立的热更虚拟沙盒

        //接式读取dll、pdb文件，并传到AppDomain中
        
        string parentPath="";
        // Only the Android subfolder is ever used: every load path ends in /Android, whatever
        // platform is running.
        string platform = "Android";
        // useLocalScript picks the copies shipped with the build; otherwise the copies under
        // persistentDataPath are read.
        if (GameManager.ins.useLocalScript)
        {
           
            if (Application.platform==RuntimePlatform.WindowsEditor)
            {
                parentPath = "file://" + Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/Assets")) + "/AssetBundles";
                Debug.Log("使用本地脚本 " + parentPath);
                //相对路径      父文件夹路径强制转化为 AssetBundles  
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                parentPath = "jar:file://" + Application.dataPath + "!/assets/AssetBundles";
                Debug.Log("p2 "+ parentPath);
            }
        }
        else
        {
            //persistentDataPath/AssetBundles/文件夹/
            parentPath = "file://" + Application.persistentDataPath + "/AssetBundles";
               
        }
                       parentPath = parentPath +"/"+ platform;
             
             
           
        Debug.Log("加载 ILPath " + parentPath);
        WWW www = new WWW(parentPath+"/HotFix/IL.dll");
        // Polls once per frame until the request completes, yielding so the main thread keeps
        // running meanwhile.
        while (!www.isDone)
        {
            yield return null;
        }

        // A failed request is only logged; execution goes on with whatever bytes the request
        // returned, and any exception that follows from them is caught below.
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }

        var dll = www.bytes;
        
        // Released before the variable is reused for the .pdb request.
        www.Dispose();
        www = new WWW(parentPath+"/HotFix/IL.pdb");
        while (!www.isDone)
        {
            yield return null;
        }

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }

        // The pdb.Length check in the load call below keeps an empty read from being handed over
        // as symbols.
        var pdb = www.bytes;
        www.Dispose();
        // Everything from stream creation to Manager initialisation sits in one try, so a failure
        // at any of these steps ends in the same user message.
        try
        {
            dllStream = new MemoryStream(dll);
            pdbStream = new MemoryStream(pdb);
            // The symbol stream is handed to ILRuntime only when logging is on or in the Windows
            // editor and a .pdb was read; otherwise null is passed and the .pdb bytes are unused, so
            // script stack traces carry no line information on devices without logging.
            appdomain.LoadAssembly(dllStream,(GameManager.ins.isShowLog || Application.platform == RuntimePlatform.WindowsEditor) && pdb.Length > 0 ? pdbStream : null, new ILRuntime.Mono.Cecil.Pdb.PdbReaderProvider());

            Debug.Log("IL 文件加载完成");
            // Adaptors and convertors are registered before Manager is created, so the script code
            // InitManager runs can already hand lambdas to CLR delegate parameters.
            InitializeILRuntime();
            Debug.Log("IL 初始化完成");
            OnHotFixLoaded();
            Debug.Log("IL 调用热更完成");
        }
        catch (Exception e)
        {
            LocalController.ShowMessage("初始资源包加载失败，需要初始资源才能进入app",2f);
            // With useLocalPrefable set, a second message pointing at the Resources folder is
            // shown after the first one.
            if (GameManager.ins.useLocalPrefable)
            {
                LocalController.ShowMessage("初始资源包加载失败，需要初始资源才能进入app，请确认Resources文件目录是否存在",2f);   

            }
            Debug.Log(e);
            // The exception is rethrown after the message is shown, so the coroutine ends here and
            // InitializeILRuntime and OnHotFixLoaded never run; Manager stays null and later calls
            // into it (OnRewardVideoFinish) go through appdomain.Invoke with a null instance, while
            // OnDestroy skips it.
            throw;
        }
    }

    /// <summary>
    /// Registers what the interpreter needs to cross between script and CLR code: the generated CLR
    /// bindings, the coroutine cross-binding adaptor, and pairs of delegate registrations.
    /// RegisterMethodDelegate and RegisterFunctionDelegate let ILRuntime build Action or Func
    /// wrappers for script methods of a signature; RegisterDelegateConvertor then turns such a
    /// wrapper into the concrete delegate type a CLR API expects, by casting act to that Action or
    /// Func and calling it. Each convertor's cast must match a registered signature, though that
    /// registration may sit anywhere in this method.
    /// </summary>
    void InitializeILRuntime()
    {
        CLRBindings.Initialize(appdomain);
        // Cross-binding adaptors let script types stand in for the CLR type the adaptor wraps; it
        // is registered once per domain.
        appdomain.RegisterCrossBindingAdaptor(new CoroutineAdapter());
        // No method delegate is registered beside this convertor; it relies on the Action<String>
        // registration made further down in this method.
        appdomain.DelegateManager.RegisterDelegateConvertor<NativeGallery.MediaPickCallback>((act) =>
        {
            return new NativeGallery.MediaPickCallback((path) =>
            {
                ((Action<System.String>) act).Invoke(path);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<System.String[]>();
        appdomain.DelegateManager.RegisterDelegateConvertor<NativeGallery.MediaPickMultipleCallback>((act) =>
        {
            return new NativeGallery.MediaPickMultipleCallback((paths) =>
            {
                ((Action<String[]>) act).Invoke(paths);
            });
        });
        // VideoPlayer events: this EventHandler and the FrameReadyEventHandler further down are
        // adapted the same way.
        appdomain.DelegateManager.RegisterMethodDelegate<VideoPlayer>();
        appdomain.DelegateManager.RegisterDelegateConvertor<VideoPlayer.EventHandler>((act) =>
        {
            return new VideoPlayer.EventHandler((source) =>
            {
                ((Action<VideoPlayer>) act).Invoke(source);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Object, EventArgs>();
        appdomain.DelegateManager.RegisterDelegateConvertor<EventHandler>((act) =>
        {
            return new EventHandler((sender, e) =>
            {
                ((Action<System.Object, EventArgs>) act).Invoke(sender, e);
            });
        });
        // WebSocket message and error events, socket async completions and AsyncCallback all
        // follow the same pair pattern, so script handlers can be attached to these networking
        // callbacks.
        appdomain.DelegateManager.RegisterMethodDelegate<System.Object, WebSocket4Net.MessageReceivedEventArgs>();
        appdomain.DelegateManager.RegisterDelegateConvertor<EventHandler<WebSocket4Net.MessageReceivedEventArgs>>((act) =>
        {
            return new EventHandler<WebSocket4Net.MessageReceivedEventArgs>((sender, e) =>
            {
                ((Action<System.Object, WebSocket4Net.MessageReceivedEventArgs>) act).Invoke(sender, e);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Object, SuperSocket.ClientEngine.ErrorEventArgs>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<EventHandler<SuperSocket.ClientEngine.ErrorEventArgs>>((act) =>
            {
                return new EventHandler<SuperSocket.ClientEngine.ErrorEventArgs>((sender, e) =>
                {
                    ((Action<System.Object, SuperSocket.ClientEngine.ErrorEventArgs>) act).Invoke(sender, e);
                });
            });
        appdomain.DelegateManager
            .RegisterFunctionDelegate<System.Object, System.Security.Cryptography.X509Certificates.X509Certificate,
                System.Security.Cryptography.X509Certificates.X509Chain, System.Net.Security.SslPolicyErrors,
                System.Boolean>();
        // Function convertor: the Func's Boolean result is returned to the caller, so the script
        // method decides what this certificate callback returns.
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Net.Security.RemoteCertificateValidationCallback>((act) =>
        {
            return new System.Net.Security.RemoteCertificateValidationCallback((sender, certificate, chain, sslPolicyErrors) =>
            {
                return ((Func<System.Object, System.Security.Cryptography.X509Certificates.X509Certificate, System.Security.Cryptography.X509Certificates.X509Chain, System.Net.Security.SslPolicyErrors, System.Boolean>) act)(sender, certificate, chain, sslPolicyErrors);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Object, System.Net.Sockets.SocketAsyncEventArgs>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<EventHandler<System.Net.Sockets.SocketAsyncEventArgs>>((act) =>
            {
                return new EventHandler<System.Net.Sockets.SocketAsyncEventArgs>((sender, e) =>
                {
                    ((Action<System.Object, System.Net.Sockets.SocketAsyncEventArgs>) act).Invoke(sender, e);
                });
            });
        appdomain.DelegateManager.RegisterMethodDelegate<System.IAsyncResult>();
        appdomain.DelegateManager.RegisterDelegateConvertor<AsyncCallback>((act) =>
        {
            return new AsyncCallback((ar) =>
            {
                ((Action<System.IAsyncResult>) act).Invoke(ar);
            });
        });
        // Each UniWebView delegate type gets its own convertor onto an Action or Func with the
        // same parameter list.
        appdomain.DelegateManager.RegisterMethodDelegate<UniWebView, UniWebViewMessage>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<UniWebView.MessageReceivedDelegate>((act) =>
            {
                return new UniWebView.MessageReceivedDelegate((webView, message) =>
                {
                    ((Action<UniWebView, UniWebViewMessage>) act).Invoke(webView, message);
                });
            });
        appdomain.DelegateManager.RegisterMethodDelegate<UniWebView, String>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<UniWebView.PageStartedDelegate>((act) =>
            {
                return new UniWebView.PageStartedDelegate((webView, url) =>
                {
                    ((Action<UniWebView, System.String>) act).Invoke(webView, url);
                });
            });
        appdomain.DelegateManager.RegisterMethodDelegate<UniWebView, System.Int32, String>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UniWebView.PageFinishedDelegate>((act) =>
        {
            return new UniWebView.PageFinishedDelegate((webView, statusCode, url) =>
            {
                ((Action<UniWebView, System.Int32, String>) act).Invoke(webView, statusCode, url);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<UniWebView, Int32>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<UniWebView.KeyCodeReceivedDelegate>((act) =>
            {
                return new UniWebView.KeyCodeReceivedDelegate((webView, keyCode) =>
                {
                    ((Action<UniWebView, System.Int32>) act).Invoke(webView, keyCode);
                });
            });
        // Reuses the UniWebView, Int32, String method delegate registered for PageFinishedDelegate
        // instead of registering its own.
        appdomain.DelegateManager
            .RegisterDelegateConvertor<UniWebView.PageErrorReceivedDelegate>((act) =>
            {
                return new UniWebView.PageErrorReceivedDelegate((webView, errorCode, errorMessage) =>
                {
                    ((Action<UniWebView, System.Int32, System.String>) act).Invoke(webView, errorCode,
                        errorMessage);
                });
            });
        appdomain.DelegateManager.RegisterFunctionDelegate<UniWebView, Boolean>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<UniWebView.ShouldCloseDelegate>((act) =>
            {
                return new UniWebView.ShouldCloseDelegate((webView) =>
                {
                    return ((Func<UniWebView, System.Boolean>) act).Invoke(webView);
                });
            });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Boolean>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityAction<bool>>((act) =>
        {
            return new UnityAction<bool>((arg0) =>
            {
                ((Action<System.Boolean>) act).Invoke(arg0);
            });
        });
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityAction>((act) =>
        {
            return new UnityAction(() =>
            {
                ((Action) act).Invoke();
            });
        });
        appdomain.DelegateManager.RegisterFunctionDelegate<GameObject, bool>();
        // Predicate convertors let a script lambda be passed where a CLR method asks for a
        // Predicate of that element type; the Boolean result passes through unchanged.
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<GameObject>>((act) =>
        {
            return new System.Predicate<GameObject>((obj) =>
            {
                return ((Func<GameObject, System.Boolean>) act).Invoke(obj);
            });
        });

        appdomain.DelegateManager.RegisterFunctionDelegate<Transform, bool>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<Transform>>((act) =>
        {
            return new System.Predicate<Transform>((obj) =>
            {
                return ((Func<UnityEngine.Transform, System.Boolean>) act).Invoke(obj);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<VideoPlayer, System.Int64>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<UnityEngine.Video.VideoPlayer.FrameReadyEventHandler>((act) =>
            {
                return new UnityEngine.Video.VideoPlayer.FrameReadyEventHandler((source, frameIdx) =>
                {
                    ((Action<UnityEngine.Video.VideoPlayer, System.Int64>) act).Invoke(source, frameIdx);
                });
            });
        appdomain.DelegateManager.RegisterMethodDelegate<Texture2D>();
        appdomain.DelegateManager.RegisterDelegateConvertor<BackTexture2D>((act) =>
        {
            return new BackTexture2D((t2) =>
            {
                ((Action<UnityEngine.Texture2D>) act).Invoke(t2);
            });
        });
        // Lets script code sort collections of script objects with a script comparison: x and y
        // are the ILTypeInstance items and the Int32 follows Comparison's sign rule, e.g. a
        // negative value orders x before y.
        appdomain.DelegateManager.RegisterFunctionDelegate<ILTypeInstance, ILTypeInstance, Int32>();
        appdomain.DelegateManager.RegisterDelegateConvertor<Comparison<ILTypeInstance>>((act) =>
        {
            return new Comparison<ILTypeInstance>((x, y) =>
            {
                return ((Func<ILTypeInstance, ILTypeInstance, Int32>) act)(x, y);
            });
        });
        // Each RegisterAction call adds only the UnityAction<T> convertor; the matching Action<T>
        // method delegate is a separate registration, right after it for long and double and
        // elsewhere in this method for string, int and float.
        RegisterAction<string>();
        RegisterAction<int>();
        RegisterAction<long>();
        appdomain.DelegateManager.RegisterMethodDelegate<long>();
        RegisterAction<double>();
        appdomain.DelegateManager.RegisterMethodDelegate<double>();
        RegisterAction<float>();
        appdomain.DelegateManager.RegisterFunctionDelegate<int, bool>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<int>>((act) =>
        {
            return new System.Predicate<int>((obj) =>
            {
                return ((Func<System.Int32, System.Boolean>) act).Invoke(obj);
            });
        });
        appdomain.DelegateManager.RegisterFunctionDelegate<long, bool>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<long>>((act) =>
        {
            return new System.Predicate<long>((obj) =>
            {
                return ((Func<long, System.Boolean>) act).Invoke(obj);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Int32>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityAction<int>>((act) =>
        {
            return new UnityAction<int>((arg0) =>
            {
                ((Action<int>) act).Invoke(arg0);
            });
        });
        appdomain.DelegateManager.RegisterFunctionDelegate<System.String, System.Boolean>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<System.String>>((act) =>
        {
            return new System.Predicate<String>((obj) =>
            {
                return ((Func<System.String, System.Boolean>) act).Invoke(obj);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Single>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityAction<float>>((act) =>
        {
            return new UnityAction<float>((arg0) =>
            {
                ((Action<float>) act).Invoke(arg0);
            });
        });
        // A function delegate with no convertor: script lambdas of this signature can be created
        // and passed where the Func type itself is expected.
        appdomain.DelegateManager.RegisterFunctionDelegate<System.Int32, System.Int32, System.String>();
        appdomain.DelegateManager.RegisterMethodDelegate<System.String>();
        appdomain.DelegateManager.RegisterFunctionDelegate<System.Reflection.MethodInfo, System.Boolean>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<System.Reflection.MethodInfo>>((act) =>
        {
            return new System.Predicate<System.Reflection.MethodInfo>((obj) =>
            {
                return ((Func<System.Reflection.MethodInfo, System.Boolean>) act).Invoke(obj);
            });
        });

        appdomain.DelegateManager.RegisterMethodDelegate<UnityEngine.EventSystems.PointerEventData>();
        appdomain.DelegateManager
            .RegisterDelegateConvertor<CallBackPointerEventData>((act) =>
            {
                return new CallBackPointerEventData((v2) =>
                {
                    ((Action<UnityEngine.EventSystems.PointerEventData>) act).Invoke(v2);
                });
            });
        appdomain.DelegateManager.RegisterFunctionDelegate<ILRuntime.Runtime.Intepreter.ILTypeInstance, System.Boolean>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Predicate<ILRuntime.Runtime.Intepreter.ILTypeInstance>>((act) =>
        {
            return new System.Predicate<ILRuntime.Runtime.Intepreter.ILTypeInstance>((obj) =>
            {
                return ((Func<ILRuntime.Runtime.Intepreter.ILTypeInstance, System.Boolean>) act).Invoke(obj);
            });
        });
        appdomain.DelegateManager.RegisterMethodDelegate<MyToggle>();
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityAction<MyToggle>>((act) =>
        {
            return new UnityAction<MyToggle>((arg0) =>
            {
                ((Action<MyToggle>)act).Invoke(arg0);
            });
        });
        // ThreadStart and WaitCallback let script code start threads and queue pool work, so the
        // script method then runs off Unity's main thread.
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Threading.ThreadStart>((act) =>
       {
           return new System.Threading.ThreadStart(()  =>
           {
               ((Action)act)();
           });
       });
       appdomain.DelegateManager.RegisterMethodDelegate<System.Object>();
        appdomain.DelegateManager.RegisterDelegateConvertor<System.Threading.WaitCallback>((act) =>
        {
            return new System.Threading.WaitCallback((state) =>
            {
                ((Action<System.Object>)act)(state);
            });
        });
        #region MyRegion

        // Push SDK callbacks: each convertor maps the SDK's callback type onto an Action with the
        // same parameters; the Boolean and String ones reuse method delegates registered earlier.
        appdomain.DelegateManager
            .RegisterMethodDelegate<System.Int32, System.Collections.Hashtable>();
        appdomain.DelegateManager.RegisterDelegateConvertor<com.mob.mobpush.MobPush.OnNotifyCallback>(
            (act) =>
            {
                return new com.mob.mobpush.MobPush.OnNotifyCallback((action, result) =>
                {
                    ((Action<System.Int32, System.Collections.Hashtable>) act).Invoke(action, result);
                });
            });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Int32, System.String[], System.Int32, System.Int32>();
        appdomain.DelegateManager.RegisterDelegateConvertor<com.mob.mobpush.MobPush.OnTagsCallback>(
            (act) =>
            {
                return new com.mob.mobpush.MobPush.OnTagsCallback((action, tags, operation, errorCode) =>
                {
                    ((Action<System.Int32, System.String[], System.Int32, System.Int32>) act)(action,
                        tags, operation, errorCode);
                });
            });
        appdomain.DelegateManager.RegisterMethodDelegate<System.Int32, System.String, System.Int32, System.Int32>();
        appdomain.DelegateManager.RegisterDelegateConvertor<com.mob.mobpush.MobPush.OnAliasCallback>(
            (act) =>
            {
                return new com.mob.mobpush.MobPush.OnAliasCallback((action, alias, operation, errorCode) =>
                {
                    ((Action<System.Int32, System.String, System.Int32,
                        System.Int32>) act)(action, alias, operation, errorCode);
                });
            });
        appdomain.DelegateManager.RegisterDelegateConvertor<com.mob.mobpush.MobPush.OnDemoReqCallback>(
            (act) =>
            {
                return new com.mob.mobpush.MobPush.OnDemoReqCallback(isSuccess =>
                {
                    ((Action<System.Boolean>) act)(isSuccess);
                });
            });
        appdomain.DelegateManager.RegisterDelegateConvertor<com.mob.mobpush.MobPush.OnRegIdCallback>(
            (act) =>
            {
                return new com.mob.mobpush.MobPush.OnRegIdCallback(regId =>
                {
                    ((Action<System.String>) act)(regId);
                });
            });
        appdomain.DelegateManager.RegisterDelegateConvertor<com.mob.mobpush.MobPush.OnBindPhoneNumCallback>(
            (act) =>
            {
                return new com.mob.mobpush.MobPush.OnBindPhoneNumCallback(isSuccess =>
                {
                    ((Action<System.Boolean>) act)(isSuccess);
                });
            });

        #endregion

        #region AssemblyCSharp

        // Runs after all delegate setup; hooks JsonMapper into this domain as CLR redirections, so
        // its calls from script code are routed through them.
        JsonMapper.RegisterILRuntimeCLRRedirection(appdomain);
        #endregion
    }


    /// <summary>
    /// Creates the script Manager with its parameterless constructor and hands it the host
    /// GameObject; it runs only when loading succeeded, and it is the only place Manager gets set.
    /// </summary>
    void OnHotFixLoaded()
    {
        Manager = appdomain.Instantiate("Manager", new object[0]);
        appdomain.Invoke("Manager", "InitManager", Manager, this.gameObject);
    }

    /// <summary>
    /// Forwards the code string unchanged to the script Manager's method of the same name.
    /// </summary>
    public void OnRewardVideoFinish(String code)
    {
        appdomain.Invoke("Manager", "OnRewardVideoFinish", Manager, code);
    }

    /// <summary>
    /// Passes the JsonData object itself rather than a string, so the script side works on data
    /// that is already parsed.
    /// </summary>
    public void InvokeILActionByJsonData(JsonData data)
    {
        appdomain.Invoke("Manager", "InvokeILActionByJsonData", Manager, data);
    }

    /// <summary>
    /// Unity calls this even when loading failed, in which case Manager is null and there is
    /// nothing to tell.
    /// </summary>
    public void OnDestroy()
    {
        if (Manager != null)
            appdomain.Invoke("Manager", "OnDestroy", Manager);
    }


    /// <summary>
    /// Generic helper for the primitive and string types above; only the convertor is added, so for
    /// script lambdas of that type to be created, Action&lt;T&gt; has to be registered as a method
    /// delegate too.
    /// </summary>
    private void RegisterAction<T>()
    {
        appdomain.DelegateManager.RegisterDelegateConvertor<UnityAction<T>>((act) =>
        {
            return new UnityAction<T>((arg0) =>
            {
                ((Action<T>)act)(arg0);
            });
        });
    }

}
