/*
 * Downloads an image from a URL in a coroutine and shows it as a sprite on a UI Image. It can also
 * render text as a QR code into a pixel array with ZXing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Debug = UnityEngine.Debug;
using ZXing;
using ZXing.QrCode;
using UnityEngine.UI;


public class BarcodeCam : MonoBehaviour
{



    public int count = 1;

    public Image img;

    public Texture2D encoded;

    public string Lastresult;


    void Start()
    {
    
    }


    /// <summary>
    /// 显示图片
    /// </summary>
    /// <returns></returns>
    IEnumerator Get(string url)
    {
        Debug.Log(url);
        WWW www = new WWW(url);
        yield return www;

        if (www != null && string.IsNullOrEmpty(www.error))
        {
            Texture2D texture = www.texture;
            //这里显示图片
            img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            //这里显示图片
            Texture2D texture = www.texture;
            img.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            Debug.LogError(www.error);
            LocalController.ShowMessage(www.error, 2f);
        }
    }

    private static Color32[] Encode(string textForEncoding, int width, int height)
    {
        var writer = new BarcodeWriter
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new QrCodeEncodingOptions
            {
                Height = height,
                Width = width
            }
        };
        // Write returns the rendered pixels as Color32 values, sized by the width and height set
        // in the encoding options.
        return writer.Write(textForEncoding);
    }

}
