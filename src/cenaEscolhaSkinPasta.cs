/*
 * Lets the player pick a skin image for the current bus from a per-bus folder under
 * persistentDataPath, preview it and save the choice. Awake builds that folder path from the
 * stored "bus" preference, creates the folder if missing and fills the dropdown from the .jpg and
 * .png files in it. Preview and save both read the file name from textoNomeSkin.text rather than
 * from the dropdown index. Images picked from disk are re-encoded as PNG into the same folder, and
 * then the list is refreshed. Enter saves the name and opens the map scene; Escape returns to the
 * bus scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class cenaEscolhaSkinPasta : MonoBehaviour {

    /// <summary>
    /// Holds the current preview texture; each preview replaces it with a new texture.
    /// </summary>
    Texture2D load_s01_texture;

	private string nomeDoBus;
	
	private string pastaDaSkin;
	
	public Dropdown listaEscolhaSkin;
	
	public Text textoNomeSkin;
	
	private string nomeArquivoSkin;
	
	private string caminhoArquivoSkin;
	
	public RawImage imgSkin;
	
	public string pastaDaSkinNoAparelho;

	public Text txtPastaSkinAparelho;

	private string strBusPraCarregar;
	
	private GameObject busJogavel;

	public Transform localDoBusaoDemonstracao;
    /// <summary>
    /// Runs a garbage collection and unloads unused assets before leaving, so preview textures are
    /// released first.
    /// </summary>
    public void clicouVoltar()
    {
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene("LOAD1_cenaEscolhaOnibus");
    }


	/// <summary>
	/// The keys are checked in an else-if chain, so at most one action runs per frame.
	/// </summary>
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

	/// <summary>
	/// An exception from the file dialog is handled the same way as a null path: nothing is
	/// imported.
	/// </summary>
	public void clicouPegarDaGaleria(){

		string path = null;
		try{
			path = OpenFileNameWindowsFuncao.EscolheArquivo("Select a image", "Pictures\0*.jpg;*.png\0\0", "png");
		}catch{
			path = null;
		}

		if(path != null){
			escolheuImagemDaGaleria(path);
		}
	}
	

	
	public void clicouAtualizaSkinsDaPasta(){
		listaEscolhaSkin.ClearOptions();
		
		AddSkinsDaPastaNaLista();
		
		// The integer Random.Range excludes its upper bound, so 5 files give an index from 0 to 4;
		// an empty list gives 0.
		listaEscolhaSkin.value = UnityEngine.Random.Range(0, listaEscolhaSkin.options.Count) ;
		
		listaSkinsTrocouAtualizaVisualizacao();
	}
	
	public void clicouAjuda(){
		Application.OpenURL("http://www.skinhelp.example/blog/static/1573194499-help-skins-native/");
	}
	
	/// <summary>
	/// Lists the .jpg names first and then the .png names. If the folder cannot be read, the
	/// exception is swallowed and the dropdown stays empty.
	/// </summary>
	public void AddSkinsDaPastaNaLista(){
		try{
			List<string> fileLista = new List<string>();
			DirectoryInfo dir = new DirectoryInfo(pastaDaSkinNoAparelho);
			FileInfo[] infosJPG = dir.GetFiles("*.jpg");
			foreach (FileInfo f in infosJPG) {
				fileLista.Add(f.Name);
			}
			
			FileInfo[] infosPNG = dir.GetFiles("*.png");
			foreach (FileInfo f in infosPNG) {
				fileLista.Add(f.Name);
			}
			
			listaEscolhaSkin.AddOptions(fileLista);
			
		}catch{}
	}


    void Awake()
    {
		// começa a procurar as skins
		
		nomeDoBus = CyveviaPrefs.GetString("bus", "pbc");
		
		pastaDaSkin = "onibus/"+nomeDoBus+"/skins/";
		
		// For a bus value of "pbc", this gives persistentDataPath + "/skins/pbc/".
		pastaDaSkinNoAparelho = Application.persistentDataPath+"/skins/"+nomeDoBus+"/";
		
		string txt = "Pasta das skins: ";

		if(CYVEVIACanvasStart.ehEng){
			txt = "Skins directory: ";
		}

		txtPastaSkinAparelho.text = txt+pastaDaSkinNoAparelho;
		
		
		//cria a pasta no celular se não existir
		try{
			// Creating the folder here means the GetFiles calls that follow have a directory to
			// read on first launch.
			if (!Directory.Exists(pastaDaSkinNoAparelho)){
				Directory.CreateDirectory(pastaDaSkinNoAparelho);
			}
		}catch{}

		clicouAtualizaSkinsDaPasta();
        
    }

    void OnDestroy()
    {
        load_s01_texture = null;

    }

	
	void puxaSkinDoArquivo(){
		try{
			byte[] bytes = File.ReadAllBytes(caminhoArquivoSkin);
			
			load_s01_texture = null;
			// LoadImage resizes this 1x1 placeholder to the decoded image size. A read or decode
			// failure clears the preview.
			load_s01_texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
			load_s01_texture.LoadImage(bytes);
			imgSkin.texture = load_s01_texture;
		}catch{
			imgSkin.texture = null;
		}
	}
	
	public void clicouPuxaSkinDaGaleria(){
	}
	

	
	public void escolheuImagemDaGaleria(string filePath){

		if(Zebug.Zebugar){Zebug.Log("Escolheu o arquivo "+filePath);}
		
		try{
			// A file imported at 14:05:09 gets a name of the form yyyyMMdd-140509.png. Two imports
			// in the same second write to the same file.
			string nomArquivoDest = System.DateTime.Now.ToString("yyyyMMdd-HHmmss") + ".png";
			string caminhoArquivoSkinDest = pastaDaSkinNoAparelho + nomArquivoDest;
			
			Texture2D imgEscolhida;
			byte[] bytes;
			
			bytes = File.ReadAllBytes(filePath);
			
			imgEscolhida = new Texture2D (2, 2);
			
	   			
			imgEscolhida.LoadImage(bytes);
			
			// Re-encoding as PNG means a .jpg source is also stored under the *.png pattern that
			// AddSkinsDaPastaNaLista searches.
			File.WriteAllBytes(caminhoArquivoSkinDest, imgEscolhida.EncodeToPNG());
			
			clicouAtualizaSkinsDaPasta();
			
			// Setting the name after the refresh overrides the random pick, so the preview shows
			// the newly imported file.
			textoNomeSkin.text = nomArquivoDest;
			
			listaSkinsTrocouAtualizaVisualizacao();
			
		}catch{
		}
	}
	

	
	public void listaSkinsTrocouAtualizaVisualizacao(){

		nomeArquivoSkin = textoNomeSkin.text;
		
		// If the label is empty, this path is just the folder, so the read fails and the preview
		// is cleared.
		caminhoArquivoSkin = pastaDaSkinNoAparelho+nomeArquivoSkin;
		
		puxaSkinDoArquivo();

        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
		
	
	/// <summary>
	/// Wraps around at both ends. With 4 options, value 3 plus 1 goes to 0, and value 0 minus 1
	/// goes to 3. Any exception resets the value to 0.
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

    public void SalvaSkinEVaiProMapa()
    {
		nomeArquivoSkin = textoNomeSkin.text;
		
		// An empty name changes nothing. Otherwise usarSkinEmbutida is set to 0, so the folder
		// skin is chosen over the built-in one.
		if(nomeArquivoSkin != ""){
			CyveviaPrefs.SetString("skinDaPasta", nomeArquivoSkin);
			CyveviaPrefs.SetInt("usarSkinEmbutida", 0);
		}
		
		CyveviaPrefs.Save();
        SceneManager.LoadScene("LOAD3_cenaEscolhaMapa");
	}


	public void clicouCenaSkinEmbutida(){
		SceneManager.LoadScene("LOAD2_cenaEscolhaSkin");
	}

	
	/// <summary>
	/// Loads the stored bus scene additively and finds the object with the same name. It then
	/// strips the driving, audio, door and physics components so the bus sits as a static display.
	/// Finally it moves the bus onto localDoBusaoDemonstracao and adds rodaBusDemo there.
	/// </summary>
	IEnumerator CarregaBusAgora(){
		
		strBusPraCarregar = CyveviaPrefs.GetString("bus", "pbc");
		
		AsyncOperation asyncLoadLevel = SceneManager.LoadSceneAsync(strBusPraCarregar, LoadSceneMode.Additive);

		yield return asyncLoadLevel;
		
		busJogavel = GameObject.Find(strBusPraCarregar);
		
		try{
			// The inner catch lets the placement below still run if a component lookup throws, for
			// example when busJogavel is null.
			try{
				Destroy(GameObject.Find("meshF1"));
			
				Destroy(busJogavel.GetComponent<EVP.VehicleAudioCyvevia>());

				Destroy(busJogavel.GetComponent<Cyvevia.CYVEVIAControlesBus>());

				Destroy(busJogavel.GetComponent<CYVEVIACtrlPortasPeds>());

				Destroy(busJogavel.GetComponent<EVP.VehicleController>());

				Destroy(busJogavel.GetComponent<EVP.VehicleStandardInputCyvevia>());

				Destroy(busJogavel.GetComponent<Rigidbody>());
			}catch{}
		
			if(busJogavel){
				busJogavel.transform.SetParent(localDoBusaoDemonstracao);

				busJogavel.transform.position = localDoBusaoDemonstracao.position;
				busJogavel.transform.rotation = localDoBusaoDemonstracao.rotation;

				localDoBusaoDemonstracao.gameObject.AddComponent<rodaBusDemo>();
			}

		}catch{
		}

		yield return null;
	}
}
