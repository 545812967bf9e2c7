/*
 * Exports every sprite under a Resources path as a PNG file. Start makes an output folder beside
 * the project's Assets folder and starts Change. Change loads the sprites from the path named by
 * the RawImage's current texture, or from xml if there is none. For each sprite it copies the
 * pixels into a new texture shown on the RawImage, waits two end-of-frames, writes the PNG and
 * destroys the texture, and at the end it opens the folder.
 */
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

[RequireComponent(typeof(RawImage))]
public class SaveTexTure : MonoBehaviour
{
    RawImage ri;
    string dir;
    Sprite[] sprs;
    void Start()
    {
        // dataPath is cut at Assets, so /proj/Assets gives /proj/ followed by the folder name.
        dir = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("Assets")) + "保存图片";
        ri = GetComponent<RawImage>();

        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        StartCoroutine(Change());
    }

    IEnumerator Change()
    {
        if (ri.texture != null)
        {
            sprs = Resources.LoadAll<Sprite>(ri.texture.name);
        }
        else
        {
            sprs = Resources.LoadAll<Sprite>("xml");
        }

        if (sprs.Length == 0)
        {
            Debug.LogError("图片格式错误或图片路径错误，只能放esources 下");
        }
        print("要保存的图片张数为：" + sprs.Length);
        foreach (Sprite spr in sprs)
        {
            SetImage(spr);
            yield return new WaitForEndOfFrame();
            yield return new WaitForEndOfFrame();
            SaveTexture(ri.texture as Texture2D, spr.name);
            Destroy(ri.texture);
        }
        // UseShellExecute makes the operating system open the folder in its file browser.
        Process.Start(new ProcessStartInfo(dir) { UseShellExecute = true });
        print("图片保存完毕");

    }


    void SetImage(Sprite spr)
    {
        Texture2D t2d = new Texture2D((int)spr.rect.width, (int)spr.rect.height);
        // GetPixels needs a readable source texture, so the sprite textures must have Read/Write
        // enabled.
        Color[] pixels = spr.texture.GetPixels((int)spr.textureRect.x, (int)spr.textureRect.y, (int)spr.textureRect.width, (int)spr.textureRect.height);
        Debug.Log(pixels.ToString());
        t2d.SetPixels(pixels);
        t2d.Apply();
        ri.texture = t2d;
    }
    void SaveTexture(Texture2D texture2D, string name)
    {
        var bytes = texture2D.EncodeToPNG();
        File.WriteAllBytes(dir + "/" + name + ".png", bytes);
    }

}
