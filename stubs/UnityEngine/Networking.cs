// Stand-in for the Unity engine's web requests (WWW, WWWForm, UnityEngine.Networking), for running the project's scripts outside Unity.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Networking;

namespace UnityEngine
{
    /// <summary>The old download object: starts at once; coroutines wait on it until it is done.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly Transfer transfer;

        public WWW(string url)
        {
            this.url = url;
            transfer = Transfer.Start(url, "GET", 0, true);
        }

        public string url { get; }
        public bool isDone => transfer.done;
        public string error => transfer.done ? transfer.error : null;
        public byte[] bytes => transfer.done ? transfer.data : Array.Empty<byte>();
        public string text => Encoding.UTF8.GetString(bytes);
        public float progress => transfer.Progress;
        public override bool keepWaiting => !transfer.done;

        /// <summary>A new texture decoded from the bytes each time; not an image gives Unity's 8x8 placeholder.</summary>
        public Texture2D texture
        {
            get
            {
                var tex = new Texture2D(2, 2);
                if (!tex.LoadImage(bytes)) tex = new Texture2D(8, 8);
                return tex;
            }
        }

        /// <summary>Nothing plays audio here: an empty clip.</summary>
        public AudioClip GetAudioClip() => new AudioClip();

        public void Dispose() => transfer.Abort();
    }

    /// <summary>A sound; nothing plays here, so a clip holds nothing.</summary>
    public sealed class AudioClip : Object
    {
        internal AudioClip() { }
    }

    /// <summary>Form fields for a POST; a generated binding names the type, nothing adds fields.</summary>
    public class WWWForm
    {
    }
}

namespace UnityEngine.Networking
{
    /// <summary>
    /// Unity's UnityWebRequest also has responseCode, SetRequestHeader, Abort, Get and upload
    /// handlers; none of them exist here. A request is sent without headers or body, whatever the
    /// method.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        Transfer transfer;

        public UnityWebRequest() : this(null, "GET") { }
        public UnityWebRequest(string url) : this(url, "GET") { }
        public UnityWebRequest(string url, string method)
        {
            this.url = url;
            this.method = method;
        }

