/*
 * Checks SaveTexTure. On start it loads every sprite in the Resources folder as a texture and
 * writes each as a PNG into a folder beside Assets. Then it asks the shell to open that folder.
 * Application.dataPath and Resources.folder are pointed at a temporary tree and restored in
 * finally.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class J28_SaveTexTureTests
{
    static Texture2D Png(string file, int width, int height)
    {
        var texture = new Texture2D(width, height);
        // Each pixel differs. The red byte wraps, so for example i = 7 gives 280, stored as 24.
        texture.SetPixels(Enumerable.Range(0, width * height).Select(i => (Color)new Color32((byte)(i * 40), 200, (byte)(255 - i), 255)).ToArray());
        File.WriteAllBytes(file, texture.EncodeToPNG());
        return texture;
    }

    [Fact]
    public void J28_Start_saves_each_sprite_under_Resources_as_a_png_beside_Assets_then_asks_the_shell_to_open_the_folder()
    {
        TestEngine.Fresh(RuntimePlatform.WindowsEditor);
        var root = Directory.CreateTempSubdirectory("j28").FullName;
        Directory.CreateDirectory(Path.Combine(root, "Resources", "xml"));
        var a = Png(Path.Combine(root, "Resources", "xml", "a.png"), 3, 2);
        var b = Png(Path.Combine(root, "Resources", "xml", "b.png"), 2, 4);
        string dataPath = Application.dataPath, resources = Resources.folder;
        // The output folder goes into the parent of Assets, here "game".
        Application.dataPath = Path.Combine(root, "game", "Assets");
        Resources.folder = Path.Combine(root, "Resources");
        try
        {
            var go = new GameObject("saver");
            go.AddComponent<RawImage>();
            go.AddComponent<SaveTexTure>();
            // The folder goes to the desktop's opener; where there is none, the open fails after the PNGs are written.
            Assert.True(EngineHost.Run(1, () => TestEngine.Log.Any(l => l == "图片保存完毕" || l.StartsWith("System.ComponentModel.Win32Exception"))));

            var dir = Path.Combine(root, "game", "保存图片");
            Assert.Equal(new[] { "a.png", "b.png" }, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            foreach (var (name, original) in new[] { ("a", a), ("b", b) })
            {
                var saved = new Texture2D(1, 1);
                Assert.True(saved.LoadImage(File.ReadAllBytes(Path.Combine(dir, name + ".png"))));
                // PNG is lossless, so the saved pixels must equal the originals exactly.
                Assert.Equal(original.GetPixels(), saved.GetPixels());
            }
        }
        finally { Application.dataPath = dataPath; Resources.folder = resources; }
    }
}
