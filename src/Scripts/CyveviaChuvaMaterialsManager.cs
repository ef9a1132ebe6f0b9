/*
 * Holds, as a scene singleton, the shader, texture and reflection colour for a simple wet-road
 * look. It also holds the normal, metallic-gloss, height and occlusion textures for light, medium
 * and heavy rain.
 */
using UnityEngine;

public class CyveviaChuvaMaterialsManager : MonoBehaviour {

	public enum TipoDeAsfaltoMolhado
	{
		tipoSimples1,
		tipoMaterialSoAsfalto
	}

	public static CyveviaChuvaMaterialsManager instance;

	[Header("Shader mais simples")]

	public Shader shaderChuvaTipo1;
	public Texture2D texturaChuvaTipo1;
	/// <summary>
	/// The three-argument Color constructor sets alpha to 1, giving an opaque mid-grey.
	/// </summary>
	public Color corReflexoChuvaTipo1 = new Color(0.5f, 0.5f, 0.5f);

	[Header("Shader novo Chuva Leve")]

	public Texture2D texBumpMap1;
	public Texture2D texMetallicGlossMap1;
	public Texture2D texHeightMap1;
	public Texture2D texOcclusion1;

	[Header("Shader novo Chuva Media")]

	public Texture2D texBumpMap2;
	public Texture2D texMetallicGlossMap2;
	public Texture2D texHeightMap2;
	public Texture2D texOcclusion2;
	
	[Header("Shader novo Chuva Pesada")]

	public Texture2D texBumpMap3;
	public Texture2D texMetallicGlossMap3;
    public Texture2D texOcclusion3;
    public Texture2D texHeightMap3;

    void Awake()
	{
		// A later instance replaces this one, and destruction sets the reference to null, so
		// readers must handle null.
		instance = this;
	}

	void OnDestroy()
	{
		instance = null;
	}

}
