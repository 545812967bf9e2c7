using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;
using UnityEngine.UI;
using System;

public class UpdateAsset : MonoBehaviour
{
    //服务器地址
    string SVpath1;//测试
    string SVpath2;//正式
    //本地地址
    public string savePath;
    //平台属性
    public string platform;
    //记录时间的变量
    DateTime lastRecordTime;
    Dictionary<string,string> configDic = new Dictionary<string, string>();
    string SV = "";
    public string SVPath = "";
    List<string> loadlist = new List<string>();
    List<string> deletelist = new List<string>();
    public Dictionary<string, List<string>> dic = new Dictionary<string, List<string>>();
    public List<string> needUpdate = new List<string>();
    List<string> needDelete = new List<string>();
    List<string> commonUpdate = new List<string>();
    public List<string> gameUpdate = new List<string>();
    public List<string> sceneUpdate = new List<string>();
    int onceMaxLoad = 3;

    public static UpdateAsset ins;

    int errorCount;
    public VersionConfig versionConfig;
    public UpdateInfo updateInfo;
    long needDownLength;
    long haveDownLength;
    long nowDowningLength;//正在下载的文件大小
    int nowload = 0;
    bool haveError = false;

    public static string serverAddress = "https://assets.example";

    void InitUpdatePath()
    {
        SVpath1 = serverAddress;
        SVpath2 = serverAddress;
    }

    public IEnumerator Init()
    {
        LocalController.UI.notice_t.text = "正在检查资源。。。";

        ins = this;

        InitUpdatePath();

        //根据不同平台设置后缀名
#if UNITY_ANDROID
        //安卓平台
        platform = "Android";
#elif UNITY_IOS
        //苹果平台
        platform = "IOS";
#else
        //默认情况下
        platform = "win";
#endif
        //判断是不是需要解压本地压缩包
        string Version = PlayerPrefs.GetString("StreamAssetsVersion", "");
        if (Version != Application.version)
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
            {
                Debug.Log("当前资源版本 " + Application.version + " 首次进入游戏，解压本地热更资源");
                yield return StartCoroutine(CopyFromStreamToPersion());
                Debug.Log("资源全部解压完成");
            }
        }

        //指向不同平台的ab包路径
        SVpath1 = SVpath1 + "/AssetBundles/" + platform;
        SVpath2 = SVpath2 + "/AssetBundles/" + platform;
        SVPath = SVpath1;
        //本地存储地址
        savePath = Application.persistentDataPath + "/AssetBundles/" + platform;
        Debug.Log("下载地址 " + SVPath);
        Debug.Log("保存地址：" + savePath);
        lastRecordTime = DateTime.Now;
        Debug.Log("开始下载版本文件");

        

        LocalController.UI.notice_t.text = "正在检测更新。。。";
        //下载更新配置文件
        yield return StartCoroutine(LoadUpdateInfo());

