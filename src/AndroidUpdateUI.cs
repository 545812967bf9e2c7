/*
 * Drives an in-app update for Android: SetUpdate builds the package URL and save path from
 * GameManager, checks the remote size, then starts a Downloader. On local-area networks the
 * download starts at once; on carrier data it starts only after a confirm popup. The Downloader's
 * background thread only flips the isDone and error flags through its callbacks, and Update polls
 * those flags and the progress value on the main thread to refresh the slider, the percentage and
 * the speed text. On success Update calls Apply, which hands the saved file to the current Android
 * activity for installation, and OnDisable stops any running download.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndroidUpdateUI : MonoBehaviour {

    private Slider slider;
    private Text loadSpeed;
    private Text progressText;
    private Text updateContent_t;
    /// <summary>
    /// Remote size in bytes; the speed readout multiplies progress deltas by it.
    /// </summary>
    private long downLoadLength;
    private string downUrl = "";
    private string targetGameName;
    private bool isDone = false;
    /// <summary>
    /// While this is true, Update does nothing. SureUpdate clears it to start polling, and
    /// completion or an error sets it again, so each outcome is handled once.
    /// </summary>
    private bool trigger = true;
    private bool error = false;
    private Downloader http;
    private string savePath;

    private void FindChild() {
        slider = LocalTool.FindFormatLocal(transform, "popUP/Slider").GetComponent<Slider>();
        LocalTool.FindFormatLocal(transform, "popUP/shoudonggengxing").GetComponent<Button>().onClick.AddListener(OnClickShoudong);
        loadSpeed = LocalTool.FindFormatLocal(transform, "popUP/speed").GetComponent<Text>();
        progressText = LocalTool.FindFormatLocal(transform, "popUP/Slider/progresstext").GetComponent<Text>();
        updateContent_t = LocalTool.FindFormatLocal(transform, "popUP/bg/bg/scroll/updateContent").GetComponent<Text>();
    }

    public void SetUpdate() {
        FindChild();
        gameObject.SetActive(true);
        targetGameName = "xj" + GameManager.targetVersion + ".apk";
        downUrl = GameManager.downloadAddress + "/app/" + targetGameName;
        savePath = Application.persistentDataPath + "/app/" + targetGameName;
        Debug.Log("下载地址：" + downUrl + "\n 保存地址：" + savePath);
        Debug.Log("当前网络环境   " + Application.internetReachability.ToString());

        // A size of zero or less stops here, so no download starts and the update text is not
        // filled in.
        downLoadLength = Downloader.GetLength(downUrl);
        if (downLoadLength <= 0) {
            LocalController.ShowMessage("下载失败，下载资源不存在", 99f);
            return;
        }
        // Rounded to whole megabytes for display, e.g. 52428800 bytes gives 50.
        float showlength = Mathf.Round(downLoadLength / 1024f / 1024f);
        Debug.Log("需要下载的大小  " + downLoadLength.ToString() + "b 合计" + showlength.ToString() + "M");
        // When reachability is neither value, for example with no network, no download starts and
        // only the update text is shown.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) {
            SureUpdate();
        } else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) {
            LocalController.ShowPopUp("本次更新大小为：" + showlength.ToString() + "M，您当前为移动网络，请留意您的流量使用", SureUpdate, Cancel);
        }
        updateContent_t.text = UpdateAsset.ins.updateInfo.upInfo;
    }

    private void SureUpdate() {
        Debug.Log("开始下载，下载地址：" + downUrl + "\n 保存地址：" + savePath);
        trigger = false;
        isDone = false;
        error = false;
        http = new Downloader();
        http.DownLoad(downUrl, savePath, LoadLevel, LoadError);
        // Starts the one-second window used by the speed readout in Update.
        lastRecordTime = Time.time;
    }

    /// <summary>
    /// Declining the carrier-data prompt exits the application.
    /// </summary>
    private void Cancel() {
        Application.Quit();
    }

    private void OnDisable() {
        print("OnDisable");
        http?.Close();
    }

    private void LoadLevel() {
        isDone = true;
    }

    private void LoadError() {
        error = true;
    }

    private float lastRecordprogress;
    private float lastRecordTime;

    private void Update() {
        if (!trigger) {
            if (!isDone) {
                slider.value = http.progress;
                progressText.text = (slider.value * 100).ToString("0.0") + "%";
                // An error shows a retry prompt. SureUpdate then creates a new Downloader, which
                // resumes from the bytes already in the file.
                if (error) {
                    LocalController.ShowPopUp("连接失败，重新连接", SureUpdate, null);
                    trigger = true;
                }
                if (Time.time - lastRecordTime > 1) {
                    lastRecordTime = Time.time;
                    float progressDelta = http.progress - lastRecordprogress;
                    lastRecordprogress = http.progress;

                    // Progress gained over the last window times total bytes; e.g. going from 0.30
                    // to 0.32 of 52428800 bytes is 1048576 bytes, shown as 1024k/s.
                    long speed = (long)(progressDelta * downLoadLength);
                    loadSpeed.text = (speed / 1024).ToString() + "k/s";
                }
            } else if (isDone) {
                trigger = true;
                LocalController.ShowMessage("下载完成");
                progressText.text = "100%";
                slider.value = 1;
                Apply();
            }
        }
    }

    public void Apply() {
        string packageName = "com.rendador.nerameta";
        if (System.IO.File.Exists(savePath)) {
            try {
                Debug.Log("开始安装 路径：" + savePath + "  packageName " + packageName);
                if (!System.IO.File.Exists(savePath)) {
                    LocalController.ShowMessage("未找到文件夹 " + savePath);
                }
                // The activity's InstallApk method receives the saved path and the package name;
                // any exception from the Java call is logged rather than thrown.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    activity.Call("InstallApk", savePath, packageName);
            } catch (System.Exception e) {
                Debug.LogError("安装失败  e " + e);
            }
        } else {
            LocalController.ShowMessage("未下载apk");
        }
    }

    public void OnClickShoudong() {
        Application.OpenURL(GameManager.downloadAddress);
    }
}
