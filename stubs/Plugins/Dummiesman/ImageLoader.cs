// Stand-in for Dummiesman OBJ Importer (runtime .obj model loader): ImageLoader.LoadTexture and ImageUtils.ConvertToNormalMap. Not the asset's code.
using System.IO;
using UnityEngine;

namespace Dummiesman
{
    public static class ImageLoader
    {
        public static Texture2D LoadTexture(string path)
        {
            if (!File.Exists(path)) return null;
            Texture2D tex = new Texture2D(1, 1);
            tex.LoadImage(File.ReadAllBytes(path));
            tex.name = Path.GetFileNameWithoutExtension(path);
            return tex;
        }
    }

    public static class ImageUtils
    {
        // An ordinary (RGB) normal map packed the way Unity's shaders unpack one: x in alpha, y in green.
        public static Texture2D ConvertToNormalMap(Texture2D tex)
        {
            Color[] px = tex.GetPixels();
            for (int i = 0; i < px.Length; i++) px[i] = new Color(1f, px[i].g, px[i].g, px[i].r);
            Texture2D nm = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, true);
            nm.name = tex.name;
            nm.SetPixels(px);
            nm.Apply();
            return nm;
        }
    }
}
