using System;
using System.Net;

public partial class Downloader
{
    /// <summary>
    /// Size in bytes of the remote file: the Content-Length of a HEAD request. -1 when it can't be
    /// had (no answer, an error status, no length given).
    /// </summary>
    public static long GetLength(string url)
    {
        try
        {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "HEAD";
            request.AllowAutoRedirect = true;
            request.Timeout = 10000;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return response.ContentLength >= 0 ? response.ContentLength : -1;
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log("获取文件大小失败 " + url + " " + e.Message);
            return -1;
        }
    }
}