        //核对本地/服务器配置，记录需要更新的文件
        yield return StartCoroutine(LoadConfig());
        if (versionConfig == null)
        {
            SureUpdate();
            yield break;
        }
        if (NeedUpdate())
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Application.OpenURL("https://apps.apple.com/cn/app/idAPP_STORE_ID");
            }
            else
            {
                GameManager.ins.androidUpdate.SetUpdate();
            }
               
        }
        else
        {
            Debug.Log("下载完成，用时 " + DateTime.Now.Subtract(lastRecordTime).TotalSeconds+" 准备开始校验文件");
            lastRecordTime = DateTime.Now;

            VerifyFile();

            if (Application.platform == RuntimePlatform.WindowsEditor||Application.platform==RuntimePlatform.OSXEditor)
            {
                SureUpdate();
            }
            else
            {
                int minNotice = 0;//下载文件大小小于此数值，忽略下载提示
                bool updateNotice = false;//是否需要下载提示

                Debug.Log(Application.platform);
                if(Application.platform == RuntimePlatform.Android)
                {
                    minNotice = updateInfo.AndroidMinNotice;
                    updateNotice = updateInfo.AndroidUpdateNotice==1;
                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    minNotice = updateInfo.IOSMinNotice;
                    updateNotice = updateInfo.IOSUpdateNotice == 1;
                }
                else
                {
                    Debug.Log("当做安卓处理 ");
                    minNotice = updateInfo.AndroidMinNotice;
                    updateNotice = updateInfo.AndroidUpdateNotice == 1;
                }
                Debug.Log("是否需要更新提示："+ updateNotice+ " 最小提示大小："+minNotice);

                double fixedLength = Math.Round(needDownLength/1024f/1024f,2);
                if(needDownLength == 0)
                {
                    SureUpdate();
                }
                else if (updateNotice)
                {
                    

                    if (!Directory.Exists(savePath))
                    {
                        LocalController.ShowPopUp("首次进入新纪，需要下载资源：" + LocalMyText.SetBlue(fixedLength.ToString()) + "M，请留意您的流量使用", SureUpdate, Cancel);
                    }
                    else
                    {
                        LocalController.ShowPopUp("有新的资源更新，需要下载资源：" + LocalMyText.SetBlue(fixedLength.ToString()) + "M，请留意您的流量使用", SureUpdate, Cancel);
                    }
                }
                else
                {
                    if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
                    {
                        SureUpdate();
                    }
                    else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
                    {
                        if (!Directory.Exists(savePath)&& needDownLength> minNotice)
                        {
                            LocalController.ShowPopUp("首次进入新纪，需要下载资源：" + LocalMyText.SetBlue(fixedLength.ToString()) + "M，您当前为移动网络，请留意您的流量使用", SureUpdate, Cancel);
                        }
                        else if (needDownLength > minNotice)
                        {                       
                            LocalController.ShowPopUp("本次更新资源较大，需要下载资源：" + LocalMyText.SetBlue(fixedLength.ToString()) + "M，您当前为移动网络，请留意您的流量使用", SureUpdate, Cancel);
                        }
                        else
                        {
                            SureUpdate();
                        }
                    }
                }
            }
        }
    }

    //是否是强更
    private bool NeedUpdate() {
        if (CoreVersion(GameManager.localVersion, versionConfig.minVersion))
        {
            Debug.Log("需要更新");
            return true;
        }
        else
        {
            Debug.Log("无需更新进行之前的安装包删除");
            string fullPath = Application.persistentDataPath + "/game";
            if (Directory.Exists(fullPath))
            {
                Directory.Delete(fullPath, true);
            }
        }
        return false;
    }

    //判断，参考版本低于目标版本，返回true
    public bool CoreVersion(string fromVersion,string targetVersion)
    {
        int fromSmallVersion = 0;
        int targetSmallVersion = 0;

        string[] from = fromVersion.Split(new char[] { '.' });
        if (from.Length > 3)//包含了小版本号
        {
            fromVersion = from[0] + "." + from[1] + "." + from[2];
            fromSmallVersion = int.Parse(from[3]);
        }

        if (string.IsNullOrEmpty(targetVersion))
        {
            targetVersion = "0001.1.1";
        }

        string[] target = targetVersion.Split(new char[] { '.' });
        if (target.Length > 3)//包含了小版本号
        {
            targetVersion = target[0] + "." + target[1] + "." + target[2];
            targetSmallVersion = int.Parse(target[3]);
        }

        DateTime fromTime = Convert.ToDateTime(fromVersion);
        DateTime targetTime = Convert.ToDateTime(targetVersion);

        double difference = fromTime.Subtract(targetTime).TotalDays;

        //0表示相等，>0 ,超出最低版本，小版本00<00
        if (difference > 0)
        {
            Debug.Log("高于最低版，无需更新");
            return false;
        }
        else if (difference == 0)
        {
            if (fromSmallVersion < targetSmallVersion)
            {
                Debug.Log("小版本低于最低版，需要更新");
                return true;
            }
            else if (fromSmallVersion == targetSmallVersion)
            {
                Debug.Log("等于最低版，无需更新");
                return false;
            }
            else
            {
                Debug.Log("小版本高于最低版，无需更新");
                return false;
            }
        }
        else
        {
            Debug.Log("低于最低版，需要更新");
            return true;
        }
    }

    IEnumerator LoadConfig()
    {
        string path = SVPath + "/" + "Version.txt";
        Debug.Log(path);
        UnityWebRequest uw = new UnityWebRequest(path);
        uw.timeout = 10;
        uw.downloadHandler = new DownloadHandlerBuffer();
        yield return uw.SendWebRequest();
        if(!string.IsNullOrEmpty(uw.error))
        {
            errorCount++;
            LocalController.UI.notice_t.text = "当前网络不稳定，下载失败，正在重试。。。";
            Debug.LogError("下载配置文件出错 次数" + errorCount + uw.error);
            if (errorCount<3)
            {
                yield return StartCoroutine(LoadConfig());
            }else
            {
                Debug.Log("连接服务器失败");
            }           
            
        }
        else
        {
            versionConfig = LitJson.JsonMapper.ToObject<VersionConfig>(uw.downloadHandler.text);
            Debug.Log("版本号 : " + versionConfig.targetVersion+"  总资源大小： "+(versionConfig.TotalSize/1024f/1024f));
            GameManager.targetVersion = versionConfig.targetVersion;
            errorCount = 0;
        }
    }

    IEnumerator LoadUpdateInfo()
    {
        string path = SVPath.Replace(platform,"") + "updateInfo.txt";
        Debug.Log(path);
        UnityWebRequest uw = new UnityWebRequest(path);
        uw.timeout = 10;
        uw.downloadHandler = new DownloadHandlerBuffer();
        yield return uw.SendWebRequest();
        if (!string.IsNullOrEmpty(uw.error))
        {
            errorCount++;
            LocalController.UI.notice_t.text = "当前网络不稳定，下载失败，正在重试。。。";

            if (errorCount < 3)
            {
                yield return StartCoroutine(LoadUpdateInfo());
            }
            else
            {
                Debug.Log("连接服务器失败 updateInfo");
                updateInfo = new UpdateInfo();
                errorCount = 0;
            }

        }
        else
        {
            string info = uw.downloadHandler.text.Remove(0, 1);
            updateInfo = LitJson.JsonMapper.ToObject<UpdateInfo>(info);
            if (updateInfo.canPlay==0)//商店版本关闭游戏
            {
                LocalController.ShowPopUp(updateInfo.notice, () => Application.Quit(),null);
                yield return new WaitForSeconds(99999);
            }
            errorCount = 0;
        }
    }

    void SureUpdate()
    {
        LocalController.UI.slider.gameObject.SetActive(false);
        foreach (var file in needDelete)
        {
            Debug.Log("需要删除的文件 " + file);
            File.Delete(savePath + "/" + file);
        }
        if (commonUpdate.Count > 0)
        {
            StartCoroutine(this.WaitAllDown());
        }else
        {
            LocalController.UI.notice_t.text = "正在登陆。。。";
            gameObject.AddComponent<ILManager>();
        }
    }

    IEnumerator WaitDown()
    {
        yield return StartCoroutine(this.DownLoad());

        Debug.Log("下载更新完成用时 "+DateTime.Now.Subtract(lastRecordTime).TotalSeconds);
        gameObject.AddComponent<ILManager>();
    }

    void Cancel()
    {
        Application.Quit();
    }

    #region 下载更新
    private void VerifyFile()
    {
        //目标文件
        string filePath = savePath + "/";
        lastRecordTime = DateTime.Now;

        haveDownLength = needDownLength = 0;
        needUpdate.Clear();
        needDelete.Clear();
        commonUpdate.Clear();
        gameUpdate.Clear();
        sceneUpdate.Clear();

        
        List<string> allFilelist=GetAllFiles(new DirectoryInfo(savePath),"",null);
        
        foreach (var pair in versionConfig.FileInfoDict)
        {
            //pair拿到的是键值对，
            if (!IsUnderSavePath(pair.Key))
            {
                Debug.LogError("文件路径不在资源目录内，忽略 " + pair.Key);
                continue;
            }
            if (!allFilelist.Contains(pair.Key))
            {
                needUpdate.Add(pair.Key);
            }
            else
            {          
                if (MD5Helper.FileMD5(filePath + pair.Key) != pair.Value.MD5)
                {
                    needUpdate.Add(pair.Key);
                }
            }
        }

        //在本地文件库中存在，，在服务器不存在的情况下，需要删除本地文件
        foreach (var item in allFilelist)
        {
            if (!versionConfig.FileInfoDict.ContainsKey(item)&&item!="Version.txt")
            {
                needDelete.Add(item);
            }
        }
        Change();
        Debug.Log("校验文件完成，用时 " + DateTime.Now.Subtract(lastRecordTime).TotalSeconds + " 需要更新的总大小 " + needDownLength/1024+" kb");
        lastRecordTime = DateTime.Now;
    }
    //判断文件是否位于本地资源目录内
    private bool IsUnderSavePath(string name)
    {
        try
        {
            string root = Path.GetFullPath(savePath).TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(savePath + "/" + name);
            return full.StartsWith(root, StringComparison.Ordinal);
        }
        catch (Exception)
        {
            return false;
        }
    }

    //获取所有文件夹
    public List<string> GetAllFiles(DirectoryInfo diSourceDir, string baseDir, List<string> now)
    {
        if (!Directory.Exists(diSourceDir.FullName))
        {
            return new List<string>();
        }
        if (now == null)
        {
            now = new List<string>();
        }
        FileInfo[] fileinfo = diSourceDir.GetFiles();

        foreach (FileInfo file in fileinfo)
        {
            now.Add(baseDir + file.Name);
        }

        DirectoryInfo[] diarr = diSourceDir.GetDirectories();
        foreach (DirectoryInfo di in diarr)
        {
            string curPath = baseDir + di.Name + "/"; ;
            GetAllFiles(di, curPath,now);
        }
        return now;
    }

    private void Change()
    {
        foreach (var item in needUpdate)
        {
            if(item.Contains("game_"))
            {
                gameUpdate.Add(item);
            }
            else if (item.Contains("scene_"))
            {
                sceneUpdate.Add(item);
            }
            else if (item.Contains(".pdb"))
            {
                if (GameManager.ins.isShowLog || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    Debug.Log("需要打印日志，更新.pdb");
                    commonUpdate.Add(item);
                    needDownLength += versionConfig.FileInfoDict[item].Size;
                }
                else { Debug.Log("不需要打印日志，不更新.pdb"); }
            }
            else
            {
                commonUpdate.Add(item);
                needDownLength += versionConfig.FileInfoDict[item].Size;
            }
            
        }
    }
    IEnumerator DownLoad()
    {
        LocalController.UI.notice_t.text = "正在更新资源，请稍候……";
        Debug.LogError("开始下载");
        foreach (var onceName in commonUpdate)
        {
            UnityWebRequest uw = new UnityWebRequest(SVPath + "/" + onceName);
            uw.timeout = 60;
            uw.downloadHandler = new DownloadHandlerBuffer();
            uw.SendWebRequest();
            while (!uw.isDone && string.IsNullOrEmpty(uw.error))
            {
                yield return null;
                //彩色文字
                LocalController.UI.slider.gameObject.SetActive(true);
                long downLength = (long)(uw.downloadProgress * versionConfig.FileInfoDict[onceName].Size);
                float progress = (downLength+haveDownLength) / 1f / needDownLength;
                string c1 = SetColor("1CC32C",((downLength + haveDownLength) / 1024 / 1024f).ToString("0.00") + " MB");
                string c2 = SetColor("FD8A15", (needDownLength / 1024 / 1024f).ToString("0.00") + " MB");

                LocalController.UI.progressparticulars_t.text = "下载进度:  " + c1 + " / " + c2;

                Debug.LogError("当前进度：" + uw.downloadProgress);
                LocalController.UI.slider.value = progress;
                LocalController.UI.jinduText.text = (progress * 100f).ToString("0.00") + "%";
            }
            if (!string.IsNullOrEmpty(uw.error))
            {
                LocalController.UI.notice_t.text = "下载出错，准备重试 ";
                Debug.LogError("下载出错，重试 " + uw.error);
                VerifyFile();
                yield return StartCoroutine(this.DownLoad());
                yield break;
            }
            string fileAllName = savePath + "/" + onceName;
            string fileDir = Directory.GetParent(savePath + "/" + onceName).FullName;
            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }
            //下载完成，判断是否已经有同名文件了
            if (Directory.Exists(fileAllName))//已经存在
            {
                //安装覆盖
                Debug.LogError("删除之前版本冲突的文件夹 " + fileAllName);
                Directory.Delete(fileAllName, true);
            }
            File.WriteAllBytes(savePath + "/" + onceName, uw.downloadHandler.data);
            haveDownLength += uw.downloadHandler.data.Length;
        }
        LocalController.UI.slider.gameObject.SetActive(false);
        foreach (var file in needDelete)
        {
            Debug.Log("需要删除的文件 " + file);
            File.Delete(savePath + "/" + file);
        }
    }

    public static string SetColor(string color,long str)
    {
        return SetColor(color, str.ToString());
    }

    public static string SetColor(string color, string str)
    {
        return "<color=#"+color+">"+ str + "</color>";
    }

    IEnumerator WaitAllDown()
    {
        haveError = false;
        lastRecordTime = DateTime.Now;
        int index = 0;
        LocalController.UI.notice_t.text = "正在更新资源，请稍后。。";
        LocalController.UI.slider.gameObject.SetActive(true);
        do
        {
            yield return new WaitForFixedUpdate();
            if (nowload < onceMaxLoad && index < commonUpdate.Count )
            {
                nowload++;
                StartCoroutine(WaitOnceDown(commonUpdate[index]));
                index++;
            }
            

            string c1 = SetColor("1CC32C", (haveDownLength / 1024 / 1024f).ToString("0.00"));
            string c2 = SetColor("FF3E39", (needDownLength / 1024 / 1024f).ToString("0.00"));
            LocalController.UI.progressparticulars_t.text = "下载进度:  "+ c1 + "MB / " + c2 + "MB";

            float progress = haveDownLength / 1f / needDownLength;
            LocalController.UI.slider.value = progress;
            LocalController.UI.jinduText.text = (progress * 100).ToString("0.00") + "%";
        } while (nowload != 0 || index!= commonUpdate.Count);
        LocalController.UI.slider.gameObject.SetActive(false);

        Debug.Log("下载更新完成用时 " + DateTime.Now.Subtract(lastRecordTime).TotalSeconds);
        if(haveError)
        {
            VerifyFile();
            if(commonUpdate.Count>0)
            {
                Debug.LogError("需要继续下载的文件数量不为0，再次开启下载 当前已用时 "+ DateTime.Now.Subtract(lastRecordTime).TotalSeconds);
                yield return StartCoroutine(this.WaitAllDown());
                yield break;
            }
            else
            {
                Debug.Log("更新后二次校验完成，无再次更新文件");
            }
        }
        LocalController.UI.notice_t.text = "更新完成，正在登陆。。。";
        AssetBundle.UnloadAllAssetBundles(true);
        gameObject.AddComponent<ILManager>();
    }

    IEnumerator WaitShowProgress()
    {
        while (true)
        {
            LocalController.UI.progressparticulars_t.text = "下载进度:  " + (haveDownLength / 1024 / 1024f).ToString("0.00") + " MB / " + (needDownLength / 1024 / 1024f).ToString("0.00") + " MB";
            float progress = haveDownLength / 1f / needDownLength;
            LocalController.UI.slider.value = progress;
            LocalController.UI.jinduText.text = (progress * 100).ToString("0.00") + "%";
            yield return new WaitForFixedUpdate();
        }    
    }
    IEnumerator WaitOnceDown(string onceName, int errorCount = 0)
    {
        if(errorCount>=2)
        {
            Debug.LogError("下载已出错两次，放弃下载");
            nowload--;
            haveError = true;
            yield break;
        }
        else
        {
            Debug.Log("下载: " + SVPath + "/" + onceName);
            UnityWebRequest uw = new UnityWebRequest(SVPath + "/" + onceName);
            uw.timeout = 600;
            uw.downloadHandler = new DownloadHandlerBuffer();

            uw.SendWebRequest();
            long recordLength = 0;
            int stopFrameCount = 0;
            while (!uw.isDone && string.IsNullOrEmpty(uw.error))
            {
                yield return new WaitForFixedUpdate();

                long downLength = (long)(uw.downloadProgress * versionConfig.FileInfoDict[onceName].Size);

                haveDownLength += downLength - recordLength;
                if(recordLength== downLength)
                {
                    stopFrameCount++;
                }
                else
                {
                    stopFrameCount = 0;
                    recordLength = downLength;
                }
                if (stopFrameCount >= 500)
                {
                    LocalController.UI.notice_t.text = "资源：" + onceName + "下载超时，正在重试。。";
                    Debug.LogError("stop下载超时，10秒没新的进度");
                    break;
                }
            }
            if (!string.IsNullOrEmpty(uw.error)  || (long)uw.downloadedBytes != versionConfig.FileInfoDict[onceName].Size)
            {
                errorCount++;
                LocalController.UI.notice_t.text = "下载出错，准备重试 ";
                Debug.LogError("下载出错，重试 " + uw.error+" 下载长度： "+ recordLength.ToString()+" 配置长度 "+ versionConfig.FileInfoDict[onceName].Size);
                haveDownLength -= recordLength;
                uw.Dispose();
                StartCoroutine(WaitOnceDown(onceName, errorCount));
                yield break;
            }
            string fileAllName = savePath + "/" + onceName;
            string fileDir = Directory.GetParent(savePath + "/" + onceName).FullName;
            if (!Directory.Exists(fileDir))
            {
                Directory.CreateDirectory(fileDir);
            }
            //下载完成，判断是否已经有同名文件了
            if (Directory.Exists(fileAllName))//已经存在
            {
                //安装覆盖
                Debug.LogError("删除之前版本冲突的文件夹 " + fileAllName);
                Directory.Delete(fileAllName, true);
            }
            File.WriteAllBytes(savePath + "/" + onceName, uw.downloadHandler.data);
            uw.Dispose();
        }
        nowload--;
    }
    #endregion

    public IEnumerator CopyFromStreamToPersion()
    {
        string platform = "AssetBundles/" + this.platform;
        System.Diagnostics.Stopwatch sp = new System.Diagnostics.Stopwatch();
        sp.Start();
        yield return StartCoroutine(CopyFromStream(platform));
        Debug.Log("用时："+sp.ElapsedMilliseconds+" ms");
        PlayerPrefs.SetString("StreamAssetsVersion", Application.version);

        Debug.Log("复制从Stream 到 Persion成功 " + Application.persistentDataPath);
    }

    IEnumerator CopyFromStream(string platform)
    {
        string streamPath = "";
#if UNITY_ANDROID
        //Application.dataPath 安卓
        streamPath = "jar:file://" + Application.dataPath + "!/assets/";
#elif UNITY_IOS
        //Application.dataPath 苹果
        streamPath = Application.dataPath + "/Raw/";
#endif
        string path = streamPath + (streamPath.EndsWith("/") ? "Version.txt" : "/Version.txt");
        Debug.Log("地址路径：" + path);
        WWW fileWww = new WWW(path);
        yield return fileWww;
        if (!string.IsNullOrEmpty(fileWww.error))
        {
            Debug.LogError("www stream 出错 或不存在 直接退出 "+fileWww.error);
            yield break;
        }

        string fileAllName = Application.persistentDataPath + "/" + platform;
        if (Directory.Exists(fileAllName))//已经存在
        {
            Debug.Log("包含热更资源路径 persistentDataPath，删除");
            Directory.Delete(fileAllName,true);
        }
        VersionConfig versionConfig = LitJson.JsonMapper.ToObject<VersionConfig>(fileWww.text);
        Debug.Log("Stream 版本号 : " + versionConfig.targetVersion + "  总资源大小： " + (versionConfig.TotalSize / 1024f / 1024f));
        int nowCount = 0;
        LocalController.ShowView();
        LocalController.UI.slider.gameObject.SetActive(true);
        LocalController.UI.notice_t.text = "正在解压本地资源，不消耗流量，请稍后。。。";
        LocalController.UI.progressparticulars_t.text = "";
        foreach (var pair in versionConfig.FileInfoDict)
        {
            nowCount++;

            string onePath = streamPath + "/" + pair.Value.File;
#if UNITY_IOS
            //Application.dataPath 苹果
            onePath = "file:///" + onePath;
#endif
            WWW fwww = new WWW(onePath);
            yield return fwww;
            if (string.IsNullOrEmpty(fwww.error))
            {
                LocalController.UI.slider.value = nowCount / 1f / versionConfig.FileInfoDict.Count;
                LocalController.UI.jinduText.text = (LocalController.UI.slider.value * 100).ToString("0.00") + "%";
                string file = Application.persistentDataPath + "/"+ platform +"/" + pair.Value.File;

                //创建文件夹
                string fileDir = Directory.GetParent(file).FullName;
                if (!Directory.Exists(fileDir))
                {
                    Directory.CreateDirectory(fileDir);
                }
                File.WriteAllBytes(file, fwww.bytes);
            }
        }
        LocalController.UI.slider.gameObject.SetActive(false);
        LocalController.UI.notice_t.text = "加载完成！";
    }

    IEnumerator WaitDown(string path, int errorCount,Action<string> finishAct)
    {
        Debug.Log(path);
        UnityWebRequest uw = new UnityWebRequest(path);
        uw.timeout = 10;
        uw.downloadHandler = new DownloadHandlerBuffer();

        uw.SendWebRequest();
        long recordLength = 0;
        int stopFrameCount = 0;
        while (!uw.isDone && string.IsNullOrEmpty(uw.error))
        {
            yield return new WaitForFixedUpdate();

            long downLength = (long)uw.downloadedBytes;
            if (recordLength == downLength)
            {
                stopFrameCount++;
            }
            else
            {
                stopFrameCount = 0;
                recordLength = downLength;
            }
            if (stopFrameCount >= 500)
            {
                LocalController.UI.notice_t.text = "资源：" + path + "下载超时，正在重试。。";
                Debug.LogError("stop下载超时，10秒没新的进度");
                break;
            }
        }
        if (!string.IsNullOrEmpty(uw.error))
        {
            errorCount++;
            LocalController.UI.notice_t.text = "下载出错，准备重试 ";
            haveDownLength -= recordLength;
            yield return StartCoroutine(WaitDown(path, errorCount, finishAct));
        }
        else
        {
            finishAct(path);
        }
    }
}


