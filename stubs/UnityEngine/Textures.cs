// Stand-in for the Unity engine's textures, sprites and resources (Texture2D, Sprite, RenderTexture, Resources, AssetBundle), for running the project's scripts outside Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    /// <summary>
    /// Pixels kept in memory, row 0 at the bottom as in Unity. PNG/JPG decoding and encoding hand on to
    /// StbImageSharp and StbImageWriteSharp.
    /// </summary>
    public class Texture2D : Texture
    {
        Color32[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            if (width < 0 || height < 0) throw new ArgumentException("Texture dimensions must not be negative");
            Allocate(width, height);
        }

        void Allocate(int w, int h)
        {
            width = w;
            height = h;
            pixels = new Color32[w * h];
        }

        /// <summary>Replaces size and pixels with the decoded PNG/JPG; false (texture unchanged) when the bytes are no image.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            StbImageSharp.ImageResult image;
            try { image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            if (image == null || image.Data == null) return false;
            Allocate(image.Width, image.Height);
            for (int y = 0; y < height; y++)
            {
                int src = (height - 1 - y) * width * 4; // image rows run top-down, texture rows bottom-up
                for (int x = 0; x < width; x++, src += 4)
                    pixels[y * width + x] = new Color32(image.Data[src], image.Data[src + 1], image.Data[src + 2], image.Data[src + 3]);
            }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            using var stream = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(TopDownRgba(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }

        public byte[] EncodeToJPG(int quality = 75)
        {
            using var stream = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WriteJpg(TopDownRgba(), width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, quality);
            return stream.ToArray();
        }

        byte[] TopDownRgba()
        {
            var data = new byte[width * height * 4];
            int dst = 0;
            for (int y = height - 1; y >= 0; y--)
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[y * width + x];
                    data[dst++] = c.r; data[dst++] = c.g; data[dst++] = c.b; data[dst++] = c.a;
                }
            return data;
        }

        public Color[] GetPixels() => GetPixels(0, 0, width, height);

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            var result = new Color[blockWidth * blockHeight];
            for (int row = 0; row < blockHeight; row++)
                for (int col = 0; col < blockWidth; col++)
                    result[row * blockWidth + col] = pixels[(y + row) * width + x + col];
            return result;
        }

        public void SetPixels(Color[] colors) => SetPixels(0, 0, width, height, colors);

        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            CheckBlock(x, y, blockWidth, blockHeight);
            if (colors == null || colors.Length < blockWidth * blockHeight)
                throw new ArgumentException("Array size must be at least width*height");
            for (int row = 0; row < blockHeight; row++)
                for (int col = 0; col < blockWidth; col++)
                    pixels[(y + row) * width + x + col] = colors[row * blockWidth + col];
        }

        /// <summary>Nothing to upload: pixels are already where they are read from.</summary>
        public void Apply(bool updateMipmaps = true, bool makeNoLongerReadable = false) { }

        /// <summary>Copies a screen rectangle into the texture at (destX, destY). Nothing renders, so the screen reads black.</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            int w = (int)source.width, h = (int)source.height;
            for (int row = 0; row < h; row++)
                for (int col = 0; col < w; col++)
                {
                    int sx = (int)source.x + col, sy = (int)source.y + row;
                    int tx = destX + col, ty = destY + row;
                    bool onScreen = sx >= 0 && sy >= 0 && sx < Screen.width && sy < Screen.height;
                    if (onScreen && tx >= 0 && ty >= 0 && tx < width && ty < height)
                        pixels[ty * width + tx] = new Color32(0, 0, 0, 255);
                }
        }

        void CheckBlock(int x, int y, int w, int h)
        {
            if (x < 0 || y < 0 || w < 0 || h < 0 || x + w > width || y + h > height)
                throw new ArgumentException("Texture2D block (" + x + ", " + y + ", " + w + ", " + h + ") is outside " + width + "x" + height);
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;

        /// <summary>Nothing draws sprites here, so the pivot is not kept.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            if (texture == null) throw new ArgumentNullException(nameof(texture));
            return new Sprite { texture = texture, rect = rect };
        }
    }

    /// <summary>
    /// Assets under a Resources folder that the host names in <see cref="folder"/>: every PNG/JPG is one
    /// Sprite named by its file name without extension.
    /// </summary>
    public static class Resources
    {
        /// <summary>The Resources folder on disk; null means there are none.</summary>
        public static string folder;

        static readonly string[] imageTypes = { ".png", ".jpg", ".jpeg" };

        /// <summary>All assets at path: every image in that folder (and below), or the image file of that name.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var found = new List<T>();
            foreach (var file in Files(path))
            {
                if (LoadSprite(file) is T t) found.Add(t);
            }
            return found.ToArray();
        }

        static IEnumerable<string> Files(string path)
        {
            if (string.IsNullOrEmpty(folder)) return new string[0];
            var files = new List<string>();
            string full = Path.Combine(folder, path ?? "");
            if (Directory.Exists(full))
                files.AddRange(Directory.GetFiles(full, "*", SearchOption.AllDirectories).Where(IsImage));
            if (ImageFile(path) is string single) files.Add(single);
            return files.OrderBy(f => f, StringComparer.Ordinal);
        }

        static string ImageFile(string path)
        {
            if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(path)) return null;
            string full = Path.Combine(folder, path);
            return imageTypes.Select(ext => full + ext).FirstOrDefault(File.Exists);
        }

        static bool IsImage(string file) => imageTypes.Contains(Path.GetExtension(file).ToLowerInvariant());

        static Sprite LoadSprite(string file)
        {
            var texture = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(file) };
            if (!texture.LoadImage(File.ReadAllBytes(file))) return null;
            var sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            sprite.name = texture.name;
            return sprite;
        }
    }

    public class AssetBundle : Object
    {
        /// <summary>No bundles are ever loaded here, so there is nothing to unload.</summary>
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { }
    }
}
