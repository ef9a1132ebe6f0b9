/*
 * Serves textures from texturasPontoAqui, chosen at random or in turn, through a static instance
 * that is set in Awake and cleared on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class anunciosCyveviaPontos : MonoBehaviour {

	public Texture[] texturasPontoAqui;

	public static string useAdsCustom = "udxe";
	private int idAtual = -1;
	




	public static anunciosCyveviaPontos instance;
	void Awake(){
		instance = this;
		//Começa de -1 para q o sequencial comece em zero
		idAtual = -1;
	}
	void OnDestroy(){
		instance = null;
	}

	public Texture TexturaPontoAleatoria(){
		int aleatorio = Random.Range(0,texturasPontoAqui.Length);
		return(texturasPontoAqui[aleatorio]);
	}

	/// <summary>
	/// With three textures, successive calls return indexes 0, 1, 2, 0; an empty array makes both
	/// methods throw.
	/// </summary>
	public Texture TexturaPontoSequencial(){
		idAtual ++;
		if(idAtual >= texturasPontoAqui.Length){
			idAtual = 0;
		}
		return(texturasPontoAqui[idAtual]);
	}

}
