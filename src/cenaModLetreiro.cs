/*
 * Edits sets of destination display images. Each set is a subfolder of persistentDataPath/dest/,
 * named after the dropdown text, that holds 1.png, 2.png and 3.png, shown in img1 to img3. Picking
 * a file loads it into the slot chosen by imgDaVez. SalvaImagensNaPasta writes all three current
 * textures back as PNG. Awake sets the folder path before Start loads the images.
 */
using UnityEngine;

using UnityEngine.UI;
using System.IO;

using UnityEngine.SceneManagement;
using System;

public class cenaModLetreiro : MonoBehaviour {
	public Dropdown listaEscolhaLetreiro;
	
	public Text textoDropDown;

	public Text txtPastaMods;

	private string pastaLetreiroNoAparelho;

	private string caminhoImgDaVez;

	public RawImage img1, img2, img3;

	/// <summary>
	/// Slot selector: values 1 to 3 pick img1 to img3, and any other value makes
	/// escolheuImagemDaGaleria do nothing.
	/// </summary>
	public int imgDaVez = 1;

	public void Start(){
		AtualizaImagensDaPasta();
	}

	void Update(){

		if (Input.GetKeyUp(KeyCode.Escape)) {
			clicouVolar();
		}

	}

	/// <summary>
	/// A read or decode failure clears that slot. The GC and unload run once per image, so three
	/// times per refresh.
	/// </summary>
	void CarregaImagemNaLista(string arquivo, RawImage canvasImg){
		
		try {
			byte[] bytes = File.ReadAllBytes(arquivo);
			Texture2D load_s01_texture = null;
			load_s01_texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
			load_s01_texture.LoadImage(bytes);
			canvasImg.texture = load_s01_texture;
		}catch{
			
			canvasImg.texture = null;
		}

		System.GC.Collect();
		Resources.UnloadUnusedAssets();
	}


	public void escolheuImagemDaGaleria(string arquivo){
		switch(imgDaVez){
			case 1:
				CarregaImagemNaLista(arquivo, img1);
				break;
			
			case 2:
				CarregaImagemNaLista(arquivo, img2);
				break;
			
			case 3:
				CarregaImagemNaLista(arquivo, img3);
				break;
		}
	}


	public void AtualizaImagensDaPasta(){

		// For a dropdown text of "A", the images are read from dest/A/1.png, dest/A/2.png and
		// dest/A/3.png.
		caminhoImgDaVez = pastaLetreiroNoAparelho + textoDropDown.text + "/";
		
		CarregaImagemNaLista(caminhoImgDaVez + "1.png", img1);
		
		CarregaImagemNaLista(caminhoImgDaVez + "2.png", img2);
		
		CarregaImagemNaLista(caminhoImgDaVez + "3.png", img3);
		
	}
	
	void SalvaImagemAgora(string arquivo, RawImage imgPraSalvar){
		try{
			// An empty slot or a non-Texture2D texture throws inside the try, so that file is not
			// written and any existing file stays.
			Texture2D tempTx2d = imgPraSalvar.texture as Texture2D;
			File.WriteAllBytes(arquivo, tempTx2d.EncodeToPNG());
		}catch{
			
		}
	}
	
	public void SalvaImagensNaPasta(){


		caminhoImgDaVez = pastaLetreiroNoAparelho + textoDropDown.text + "/";
		
		
		// Creating the folder lets a new set name be saved.
		if(!Directory.Exists(caminhoImgDaVez)){
			Directory.CreateDirectory(caminhoImgDaVez);
		}
		
		
		SalvaImagemAgora(caminhoImgDaVez+"1.png", img1);
		
		SalvaImagemAgora(caminhoImgDaVez+"2.png", img2);
		
		SalvaImagemAgora(caminhoImgDaVez+"3.png", img3);
	
	}

	
	public void clicouVolar(){
		SceneManager.LoadScene("cenaMods");
	}
	
	public void clicouAjuda(){
		Application.OpenURL("http://www.skinhelp.example/blog/static/1573194556-help-destination-displays/");
	}

	void Awake(){
		pastaLetreiroNoAparelho = Application.persistentDataPath+"/dest/";
		
		if (!Directory.Exists(pastaLetreiroNoAparelho)){
			Directory.CreateDirectory(pastaLetreiroNoAparelho);
		}

		string txt = "Pasta dos letreiros: ";
		
		if(CYVEVIACanvasStart.ehEng){
			txt = "Displays directory: ";
		}
		
		txtPastaMods.text = txt+pastaLetreiroNoAparelho;
	}

	/// <summary>
	/// Changes only the dropdown value, with no wrap-around.
	/// </summary>
	public void AvancaLista(int i){
		try{
			listaEscolhaLetreiro.value = listaEscolhaLetreiro.value+i;
		}catch{}
	}

	/// <summary>
	/// A picked image only appears in its slot; it is written to disk only when SalvaImagensNaPasta
	/// runs.
	/// </summary>
	private void ClicaEscolherImgWindows(){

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
	
	public void clicouBuscarImagem1(){
		imgDaVez = 1;
		ClicaEscolherImgWindows();
	}

	public void clicouBuscarImagem2 (){
		imgDaVez = 2;
		ClicaEscolherImgWindows();
	}

	public void clicouBuscarImagem3 (){
		imgDaVez = 3;
		ClicaEscolherImgWindows();
	}
}
