/*
 * Picks a skin for a mod bus. Awake opens the bus's INI file, named by the "onibusDaPasta"
 * preference, and resolves the skins folder from [config] baseDir and [folders] skins. Each .txt
 * in that folder is itself an INI file, and its [skin] skin001 value names the image to preview.
 * The selected .txt name is saved under "skinDoMod". Navigation and keys behave as in the
 * folder-skin picker.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class cenaEscolhaSkinPastaMod : MonoBehaviour {
	
	private string busFile;
	
	private string pastaDaSkinNoAparelho;
	

	
	private string nomeDaSkinEscolhida;
	
	private string caminhoCompletoDaSkin;

    Texture2D load_s01_texture;

    
	
	public Dropdown listaEscolhaSkin;
	
	public Text textoNomeSkin;
	
	public RawImage imgSkin;
	
	public Text txtPasta;

    public void clicouVoltar()
    {
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene("LOAD1_cenaEscolhaOnibus");
    }

	void Update(){

		if (Input.GetKeyUp(KeyCode.Escape)) {
			clicouVoltar();
			
		}else if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			SetasVoltarAvancar(-1);
		
		}else if (Input.GetKeyUp (KeyCode.RightArrow)) {
			SetasVoltarAvancar(1);
		
		}else 	if (Input.GetKeyUp (KeyCode.Return)) {
			SalvaSkinEVaiProMapa();
		}

	}
	
	
	public void clicouAtualizaSkinsDaPasta(){
		listaEscolhaSkin.ClearOptions();
		
		AddSkinsDaPastaNaLista();
		
		listaEscolhaSkin.value = UnityEngine.Random.Range(0, listaEscolhaSkin.options.Count) ;
		
		listaSkinsTrocouAtualizaVisualizacao();
	}
	

	
	/// <summary>
	/// Only .txt descriptor files are listed, not images.
	/// </summary>
	public void AddSkinsDaPastaNaLista(){
		try{
			List<string> fileLista = new List<string>();
			DirectoryInfo dir = new DirectoryInfo(pastaDaSkinNoAparelho);
			FileInfo[] infosTXT = dir.GetFiles("*.txt");
			foreach (FileInfo f in infosTXT) {
				fileLista.Add(f.Name);
			}
			
			listaEscolhaSkin.AddOptions(fileLista);
			
		}catch{}
	}


    void Awake()
    {
		busFile = ProtonPaths.pastaMods+"/buses/"+CyveviaPrefs.GetString("onibusDaPasta", "zzz");
		
		// A missing mod file loads scene 0 and returns before any UI field is touched.
		if (!File.Exists(busFile))
		{

			if(Zebug.Zebugar){Zebug.LogError("Mod inexistente! "+busFile);}
			SceneManager.LoadScene(0);
			return;
		}

		INIParser ini = new INIParser();
		ini.Open(busFile);

		// With baseDir "x" and the default skins folder, the resolved path is pastaMods +
		// "/buses/x/skins/".
		string bus = ProtonPaths.pastaMods+ "/buses/" + ini.ReadValue("config", "baseDir", "zzz") + "/";

		pastaDaSkinNoAparelho = bus + ini.ReadValue("folders", "skins", "skins")+"/";

		string txt = "Pasta das skins: ";
		
		if(CYVEVIACanvasStart.ehEng){
			txt = "Skins directory: ";
		}
		
		txtPasta.text = txt+pastaDaSkinNoAparelho;


		
		// The INI file is closed before the list is filled; the list only needs the folder path
		// computed above.
		ini.Close();

		clicouAtualizaSkinsDaPasta();
	}
	
	public void clicouAjuda(){
		Application.OpenURL("http://www.skinhelp.example/blog/static/1573193819-help-skin-mods/");
	}

	
	void OnDestroy(){
       

        load_s01_texture = null;

    }
	
	
	void puxaSkinDoArquivo(){
		try{

			// The preview is cleared first, so a bad descriptor or a missing image leaves it
			// blank.
			imgSkin.texture = null;
			
			INIParser iniSkin = new INIParser();
			iniSkin.Open(caminhoCompletoDaSkin);
			
			// The image path is resolved relative to the skins folder, not relative to the
			// descriptor file.
			string caminhoSkinDoMod = pastaDaSkinNoAparelho + iniSkin.ReadValue ("skin", "skin001", "zzz");
			
			iniSkin.Close();
			
			if(File.Exists(caminhoSkinDoMod)){
				
				try{
					
					byte[] bytes = File.ReadAllBytes(caminhoSkinDoMod);
					
					load_s01_texture = null;
					load_s01_texture = new Texture2D(1, 1, TextureFormat.RGB24, false);

                    load_s01_texture.LoadImage(bytes);
					imgSkin.texture = load_s01_texture;
					
				}catch{
					imgSkin.texture = null;
				}
			}
		}catch{
			
		}
	}

	

	
	public void listaSkinsTrocouAtualizaVisualizacao(){

		nomeDaSkinEscolhida = textoNomeSkin.text;
		
		caminhoCompletoDaSkin = pastaDaSkinNoAparelho+nomeDaSkinEscolhida;
		
		puxaSkinDoArquivo();
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
		
	
	/// <summary>
	/// Uses the same wrap-around stepping as in the folder-skin picker.
	/// </summary>
	public void SetasVoltarAvancar(int indice){
		try{
			
			if(listaEscolhaSkin.value == listaEscolhaSkin.options.Count-1 && indice > 0){
				listaEscolhaSkin.value = 0;
			}else if(listaEscolhaSkin.value == 0 && indice < 0){
				listaEscolhaSkin.value = listaEscolhaSkin.options.Count-1;
			}else{
				listaEscolhaSkin.value = listaEscolhaSkin.value+indice;
			}
			
		}catch{
			listaEscolhaSkin.value = 0;
		}
	}

	
	/// <summary>
	/// Unlike the folder picker, this does not touch usarSkinEmbutida.
	/// </summary>
	public void SalvaSkinEVaiProMapa(){
		nomeDaSkinEscolhida = textoNomeSkin.text;
		
		if(nomeDaSkinEscolhida != ""){
			CyveviaPrefs.SetString("skinDoMod", nomeDaSkinEscolhida);
		}
		
		CyveviaPrefs.Save();

		SceneManager.LoadScene("LOAD3_cenaEscolhaMapa");
	}


	
	
}
