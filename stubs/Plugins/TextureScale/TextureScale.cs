// Stand-in for TextureScale (Unity community texture resizer): TextureScale.Bilinear, resizing the texture's stored size and pixels. Not the asset's code.
using UnityEngine;

public static class TextureScale
{
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        int w = tex.width, h = tex.height;
        Color[] velhos = tex.GetPixels();
        Color[] novos = new Color[newWidth * newHeight];
        for (int y = 0; y < newHeight; y++)
        {
            // This samples at pixel centres. The community script maps coordinates by
            // (width-1)/newWidth, so the resized pixels can differ slightly.
            float fy = Mathf.Clamp((y + 0.5f) * h / newHeight - 0.5f, 0, h - 1);
            int y0 = (int)fy, y1 = Mathf.Min(y0 + 1, h - 1);
            for (int x = 0; x < newWidth; x++)
            {
                float fx = Mathf.Clamp((x + 0.5f) * w / newWidth - 0.5f, 0, w - 1);
                int x0 = (int)fx, x1 = Mathf.Min(x0 + 1, w - 1);
                Color a = Color.Lerp(velhos[y0 * w + x0], velhos[y0 * w + x1], fx - x0);
                Color b = Color.Lerp(velhos[y1 * w + x0], velhos[y1 * w + x1], fx - x0);
                novos[y * newWidth + x] = Color.Lerp(a, b, fy - y0);
            }
        }
        tex.Reinitialize(newWidth, newHeight);
        tex.SetPixels(novos);
        tex.Apply();
    }
}
