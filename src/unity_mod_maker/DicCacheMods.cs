using System.Collections.Generic;
using UnityEngine;

// Cache do que os mods ja carregaram (sons e texturas por caminho do arquivo) e os materiais base dos mods.
public class DicCacheMods : MonoBehaviour
{
	public static DicCacheMods instance = null;
	public static Dictionary<string, AudioClip> dicSom = new Dictionary<string, AudioClip>();
	public static Dictionary<string, Texture2D> dicTex = new Dictionary<string, Texture2D>();

	public Material glassReflective;
	public Material matEspelhoEsq;
	public Material matEspelhoDir;
	public Material matEspelhoMeio;
	public Material matCameraRe;

	void Awake()
	{
		instance = this;
	}

	void OnDestroy()
	{
		if (instance == this) instance = null;
	}
}
