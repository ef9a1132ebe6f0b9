// Stand-in for the Unity engine (UnityEngine): Texture, Texture2D (PNG and JPEG decoded by StbImageSharp, PNG encoded), TextureFormat, ImageConversion, Sprite. Not Unity's code.
using System;
using System.IO;
using System.IO.Compression;
using StbImageSharp;

namespace UnityEngine
{
    /// <summary>
    /// Only three of Unity's many texture formats are defined here.
    /// </summary>
    public enum TextureFormat { RGB24 = 3, ARGB32 = 5, DXT1 = 10 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        internal byte[] loadedBytes;          // the bytes given to LoadImage, while the pixels are not changed
        public Texture2D() : this(2, 2) { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// The format and mip chain are ignored here, and the pixels are always held as Color
        /// values, unlike Unity, which stores the given format and builds mipmaps when asked.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        public Color[] GetPixels()
        {
            if (pixels == null || pixels.Length != width * height) { pixels = new Color[width * height]; for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white; }
            return (Color[])pixels.Clone();
        }
        public void SetPixels(Color[] colors)
        {
            if (colors == null || colors.Length != width * height) throw new ArgumentException("Array size must be width*height");
            pixels = (Color[])colors.Clone(); loadedBytes = null;
        }
        /// <summary>
        /// Does nothing here, unlike Unity, which uploads the changed pixels to the graphics card.
        /// </summary>
        public void Apply() { }
        public bool Reinitialize(int width, int height) { this.width = width; this.height = height; pixels = null; loadedBytes = null; return true; }

        // a PNG or JPEG decoded (by StbImageSharp) into the pixels, rows from the bottom up as Unity keeps them
        internal bool Load(byte[] data)
        {
            if (data == null || data.Length < 8 || !((data[0] == 0x89 && data[1] == 'P') || (data[0] == 0xFF && data[1] == 0xD8))) return false;
            ImageResult img;
            try { img = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            width = img.Width; height = img.Height;
            pixels = new Color[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    int o = ((height - 1 - y) * width + x) * 4;
                    pixels[y * width + x] = new Color(img.Data[o] / 255f, img.Data[o + 1] / 255f, img.Data[o + 2] / 255f, img.Data[o + 3] / 255f);
                }
            loadedBytes = data;
            return true;
        }

        // an RGBA PNG of the pixels (or the loaded PNG bytes as they were)
        internal byte[] EncodePng()
        {
            if (loadedBytes != null && loadedBytes[0] == 0x89) return (byte[])loadedBytes.Clone();
            Color[] px = GetPixels();
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
            {
                byte[] row = new byte[1 + width * 4];
                for (int y = height - 1; y >= 0; y--)
                {
                    for (int x = 0; x < width; x++) { Color c = px[y * width + x]; int o = 1 + x * 4; row[o] = B(c.r); row[o + 1] = B(c.g); row[o + 2] = B(c.b); row[o + 3] = B(c.a); }
                    z.Write(row, 0, row.Length);
                }
            }
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            byte[] ihdr = new byte[13];
            BE(ihdr, 0, width); BE(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", raw.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static byte B(float f) => (byte)Math.Round(Mathf.Clamp01(f) * 255f);
        static void BE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] head = new byte[8]; BE(head, 0, data.Length);
            for (int i = 0; i < 4; i++) head[4 + i] = (byte)type[i];
            byte[] body = new byte[4 + data.Length]; Array.Copy(head, 4, body, 0, 4); Array.Copy(data, 0, body, 4, data.Length);
            byte[] crc = new byte[4]; BE(crc, 0, (int)Crc32.Of(body));
            s.Write(head, 0, 8); s.Write(data, 0, data.Length); s.Write(crc, 0, 4);
        }
    }

    public static class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data) => tex.Load(data);
        public static byte[] EncodeToPNG(this Texture2D tex) => tex.EncodePng();
    }

    public class Sprite : Object { }

    internal static class Crc32
    {
        static readonly uint[] table = Make();
        static uint[] Make()
        {
            uint[] t = new uint[256];
            for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; t[n] = c; }
            return t;
        }
        public static uint Of(byte[] data)
        {
            uint c = 0xFFFFFFFFu;
            foreach (byte b in data) c = table[(c ^ b) & 0xFF] ^ (c >> 8);
            return c ^ 0xFFFFFFFFu;
        }
    }
}