[RequireComponent(typeof(Text))]
public class LocalMyText
{
    public static string SetColor(string color, string str)
    {
        return "<color=#" + color + ">" + str + "</color>";
    }

    public static string SetGreen(string str)
    {
        return "<color=#" + "1EFF00FF" + ">" + str + "</color>";
    }

    public static string SetGreenDeep(string str)
    {
        return "<color=#" + "00B400FF" + ">" + str + "</color>";
    }

    public static string SetBlue(string str)
    {
        return "<color=#" + "7878FFFF" + ">" + str + "</color>";
    }

    public static string SetYellow(string str)
    {
        return "<color=#" + "FFEB04FF" + ">" + str + "</color>";
    }

    public static string SetGray(string str)
    {
        return "<color=#" + "9F9F9FFF" + ">" + str + "</color>";
    }

    public static string SetRed(string str)
    {
        return "<color=#" + "FF0000FF" + ">" + str + "</color>";
    }

    public static string SetRedShall(string str)
    {
        return "<color=#" + "FF4646FF" + ">" + str + "</color>";
    }

    public static string SetOrange(string str)
    {
        return "<color=#" + "FF6400FF" + ">" + str + "</color>";
    }

    public static string SetWhite(string str)
    {
        return "<color=#" + "FFFFFFFF" + ">" + str + "</color>";
    }