        public string url { get; set; }
        public string method { get; set; }
        /// <summary>Seconds for the whole request; 0 means no limit.</summary>
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }

        /// <summary>A POST with an empty body: a form holds no fields here.</summary>
        public static UnityWebRequest Post(string uri, WWWForm form) =>
            new UnityWebRequest(uri, "POST") { downloadHandler = new DownloadHandlerBuffer() };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            if (transfer != null) throw new InvalidOperationException("UnityWebRequest has already been sent; its state cannot be altered");
            var handler = downloadHandler;
            transfer = Transfer.Start(url, method, timeout, handler != null,
                t => handler?.Complete(t.data));
            return new UnityWebRequestAsyncOperation(this);
        }

        public bool isDone => transfer != null && transfer.done;
        public string error => isDone ? transfer.error : null;

        public Result result
        {
            get
            {
                if (!isDone) return Result.InProgress;
                if (transfer.error == null) return Result.Success;
                return transfer.responseCode >= 400 ? Result.ProtocolError : Result.ConnectionError;
            }
        }

        /// <summary>-1 before sending; received / Content-Length while running (0 when the length is unknown); 1 when done.</summary>
        public float downloadProgress => transfer == null ? -1f : transfer.Progress;
        public ulong downloadedBytes => transfer == null ? 0UL : (ulong)Interlocked.Read(ref transfer.received);

        public void Dispose() => transfer?.Abort();
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        internal UnityWebRequestAsyncOperation(UnityWebRequest request) { webRequest = request; }

        public UnityWebRequest webRequest { get; }
        public override bool isDone => webRequest.isDone;
        public override float progress => webRequest.isDone ? 1f : Math.Max(0f, webRequest.downloadProgress);
    }

    /// <summary>Receives the body of a request.</summary>
    public class DownloadHandler : IDisposable
    {
        byte[] received = Array.Empty<byte>();

        public byte[] data => GetData();
        /// <summary>The body as UTF-8; a byte-order mark stays as the first character.</summary>
        public string text => GetText();
        public bool isDone { get; private set; }

        protected virtual byte[] GetData() => received;
        /// <summary>
        /// Always decodes as UTF-8 in this stub. Unity's DownloadHandler uses the charset named in
        /// the response's Content-Type header when there is one.
        /// </summary>
        protected virtual string GetText() => Encoding.UTF8.GetString(GetData() ?? Array.Empty<byte>());

        internal void Complete(byte[] body)
        {
            received = body ?? Array.Empty<byte>();
            isDone = true;
        }

        public virtual void Dispose() { }
    }

    /// <summary>Keeps the whole body in memory.</summary>
    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
    }

    /// <summary>
    /// One real request on a background task: http(s) through a shared HttpClient, file:// and plain absolute
    /// paths through File IO. Error text on failure or HTTP status 400 and above; the data is then empty.
    /// </summary>
    sealed class Transfer
    {
        static readonly HttpClient http = new HttpClient(new SocketsHttpHandler { AllowAutoRedirect = true })
        {
            Timeout = Timeout.InfiniteTimeSpan
        };

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool aborted;
        internal volatile bool done;
        internal string error;
        internal long responseCode;
        internal long received;
        internal long expected = -1;
        internal byte[] data = Array.Empty<byte>();

        internal float Progress
        {
            get
            {
                if (done) return 1f;
                long total = Interlocked.Read(ref expected);
                return total > 0 ? Math.Min(1f, Interlocked.Read(ref received) / (float)total) : 0f;
            }
        }

        internal static Transfer Start(string url, string method, int timeoutSeconds, bool keepData, Action<Transfer> finished = null)
        {
            var t = new Transfer();
            if (timeoutSeconds > 0) t.cancel.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            Task.Run(async () =>
            {
                byte[] result = Array.Empty<byte>();
                try
                {
                    result = await t.Fetch(url ?? "", method ?? "GET", keepData);
                }
                catch (OperationCanceledException)
                {
                    t.error = t.aborted ? "Request aborted" : "Request timeout";
                }
                catch (HttpRequestException e)
                {
                    t.error = "Cannot connect to destination host (" + e.Message + ")";
                }
                catch (Exception e)
                {
                    t.error = e.Message;
                }
                t.data = t.error == null ? result : Array.Empty<byte>();
                try { finished?.Invoke(t); }
                finally { t.done = true; }
            });
            return t;
        }

        internal void Abort()
        {
            if (done) return;
            aborted = true;
            cancel.Cancel();
        }

        async Task<byte[]> Fetch(string url, string method, bool keepData)
        {
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
                return await FetchHttp(url, method, keepData);
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
                return FromFile(url.Substring("file://".Length));
            if (url.Length > 0 && !url.Contains("://") && Path.IsPathRooted(url))
                return FromFile(url);
            throw new Exception("Cannot resolve destination host: unsupported URL '" + url + "'");
        }

        async Task<byte[]> FetchHttp(string url, string method, bool keepData)
        {
            using var request = new HttpRequestMessage(new HttpMethod(method), url);

            using var response = await http.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, cancel.Token);
            responseCode = (long)response.StatusCode;
            Interlocked.Exchange(ref expected, response.Content.Headers.ContentLength ?? -1);

            var kept = new MemoryStream();
            using (var stream = await response.Content.ReadAsStreamAsync(cancel.Token))
            {
                var buffer = new byte[64 * 1024];
                int n;
                while ((n = await stream.ReadAsync(buffer, 0, buffer.Length, cancel.Token)) > 0)
                {
                    if (keepData) kept.Write(buffer, 0, n);
                    Interlocked.Add(ref received, n);
                }
            }
            if (responseCode >= 400)
                error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
            return kept.ToArray();
        }

        byte[] FromFile(string path)
        {
            if (!File.Exists(path))
            {
                var unescaped = Uri.UnescapeDataString(path);
                if (File.Exists(unescaped)) path = unescaped;
                else throw new Exception("Cannot connect to destination host: no file " + path);
            }
            var bytes = File.ReadAllBytes(path);
            Interlocked.Exchange(ref expected, bytes.Length);
            Interlocked.Exchange(ref received, bytes.Length);
            responseCode = 200;
            return bytes;
        }
    }
}
