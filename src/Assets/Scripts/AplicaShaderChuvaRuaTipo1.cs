/*
 * Switches a renderer's materials between a dry and a wet-road look, following the global rain
 * flag and checking it on a timer. Start chooses the path. Without wet asphalt or integrated Intel
 * GPUs the script removes itself. On Intel GPUs it sets the Diffuse shader and removes itself.
 * Otherwise it picks a texture-swap mode when TemLuzReal is true, or a shader-swap mode if not,
 * and saves the original shaders and textures before scheduling repeteAplicaChuva. Each tick
 * passes AplicaShaderChuva to Async.Run, which applies the rain look or restores the saved state.
 * CyveviaChuvaMaterialsManager.instance must already exist when Start runs.
 */
using UnityEngine;

public class AplicaShaderChuvaRuaTipo1 : MonoBehaviour {

	/// <summary>
	/// Start overwrites this from TemLuzReal, so a value set in the Inspector is not kept.
	/// </summary>
	public CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado tipoMolhada;
	/// <summary>
	/// Index into the renderer's materials whose shader and textures are saved. If it is out of
	/// range, the exception is caught, the saved values stay unset, and the timer is still
	/// scheduled.
	/// </summary>
	public int idDoMaterialAsfalto;

	Shader shaderAnterior;
	/// <summary>
	/// One shader per material slot, in slot order, used to restore each slot when rain stops.
	/// </summary>
	Shader[] shadersAnteriores;
	Renderer r;
	CyveviaChuvaMaterialsManager scriptCyveviaChuvaMng;


	/// <summary>
	/// These are captured only in tipoMaterialSoAsfalto mode and are written back to every material
	/// when the rain stops.
	/// </summary>
	Texture _BumpMapDefault;
	Texture _ParallaxMapDefault;
	Texture _OcclusionMapDefault;
	Texture _MetallicGlossMapDefault;

	void Start () {
		// This check comes before any renderer access, so scripts that are not needed leave
		// without touching materials.
		if(!CyveviaMobileControls.molharAsfalto && !CyveviaMobileControls.gpusIntelIntegradas){
			Destroy(this);
			return;
		}
		Renderer r = GetComponent<Renderer>();
		if(CyveviaMobileControls.gpusIntelIntegradas){
			r.material.shader = Shader.Find("Diffuse");
			Destroy(this);
			return;
		}
		if(CyveviaMobileControls.TemLuzReal()){ tipoMolhada = CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoMaterialSoAsfalto; }
		else{ tipoMolhada = CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoSimples1; }
		scriptCyveviaChuvaMng = CyveviaChuvaMaterialsManager.instance;
		if((scriptCyveviaChuvaMng == null)||(r == null)){
			Destroy(this);
			return;
		}

		try{
			// Captured before any material is changed, so the restore branch returns the real
			// originals.
			shadersAnteriores = System.Array.ConvertAll(r.materials, m => m.shader);
			shaderAnterior = r.materials[idDoMaterialAsfalto].shader;

			if(tipoMolhada == CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoMaterialSoAsfalto){
				_BumpMapDefault = r.materials[idDoMaterialAsfalto].GetTexture("_BumpMap");
				_MetallicGlossMapDefault = r.materials[idDoMaterialAsfalto].GetTexture("_MetallicGlossMap");
				_ParallaxMapDefault = r.materials[idDoMaterialAsfalto].GetTexture("_ParallaxMap");
				_OcclusionMapDefault = r.materials[idDoMaterialAsfalto].GetTexture("_OcclusionMap");
				//Deve ficar depois de salvar as variaveis
				foreach(Material materialD in GetComponent<MeshRenderer>().materials){
					// The keywords are set on every material, not just idDoMaterialAsfalto,
					// because rain textures are later written to all of them.
					materialD.EnableKeyword("_NORMALMAP");
					materialD.EnableKeyword("_METALLICGLOSSMAP");
					materialD.EnableKeyword("_GlossMapScale");
					materialD.EnableKeyword("_PARALLAXMAP");
					materialD.EnableKeyword("_Parallax");
					materialD.EnableKeyword("_OcclusionMap");
				}
			}
		}catch{}

		//spread the time of the first invoke
		InvokeRepeating("repeteAplicaChuva",Random.Range(0f,5f),Random.Range(8f,12f));
	}

	void repeteAplicaChuva(){
		Xefier.Threading.Asynchronous.Async.Run(AplicaShaderChuva);
	}

