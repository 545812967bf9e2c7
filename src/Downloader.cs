/*
 * Runs the same background-thread, range-resuming transfer as DownLoad, but it always continues
 * from any existing file and uses the URL unchanged. It exposes only progress and a boolean
 * isDone, which is set on success. AndroidUpdateUI polls progress and relies on the callbacks,
 * which run on the worker thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

public partial class Downloader {
    public float progress { get; private set; }
    public bool isDone { get; private set; }

    private bool isStop = false;
    private Thread thread;

    public void DownLoad(string url, string savePath, Action callBack, Action errorBack) {
        isStop = false;
        progress = 0;
        isDone = false;
        // DirectoryInfo is used only to find the target file's parent folder, which is created if
        // missing.
        DirectoryInfo folder = new DirectoryInfo(savePath);
        if (!Directory.Exists(folder.Parent.FullName)) {
            Directory.CreateDirectory(folder.Parent.FullName);
        }
        thread = new Thread(() => {
            FileStream fileStream = new FileStream(savePath, FileMode.OpenOrCreate, FileAccess.Write);
            // Bytes already on disk become the resume point. E.g. with 4194304 of 10485760 bytes
            // saved, the request starts at byte 4194304, and after the next 16384-byte chunk
            // progress is about 0.4016.
            long startPos = fileStream.Length;
            long totalLength = GetLength(url);
            Stream ns = null;
            try {
            // 当前下载位置 小于 总大小  说明下载未完成
            if (startPos < totalLength) {
                // 从文件流最后位置开始写
                fileStream.Seek(startPos, SeekOrigin.Begin);
                // 远程http的网络文件流
                HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
                request.AddRange(startPos);
                ns = request.GetResponse().GetResponseStream();
                // 从远程 写入本地 单次 16k
                byte[] bytes = new byte[16 * 1024];
                int length = ns.Read(bytes, 0, bytes.Length);
                while (length > 0) {
                    // Close sets isStop, which ends the loop after the current chunk; since
                    // progress stays below 1, errorBack then runs.
                    if (isStop) { break; }
                    fileStream.Write(bytes, 0, length);
                    startPos += length;
                    progress = (float)startPos / totalLength;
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
            // Exceptions are logged and fall through to here, so a failed transfer also ends in
            // errorBack rather than escaping the thread.
            if (progress == 1) {
                isDone = true;
                Debug.Log("下载完成 调用方法  " + callBack?.Method.Name);
                callBack?.Invoke();
            } else {
                Debug.LogError("下载出错  " + progress);
                errorBack?.Invoke();
            }

        });
        thread.IsBackground = true;
        thread.Start();
    }

    public void Close() {
        isStop = true;
    }
}