    public static string SetBlack(string str)
    {
        return "<color=#" + "323232FF" + ">" + str + "</color>";
    }

    public static string SetPurple(string str)
    {
        return "<color=#" + "FF00EDFF" + ">" + str + "</color>";
    }

}

public class MYjson
{
    private void Test()
    {
        string json = @"{""a"":2,""b"":""name""}";
        MYjson js = new MYjson(json);
        int a = js.GetInt("a");
        string c = js.GetString("b");
    }

    public Dictionary<string, object> js = new Dictionary<string, object>();
    public string jSType = "null";

    public MYjson(string str)
    {
        if (str.StartsWith("{"))
        {
            jSType = "dic";
            js = new Dictionary<string, object>();
            string dicstr = str.Remove(0, 1);
            dicstr = dicstr.Remove(dicstr.Length - 1);
            string[] kvs = dicstr.Split(',');
            foreach (var item in kvs)
            {
                string[] kv = item.Split(':');
                js[kv[0].Trim(' ', '"')] = kv[1].Trim(' ', '"');
            }
        }
        else if (str.StartsWith("["))
        {
            jSType = "array";
        }
    }

    public string GetString(string key)
    {
        if (jSType != "dic")
        {
            Debug.LogError("类型不对");
            return null;
        }
        if (js.ContainsKey(key))
        {
            return js[key].ToString();
        }
        Debug.LogError("不包含此键");
        return null;
    }

    public int GetInt(string key)
    {
        if (jSType != "dic")
        {
            Debug.LogError("类型不对");
            return -1;
        }
        int a;
        if (js.ContainsKey(key))
        {
            try
            {
                a = int.Parse(js[key].ToString());
            }
            catch (Exception)
            {
                Debug.LogError("转换该类型错误 key："+key);
                a = -1;
            }
        }
        else
        {
            Debug.LogError("不包含此键");
            return -1;
        }
        return a;
    }
}