	void AplicaShaderChuva(){
		try{
			switch(tipoMolhada){
				case CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoSimples1:
					if(CyveviaMobileControls.TahChovendo){
						// This compares the saved original, not the current shader, so on each
						// rainy tick the properties are reapplied unless the original already is
						// the rain shader.
						if(shaderAnterior != scriptCyveviaChuvaMng.shaderChuvaTipo1){
							//muda em todos os materiais pois pode ser em material "adjacente" do mesmo prédio
							foreach(Material materialD in GetComponent<MeshRenderer>().materials){
								materialD.shader = scriptCyveviaChuvaMng.shaderChuvaTipo1;
								materialD.SetTexture("_WetMap",scriptCyveviaChuvaMng.texturaChuvaTipo1);
								materialD.SetColor("_ReflectColor",scriptCyveviaChuvaMng.corReflexoChuvaTipo1);
								materialD.SetFloat("_Shininess", 5f);
								materialD.SetFloat("_ReflectPower", 0.4f);
								materialD.SetFloat("_RimPower", 0.5f);
								materialD.SetFloat("_Glossines", 0.5f);
							}
						}
					}else{
						//Volta p shader original
						Material[] materiaisD = GetComponent<MeshRenderer>().materials;
						for(int i = 0; i < materiaisD.Length; i++){
							// Slots beyond the saved array fall back to shaderAnterior. For
							// example, with 3 current materials and 2 saved shaders, slot 2 gets
							// shaderAnterior.
							Shader shaderOriginal = (shadersAnteriores != null && i < shadersAnteriores.Length) ? shadersAnteriores[i] : shaderAnterior;
							if(materiaisD[i].shader != shaderOriginal){
								materiaisD[i].shader = shaderOriginal;
							}
						}
					}
					break;
				case CyveviaChuvaMaterialsManager.TipoDeAsfaltoMolhado.tipoMaterialSoAsfalto:
					if(CyveviaMobileControls.TahChovendo){
						// Any TipoChuva value other than 1, 2 or 3 leaves the materials as they
						// are.
						switch(CyveviaMobileControls.TipoChuva){
							case 1:
								foreach(Material materialD in GetComponent<MeshRenderer>().materials){
									materialD.SetTexture("_BumpMap",scriptCyveviaChuvaMng.texBumpMap1);
									materialD.SetTexture("_MetallicGlossMap",scriptCyveviaChuvaMng.texMetallicGlossMap1);
									materialD.SetFloat("_GlossMapScale",1f);
									materialD.SetTexture("_ParallaxMap",scriptCyveviaChuvaMng.texHeightMap1);
									materialD.SetFloat("_Parallax",0.005f);
									materialD.SetTexture("_OcclusionMap",scriptCyveviaChuvaMng.texOcclusion1);
								}
								break;
							case 2:
								foreach(Material materialD in GetComponent<MeshRenderer>().materials){
									materialD.SetTexture("_BumpMap",scriptCyveviaChuvaMng.texBumpMap2);
									materialD.SetTexture("_MetallicGlossMap",scriptCyveviaChuvaMng.texMetallicGlossMap2);
									materialD.SetFloat("_GlossMapScale",1f);
									materialD.SetTexture("_ParallaxMap",scriptCyveviaChuvaMng.texHeightMap2);
									materialD.SetFloat("_Parallax",0.02f);
									materialD.SetTexture("_OcclusionMap",scriptCyveviaChuvaMng.texOcclusion2);
								}
								break;
							case 3:
								foreach(Material materialD in GetComponent<MeshRenderer>().materials){
									materialD.SetTexture("_BumpMap",scriptCyveviaChuvaMng.texBumpMap3);
									materialD.SetTexture("_MetallicGlossMap",scriptCyveviaChuvaMng.texMetallicGlossMap3);
									materialD.SetFloat("_GlossMapScale",1f);
									// Type 3 clears the height map while still setting _Parallax
									// to 0.02.
									materialD.SetTexture("_ParallaxMap",null);
									materialD.SetFloat("_Parallax",0.02f);
									materialD.SetTexture("_OcclusionMap",scriptCyveviaChuvaMng.texOcclusion3);
								}
								break;
						}
					}else{
						foreach(Material materialD in GetComponent<MeshRenderer>().materials){
							//Aplica as originais do shader
							materialD.SetTexture("_BumpMap",_BumpMapDefault);
							materialD.SetTexture("_MetallicGlossMap",_MetallicGlossMapDefault);
							// The restore uses a fixed gloss scale of 0.1 and parallax of 0, not
							// values read from the original material.
							materialD.SetFloat("_GlossMapScale",0.1f);
							materialD.SetTexture("_ParallaxMap",_ParallaxMapDefault);
							materialD.SetFloat("_Parallax",0f);
							materialD.SetTexture("_OcclusionMap",_OcclusionMapDefault);
						}
					}
					break;
			}
		}catch{

		}
	}
}
