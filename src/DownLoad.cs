/*
 * Downloads a URL to a file on a background thread, resuming from the bytes already on disk with
 * an HTTP range request. Callers can poll progress, nowLength and a three-state isDone, and
 * WaitDown wraps the whole transfer as a coroutine. The thread invokes callBack only when progress
 * reaches exactly 1 and errorBack otherwise, including after Close or an exception; both run on
 * that worker thread. GetText reads the finished file as UTF-8 once and caches it until the next
 * Down.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using UnityEngine;

public partial class DownLoad {
    #region Property

    public float progress { get; private set; }
    public long nowLength { get; private set; }
    /// <summary>
    /// 0未下载 -1未下载完 1已下载
    /// </summary>
    public int isDone { get; private set; }

    #endregion

    #region Field

    /// <summary>
    /// Set by Close and checked between 16 KB chunks; the thread then stops early and reports an
    /// error.
    /// </summary>
    private bool isStop = false;
    private Thread thread;
    private string savePath;
    private string error;
    private string txt;

    #endregion

    public void Down(string url, string savePath, Action callBack, Action errorBack, bool canContinue = false) {
        isStop = false;
        progress = 0;
        isDone = 0;
        thread = null;
        this.savePath = savePath;
        txt = null;
        error = null;
        string parent = Directory.GetParent(savePath).FullName;
        // Without canContinue, any old file is removed, so the transfer starts from byte zero.
        if (!canContinue && File.Exists(savePath)) {
            File.Delete(savePath);
        }
        if (!Directory.Exists(parent)) {
            Debug.Log("创建父级目录 " + parent);
            Directory.CreateDirectory(parent);
        }
        thread = new Thread(() => {
            FileStream fileStream = new FileStream(savePath, FileMode.OpenOrCreate, FileAccess.Write);
            nowLength = fileStream.Length;
            // The current time is appended as an extra query value, so each size request and data
            // request uses a different URL.
            long totalLength = GetLength(url + (url.Contains("?") ? "&" : "?") + DateTime.Now.ToString());
            Stream ns = null;
            try {
            // 当前下载位置 小于 总大小  说明下载未完成
            if (nowLength < totalLength) {
                // 从文件流最后位置开始写
                fileStream.Seek(nowLength, SeekOrigin.Begin);
                // 远程http的网络文件流
                HttpWebRequest request = WebRequest.Create(url + (url.Contains("?") ? "&" : "?") + DateTime.Now.ToString()) as HttpWebRequest;
                request.AllowAutoRedirect = true;
                request.AddRange(nowLength);
                ns = request.GetResponse().GetResponseStream();
                // 从远程 写入本地 单次 16k
                byte[] bytes = new byte[16 * 1024];
                int length = ns.Read(bytes, 0, bytes.Length);
                while (length > 0) {
                    if (isStop) { break; }
                    fileStream.Write(bytes, 0, length);
                    nowLength += length;
                    // Equal byte counts give exactly 1, which is what the success check after the
                    // loop requires.
                    progress = (float)nowLength / totalLength;
                    length = ns.Read(bytes, 0, bytes.Length);
                }
                ns.Close();
                ns.Dispose();
            } else if (totalLength != -1) {
                progress = 1f;
            } else if (totalLength == -1) {
                progress = 0;
            }
            } catch (Exception e) {
                Debug.Log("下载失败 " + e.Message);
            } finally {
                ns?.Close();
            }
            fileStream.Close();
            fileStream.Dispose();
            if (progress == 1) {
                isDone = 1;
                callBack?.Invoke();
            } else {
                isDone = -1;
                Debug.LogError("下载出错  " + progress);
                errorBack?.Invoke();
            }
        });
        thread.IsBackground = true;
        thread.Start();
    }

    public IEnumerator WaitDown(string url, string savePath, Action callBack, Action errorBack, bool canContinue = false) {
        Down(url, savePath, callBack, errorBack, canContinue);
        // Polls once per fixed update until the thread sets isDone to 1 or -1.
        while (isDone == 0) {
            yield return new WaitForFixedUpdate();
        }
    }

    public string GetText() {
        try {
            // Down clears txt, so a new download is read again; an IOException returns null.
            if (txt == null) {
                FileStream fs = new FileStream(savePath, FileMode.Open);
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, (int)fs.Length);
                fs.Close();
                txt = Encoding.UTF8.GetString(bytes);
            }
            return txt;
        } catch (IOException e) {
            Debug.Log("读取失败 " + e);
            return null;
        }
    }

    public void Close() {
        isStop = true;
    }
}
