/*
 * Sends a test stream of framed strings over TCP. Start connects to host and port, then Connect
 * awaits each of 5000 sends, the numbers 0 to 4999 as text. Message frames a string as a 4-byte
 * length from BitConverter followed by its UTF-8 bytes, and ReadMessage splits a receive buffer
 * back into such strings. The Send overloads write raw bytes with no length prefix. A failed write
 * logs and closes the client, and OnDestroy closes it as well.
 */
using System;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using System.Linq;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;

public class Tcptest : MonoBehaviour {
    private TcpClient client;
    public string host = "192.168.101.44";
    public int port = 6789;
	void Start () {
        client = new TcpClient();
        Connect();
    }
    private async void Connect() {
        try {
            await client.ConnectAsync(host, port);
            Debug.Log("连接成功");
            // Each send is awaited, so the frames go out one after another, in order.
            for (int i = 0;i < 5000;i++) {
                await SendStrAsync(i.ToString());
            }
           
        } catch (Exception) {
            throw;
        }
    }
    private void OnDestroy() {
        Debug.Log("关闭");
        if (client != null) {
            client.Close();
        }
    }
    public void Send(string str) {
        Send(Encoding.UTF8.GetBytes(str));
    }

    public async Task SendStrAsync(string str) {
        try
        {
            // When the client is not connected, the string is dropped with no error.
            if (client.Connected)
            {
                var data = Message.PackData(str);
                await client.GetStream().WriteAsync(data, 0, data.Length);
            }
        }
        catch (Exception e)
        {
            Debug.Log("发送失败 " + e.Message);
            client.Close();
            return;
        }
    }

    public async void Send(byte[] data) {
        try {
            if (client.Connected) {
                await client.GetStream().WriteAsync(data, 0, data.Length);
                Debug.Log("发送完成");
            }
        } catch (Exception e) {
            Debug.Log("发送失败 " + e.Message);
            client.Close();
            return;
        }
    }

    class Message {
        public byte[] data = new byte[maxSize];
        public int startIndex;
        static int maxSize = 1024 * 256;
        public void Clear() {
            data = new byte[maxSize];
        }
        public int RemainSize {
            get {
                return data.Length - startIndex;
            }
        }
        public int GetRest() {
            return data.Length - startIndex;
        }

        /// <summary>
        /// The caller writes received bytes into data at startIndex, at most RemainSize of them,
        /// then passes the count. Example: a prefix of 3, then "abc", then 2 bytes of the next
        /// frame make startIndex 9. "abc" is emitted, the 2 bytes move to the front and startIndex
        /// becomes 2, so the loop waits for more data.
        /// </summary>
        public void ReadMessage(int newDataAmount, Action<string> callBack) {
            startIndex += newDataAmount;
            while (true) {
                if (startIndex > 4) {
                    int count = BitConverter.ToInt32(data, 0);
                    if (startIndex - 4 >= count) {
                        string s = Encoding.UTF8.GetString(data, 4, count);
                        callBack(s);
                        Array.Copy(data, count + 4, data, 0, startIndex - count - 4);
                        startIndex -= (count + 4);
                    } else {
                        break;
                    }
                } else {
                    break;
                }
            }//死循环当消息数据不全时退出
        }

        public static byte[] PackData(string content) {
            byte[] contentBytes = Encoding.UTF8.GetBytes(content);
            byte[] bytes = BitConverter.GetBytes(contentBytes.Length)
                .Concat(contentBytes).ToArray();
            // A frame over 262144 bytes, prefix included, throws, so no packed frame is larger
            // than the data buffer.
            if (bytes.Length > maxSize)
            {
                Debug.Log("超出最大发送值  " + bytes.Length + " 客户端最大允许    " + maxSize);
                throw new ArgumentOutOfRangeException("content");
            }
            return bytes;
        }
    }
}
