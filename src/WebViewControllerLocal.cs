/*
 * Declares a MonoBehaviour with an empty body, so attaching it adds no behaviour.
 */
using System.Net.Sockets;
using UnityEngine;
using ZXing.QrCode.Internal;
using ZXing.QrCode;
using ZXing;

public class WebViewControllerLocal : MonoBehaviour
{
   
}
