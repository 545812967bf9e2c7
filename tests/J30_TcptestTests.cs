/*
 * Exercises Tcptest and its private nested Message framing through reflection. The live test
 * points the component at a loopback listener and decodes 5000 frames by feeding socket chunks to
 * ReadMessage; it also checks the connect and close logs. The second test checks the 4-byte
 * little-endian length prefix, the 256 KiB frame cap and reassembly when a frame is split across
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class J30_TcptestTests
{
    /// <summary>
    /// Message is non-public, so every use of it goes through reflection.
    /// </summary>
    static readonly Type message = typeof(Tcptest).GetNestedType("Message", BindingFlags.NonPublic);

    static byte[] Pack(string text)
    {
        // Unwrapping the invocation exception lets Assert.Throws see the real exception.
        try { return (byte[])message.GetMethod("PackData").Invoke(null, new object[] { text }); }
        catch (TargetInvocationException e) { throw e.InnerException; }
    }

    /// <summary>Hands n new bytes at the end of the message's buffer to ReadMessage; gives what it called back.</summary>
    static void Read(object m, byte[] bytes, int n, List<string> got)
    {
        // New bytes are copied at startIndex, the end of whatever is still buffered, and n must
        // fit in the free space or Array.Copy throws.
        var start = (int)message.GetField("startIndex").GetValue(m);
        Array.Copy(bytes, 0, (byte[])message.GetField("data").GetValue(m), start, n);
        message.GetMethod("ReadMessage").Invoke(m, new object[] { n, (Action<string>)got.Add });
    }

    [Fact]
    public void J30_Start_connects_to_its_address_setting_and_sends_5000_frames_a_listener_reads()
    {
        TestEngine.Fresh(RuntimePlatform.Android);
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            var test = new GameObject("tcp").AddComponent<Tcptest>();
            test.host = "127.0.0.1";
            // Port 0 let the OS pick a free port; it is read back here.
            test.port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var got = new List<string>();
            var reader = Task.Run(() =>
            {
                using var peer = listener.AcceptTcpClient();
                var m = Activator.CreateInstance(message);
                var chunk = new byte[1000];
                // Reading stops at 5000 messages or when the peer closes and Read returns 0;
                // 1000-byte chunks make frames straddle reads.
                for (int n; got.Count < 5000 && (n = peer.GetStream().Read(chunk, 0, chunk.Length)) > 0;) Read(m, chunk, n, got);
            });
            // Real time gives the socket and the reader task wall-clock time between frames.
            EngineHost.realTime = true;
            Assert.True(EngineHost.Run(20, () => reader.IsCompleted));
            reader.Wait();
            Assert.Contains("连接成功", TestEngine.Log);
            Assert.Equal(Enumerable.Range(0, 5000).Select(i => i.ToString()), got);
            UnityEngine.Object.Destroy(test.gameObject);
            // Destroy takes effect on the next frame, which is when the close line is logged.
            EngineHost.Frame();
            Assert.Contains("关闭", TestEngine.Log);
        }
        finally { listener.Stop(); }
    }

    [Fact]
    public void Frames_are_length_prefixed_capped_at_256_KiB_and_reassembled_across_reads()
    {
        Assert.Equal(new byte[] { 3, 0, 0, 0, (byte)'a', (byte)'b', (byte)'c' }, Pack("abc"));
        // 262140 characters plus the 4-byte prefix is exactly 262144 bytes, the largest allowed
        // frame; one more character throws.
        Assert.Equal(256 * 1024, Pack(new string('x', 256 * 1024 - 4)).Length);
        Assert.Throws<ArgumentOutOfRangeException>(() => Pack(new string('x', 256 * 1024 - 3)));

        var stream = Pack("hello").Concat(Pack("")).Concat(Pack("世界")).Concat(Pack("!")).ToArray();
        var whole = new List<string>();
        Read(Activator.CreateInstance(message), stream, stream.Length, whole);
        Assert.Equal(new[] { "hello", "", "世界", "!" }, whole);
        var split = new List<string>();
        var m = Activator.CreateInstance(message);
        // Feeding one byte at a time must give the same four strings as one whole read, including
        // the empty one.
        foreach (var b in stream) Read(m, new[] { b }, 1, split);
        Assert.Equal(whole, split);
    }
}
