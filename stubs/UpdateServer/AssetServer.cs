// Stand-in for the app's asset/app download server: serves a content folder over HTTP on 127.0.0.1 and writes its Version.txt and updateInfo.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UpdateServer
{
    /// <summary>
    /// What the server writes into Version.txt and updateInfo.txt, and how it answers.
    /// The defaults describe an open server whose versions match the app (2022.8.5): no forced update.
    /// </summary>
    public sealed class AssetServerOptions
    {
        // Version.txt
        public string TargetVersion = "2022.8.5";
        public string MinVersion = "2022.8.5";

        // updateInfo.txt (the UpdateInfo fields)
        public string UpInfo = "每次更新的内容";
        public string Notice = "服务器维护中，维护时间：6：00 - 8：00";
        public int CanPlay = 1;
        public int AndroidUpdateNotice;
        public int AndroidMinNotice = 1024 * 10;
        public int IOSUpdateNotice;
        public int IOSMinNotice = 1024 * 10;

        /// <summary>One line per request goes here; null is silent.</summary>
        public TextWriter Log;

        /// <summary>Slows each response body to about this many bytes a second (0 = as fast as possible).</summary>
        public long BytesPerSecond;
    }

    /// <summary>
    /// Serves <see cref="ContentRoot"/> at <see cref="Url"/> (http://127.0.0.1:PORT) with GET, HEAD and "bytes=N-" ranges.
    /// The client asks for Url + "/AssetBundles/updateInfo.txt", Url + "/AssetBundles/Android/Version.txt",
    /// Url + "/AssetBundles/Android/&lt;file&gt;" and Url + "/app/xj&lt;targetVersion&gt;.apk".
    /// </summary>
    public sealed class AssetServer : IDisposable
    {
        readonly TcpListener listener;
        readonly CancellationTokenSource stop = new CancellationTokenSource();
        readonly List<TcpClient> clients = new List<TcpClient>();
        readonly List<string> requests = new List<string>();
        readonly object logLock = new object();
        readonly Task acceptLoop;

        public string ContentRoot { get; }
        public AssetServerOptions Options { get; }
        public int Port { get; }
        /// <summary>"http://127.0.0.1:PORT", no trailing slash.</summary>
        public string Url { get; }

        /// <summary>
        /// Given the decoded request path (e.g. "/AssetBundles/Android/Version.txt"), returns an HTTP status to answer
        /// with instead of the file (empty body), or 0 to serve normally. Lets a test make requests fail.
        /// </summary>
        public Func<string, int> StatusFor { get; set; }

        /// <summary>Writes the version files, then starts listening on a free port.</summary>
        public AssetServer(string contentRoot, AssetServerOptions options = null)
        {
            ContentRoot = Path.GetFullPath(contentRoot).TrimEnd(Path.DirectorySeparatorChar);
            Options = options ?? new AssetServerOptions();
            WriteVersionFiles();

            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Url = "http://127.0.0.1:" + Port.ToString(CultureInfo.InvariantCulture);
            Write("[UpdateServer] serving " + ContentRoot + " at " + Url);
            acceptLoop = Task.Run(AcceptLoop);
        }

        /// <summary>The requests answered so far, each "METHOD path status" (path without the query).</summary>
        public IReadOnlyList<string> Requests
        {
            get { lock (requests) { return requests.ToArray(); } }
        }

        #region content

        /// <summary>
        /// (Re)writes AssetBundles/Android/Version.txt from the files under AssetBundles/Android (Version.txt excluded)
        /// and AssetBundles/updateInfo.txt from <see cref="Options"/>. Call again after changing the folder or the options.
        /// </summary>
        public void WriteVersionFiles()
        {
            string android = Path.Combine(ContentRoot, "AssetBundles", "Android");
            Directory.CreateDirectory(android);

            var names = new List<string>();
            foreach (string file in Directory.GetFiles(android, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(android, file).Replace('\\', '/');
                if (rel != "Version.txt")
                {
                    names.Add(rel);
                }
            }
            names.Sort(StringComparer.Ordinal);

            long total = 0;
            var json = new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            using (var ms = new MemoryStream())
            {
                using (var w = new Utf8JsonWriter(ms, json))
                {
                    w.WriteStartObject();
                    w.WriteString("targetVersion", Options.TargetVersion);
                    w.WriteString("minVersion", Options.MinVersion);
                    var sizes = new List<long>();
                    foreach (string rel in names)
                    {
                        long size = new FileInfo(Path.Combine(android, rel)).Length;
                        sizes.Add(size);
                        total += size;
                    }
                    w.WriteNumber("TotalSize", total);
                    w.WriteStartObject("FileInfoDict");
                    for (int i = 0; i < names.Count; i++)
                    {
                        w.WriteStartObject(names[i]);
                        w.WriteString("File", names[i]);
                        w.WriteString("MD5", FileMD5(Path.Combine(android, names[i])));
                        w.WriteNumber("Size", sizes[i]);
                        w.WriteEndObject();
                    }
                    w.WriteEndObject();
                    w.WriteEndObject();
                }
                File.WriteAllBytes(Path.Combine(android, "Version.txt"), ms.ToArray());
            }

            using (var ms = new MemoryStream())
            {
                // The client drops the first character of this file, so it starts with a UTF-8 byte order mark.
                ms.Write(Encoding.UTF8.GetPreamble());
                using (var w = new Utf8JsonWriter(ms, json))
                {
                    w.WriteStartObject();
                    w.WriteString("upInfo", Options.UpInfo);
                    w.WriteString("notice", Options.Notice);
                    w.WriteNumber("canPlay", Options.CanPlay);
                    w.WriteNumber("AndroidUpdateNotice", Options.AndroidUpdateNotice);
                    w.WriteNumber("AndroidMinNotice", Options.AndroidMinNotice);
                    w.WriteNumber("IOSUpdateNotice", Options.IOSUpdateNotice);
                    w.WriteNumber("IOSMinNotice", Options.IOSMinNotice);
                    w.WriteEndObject();
                }
                File.WriteAllBytes(Path.Combine(ContentRoot, "AssetBundles", "updateInfo.txt"), ms.ToArray());
            }
            Write("[UpdateServer] Version.txt: " + names.Count + " files, " + total + " bytes, target " + Options.TargetVersion + ", min " + Options.MinVersion);
        }

        /// <summary>Lowercase hex MD5 of a whole file, as the client's MD5Helper.FileMD5 gives it.</summary>
        public static string FileMD5(string path)
        {
            using (var s = File.OpenRead(path))
            {
                return Convert.ToHexStringLower(MD5.HashData(s));
            }
        }

        /// <summary>
        /// Copies a built script package (IL.dll and, when present, the IL.pdb beside it) to
        /// &lt;contentRoot&gt;/AssetBundles/Android/HotFix/IL.dll and IL.pdb. Call before creating the server
        /// (or call <see cref="WriteVersionFiles"/> after).
        /// </summary>
        public static void PlaceHotFix(string contentRoot, string ilDllPath)
        {
            if (!File.Exists(ilDllPath))
            {
                throw new FileNotFoundException("script package not found (build stubs/HotFix first)", ilDllPath);
            }
            string dir = Path.Combine(contentRoot, "AssetBundles", "Android", "HotFix");
            Directory.CreateDirectory(dir);
            File.Copy(ilDllPath, Path.Combine(dir, "IL.dll"), true);
            string pdb = Path.ChangeExtension(ilDllPath, ".pdb");
            if (File.Exists(pdb))
            {
                File.Copy(pdb, Path.Combine(dir, "IL.pdb"), true);
            }
        }

        /// <summary>
        /// Same, from the HotFix folder of the running program's output, where stubs/HotFix/HotFix.targets
        /// copies the package for the projects that import it.
        /// </summary>
        public static void PlaceHotFix(string contentRoot)
        {
            PlaceHotFix(contentRoot, Path.Combine(AppContext.BaseDirectory, "HotFix", "IL.dll"));
        }

        /// <summary>
        /// Writes a placeholder app package at &lt;contentRoot&gt;/app/xj&lt;version&gt;.apk, the file a forced update
        /// downloads. It must not be empty: the client treats a length of 0 as "not there".
        /// </summary>
        public static string PlaceApk(string contentRoot, string version, int size = 4096)
        {
            string path = Path.Combine(contentRoot, "app", "xj" + version + ".apk");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var bytes = new byte[size];
            for (int i = 0; i < size; i++)
            {
                bytes[i] = (byte)(i % 251);
            }
            File.WriteAllBytes(path, bytes);
            return path;
        }

        #endregion

        #region http

        async Task AcceptLoop()
        {
            while (!stop.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync(stop.Token);
                }
                catch (Exception)
                {
                    return;
                }
                lock (clients)
                {
                    clients.Add(client);
                }
                _ = Task.Run(() => ServeConnection(client));
            }
        }

        async Task ServeConnection(TcpClient client)
        {
            try
            {
                client.NoDelay = true;
                NetworkStream stream = client.GetStream();
                byte[] buf = new byte[8192];
                int filled = 0;
                while (!stop.IsCancellationRequested)
                {
                    int end;
                    while ((end = HeaderEnd(buf, filled)) < 0)
                    {
                        if (filled == buf.Length)
                        {
                            if (buf.Length >= 65536)
                            {
                                return;
                            }
                            Array.Resize(ref buf, buf.Length * 2);
                        }
                        int n = await stream.ReadAsync(buf.AsMemory(filled, buf.Length - filled), stop.Token);
                        if (n == 0)
                        {
                            return;
                        }
                        filled += n;
                    }
                    string head = Encoding.Latin1.GetString(buf, 0, end);
                    int used = end + 4;
                    Buffer.BlockCopy(buf, used, buf, 0, filled - used);
                    filled -= used;

                    string[] lines = head.Split("\r\n");
                    string[] first = lines[0].Split(' ');
                    if (first.Length != 3)
                    {
                        await SendEmpty(stream, 400, false);
                        return;
                    }
                    var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 1; i < lines.Length; i++)
                    {
                        int colon = lines[i].IndexOf(':');
                        if (colon > 0)
                        {
                            headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                        }
                    }

                    // The client sends GET and HEAD only, so there is no request body to read.
                    headers.TryGetValue("Connection", out string connection);
                    bool keepAlive = !string.Equals(connection, "close", StringComparison.OrdinalIgnoreCase);

                    if (!await Respond(stream, first[0], first[1], headers, keepAlive))
                    {
                        return;
                    }
                }
            }
            catch (Exception)
            {
                // The client went away or the server is stopping.
            }
            finally
            {
                lock (clients)
                {
                    clients.Remove(client);
                }
                client.Dispose();
            }
        }

        static int HeaderEnd(byte[] buf, int filled)
        {
            for (int i = 0; i + 3 < filled; i++)
            {
                if (buf[i] == '\r' && buf[i + 1] == '\n' && buf[i + 2] == '\r' && buf[i + 3] == '\n')
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>Answers one request; returns whether the connection stays open.</summary>
        async Task<bool> Respond(NetworkStream stream, string method, string target, Dictionary<string, string> headers, bool keepAlive)
        {
            string path = target;
            int cut = path.IndexOf('?');
            if (cut >= 0)
            {
                path = path.Substring(0, cut);
            }
            path = Uri.UnescapeDataString(path);
            headers.TryGetValue("Range", out string range);

            int forced = StatusFor?.Invoke(path) ?? 0;
            if (forced > 0)
            {
                Record(method, path, forced, range, 0);
                await SendEmpty(stream, forced, keepAlive);
                return keepAlive;
            }

            string file = Resolve(path);
            if (file == null)
            {
                Record(method, path, 404, range, 0);
                await SendEmpty(stream, 404, keepAlive);
                return keepAlive;
            }

            using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                long length = fs.Length;
                long from = 0, to = length - 1;
                int status = 200;
                if (ParseRange(range, length, out long rFrom))
                {
                    status = 206;
                    from = rFrom;
                }
                long count = to - from + 1;

                var sb = new StringBuilder();
                sb.Append("HTTP/1.1 ").Append(status).Append(' ').Append(Reason(status)).Append("\r\n");
                sb.Append("Content-Type: application/octet-stream\r\n");
                sb.Append("Content-Length: ").Append(count).Append("\r\n");
                sb.Append("Accept-Ranges: bytes\r\n");
                if (status == 206)
                {
                    sb.Append("Content-Range: bytes ").Append(from).Append('-').Append(to).Append('/').Append(length).Append("\r\n");
                }
                sb.Append("Connection: ").Append(keepAlive ? "keep-alive" : "close").Append("\r\n\r\n");
                Record(method, path, status, range, method == "GET" ? count : 0);
                await stream.WriteAsync(Encoding.ASCII.GetBytes(sb.ToString()), stop.Token);

                if (method == "GET" && count > 0)
                {
                    fs.Seek(from, SeekOrigin.Begin);
                    await SendBody(stream, fs, count);
                }
                await stream.FlushAsync(stop.Token);
            }
            return keepAlive;
        }

        async Task SendBody(NetworkStream stream, FileStream fs, long count)
        {
            long rate = Options.BytesPerSecond;
            int chunk = rate > 0 ? (int)Math.Clamp(rate / 20, 1, 16384) : 65536;
            var buffer = new byte[chunk];
            var clock = System.Diagnostics.Stopwatch.StartNew();
            long sent = 0;
            while (sent < count)
            {
                int n = await fs.ReadAsync(buffer.AsMemory(0, (int)Math.Min(chunk, count - sent)), stop.Token);
                if (n <= 0)
                {
                    throw new IOException("file shrank while being sent");
                }
                await stream.WriteAsync(buffer.AsMemory(0, n), stop.Token);
                sent += n;
                if (rate > 0)
                {
                    long due = sent * 1000 / rate - clock.ElapsedMilliseconds;
                    if (due > 0)
                    {
                        await Task.Delay((int)due, stop.Token);
                    }
                }
            }
        }

        /// <summary>The file a request path names under the content root, or null (missing, a folder, or outside the root).</summary>
        string Resolve(string path)
        {
            string rel = path.TrimStart('/');
            if (rel.Length == 0 || rel.IndexOf('\0') >= 0)
            {
                return null;
            }
            try
            {
                string full = Path.GetFullPath(Path.Combine(ContentRoot, rel));
                if (!full.StartsWith(ContentRoot + Path.DirectorySeparatorChar, StringComparison.Ordinal))
                {
                    return null;
                }
                return File.Exists(full) ? full : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Reads "bytes=N-", the only range the client asks for. False when there is none, it is in another
        /// form, or N is not inside the file: the whole file is sent then.
        /// </summary>
        static bool ParseRange(string value, long length, out long from)
        {
            from = 0;
            return value != null && value.StartsWith("bytes=", StringComparison.OrdinalIgnoreCase) && value.EndsWith("-")
                && long.TryParse(value.AsSpan(6, value.Length - 7), NumberStyles.None, CultureInfo.InvariantCulture, out from)
                && from < length;
        }

        async Task SendEmpty(NetworkStream stream, int status, bool keepAlive)
        {
            string text = "HTTP/1.1 " + status + " " + Reason(status) + "\r\n"
                + "Content-Length: 0\r\n"
                + "Connection: " + (keepAlive ? "keep-alive" : "close") + "\r\n\r\n";
            await stream.WriteAsync(Encoding.ASCII.GetBytes(text), stop.Token);
            await stream.FlushAsync(stop.Token);
        }

        static string Reason(int status)
        {
            switch (status)
            {
                case 200: return "OK";
                case 206: return "Partial Content";
                case 400: return "Bad Request";
                case 404: return "Not Found";
                case 500: return "Internal Server Error";
                case 503: return "Service Unavailable";
                default: return "Status";
            }
        }

        void Record(string method, string path, int status, string range, long bytes)
        {
            lock (requests)
            {
                requests.Add(method + " " + path + " " + status);
            }
            Write("[UpdateServer] " + method + " " + path + (range != null ? " (" + range + ")" : "") + " -> " + status
                + (bytes > 0 ? ", " + bytes + " bytes" : ""));
        }

        void Write(string line)
        {
            TextWriter log = Options.Log;
            if (log == null)
            {
                return;
            }
            lock (logLock)
            {
                log.WriteLine(line);
                log.Flush();
            }
        }

        #endregion

        public void Dispose()
        {
            if (stop.IsCancellationRequested)
            {
                return;
            }
            stop.Cancel();
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient c in clients)
                {
                    c.Dispose();
                }
                clients.Clear();
            }
            try
            {
                acceptLoop.Wait(2000);
            }
            catch (Exception)
            {
            }
        }
    }
}
