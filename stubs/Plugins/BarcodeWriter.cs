// Stand-in for ZXing's Unity BarcodeWriter (renders a barcode as Color32 pixels), over ZXing.Net, for running the project's scripts outside Unity.
using UnityEngine;
using ZXing.Common;
using ZXing.Rendering;

namespace ZXing
{
    /// <summary>Writes a barcode as one Color32 per pixel, row by row: black where the matrix is set, white elsewhere.</summary>
    public class BarcodeWriter : BarcodeWriter<Color32[]>
    {
        public BarcodeWriter() { Renderer = new Color32Renderer(); }
    }

    public class Color32Renderer : IBarcodeRenderer<Color32[]>
    {
        static readonly Color32 black = new Color32(0, 0, 0, 255);
        static readonly Color32 white = new Color32(255, 255, 255, 255);

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);

        public Color32[] Render(BitMatrix matrix, BarcodeFormat format, string content, EncodingOptions options)
        {
            var result = new Color32[matrix.Width * matrix.Height];
            for (int y = 0; y < matrix.Height; y++)
                for (int x = 0; x < matrix.Width; x++)
                    result[y * matrix.Width + x] = matrix[x, y] ? black : white;
            return result;
        }
    }
}
