/*
 * Builds Unity Standard-shader materials from INI sections, loading optional main and normal-map
 * textures from filestexturesFolder, and also holds a helper that rebuilds normal-map pixels from
 * a texture's alpha and green channels.
 */
using System.IO;

using UnityEngine;
using UnityEngine.Networking;

using Dummiesman;

public partial class CarregaModBusV1: MonoBehaviour {

	//coloquei o esquema do cnm2 na tex normalmap
	Texture2D DTXnm2RGBA(Texture2D tex) {
		Color[] col = tex.GetPixels();
		for (int i = 0; i < col.Length; i++) {
			Color c = col[i];
			// Alpha becomes X and green becomes Y, both remapped from 0..1 to -1..1. Z is then
			// sqrt(1 - X² - Y²), clamped so it never goes negative. For example, a=1 and g=0.5
			// give (1, 0, 0), stored as (1, 0.5, 0.5).
			c.r = c.a * 2 - 1;
			c.g = c.g * 2 - 1;
			Vector2 v = new Vector2(c.r, c.g);
			c.b = Mathf.Sqrt(1 - Mathf.Clamp01(Vector2.Dot(v, v)));
			col[i] = new Color(c.r * 0.5f + 0.5f, c.g * 0.5f + 0.5f, c.b * 0.5f + 0.5f);
		}
		tex.SetPixels(col);
		tex.Apply();
		return tex;
	}

	public Material CriaNewMaterialStandardMetallic(ref INIParser ini, string secao) {
        Material mat = new Material(shaderStandard);

        // A disabled section, or the light-shaders mode, returns null, so callers must handle a
        // missing material.
        bool enabled = ini.ReadValue(secao, "enabled", 1) == 1;
        if (CyveviaMobileControls.usarShadersLeves) enabled = false;

        if (!enabled) return null;

        mat.SetColor("_Color", CyveviaUtils.LeCorRGB(ref ini, secao, 1,1,1,1));

        // Without the key, the default name is appended, and the texture is applied only if that
        // path exists.
        string texture = filestexturesFolder + ini.ReadValue(secao, "mainTexture", "zzz");
        if (File.Exists(texture)) mat.SetTexture("_MainTex", CyveviaUtils.CarregaTextura(texture, true));

        mat.SetFloat("_Metallic", (float)ini.ReadValue(secao, "metallic", 0.5));
        mat.SetFloat("_Glossiness", (float)ini.ReadValue(secao, "glossiness", 0.5));

		string nmm = filestexturesFolder + ini.ReadValue(secao, "normalMap", "zzz");
		if (File.Exists(nmm)) {
			Texture2D nm = CyveviaUtils.CarregaTextura(nmm, true);
			nm = ImageUtils.ConvertToNormalMap(nm);
			// The Standard shader samples _BumpMap only when this keyword is enabled.
			mat.EnableKeyword("_NORMALMAP");
			mat.SetTexture("_BumpMap", nm);
			mat.SetFloat("_BumpScale", (float)ini.ReadValue(secao, "normalScale", 0.5));
		}

		return mat;
    }

}
