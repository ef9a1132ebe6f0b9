/*
 * Drives a bus-selection menu. Awake loads saved option toggles from CyveviaPrefs, makes sure the
 * mods folder exists, and fills the dropdown with built-in bus names chosen by build flags, plus
 * one "MOD " entry per .ini file in that folder. Each refresh of the selection sets the preview
 * image and the author link, reading a mod's .ini for mods or a Resources texture for built-in
 * buses. Arrow keys cycle the list with wraparound, and Escape returns to scene 0. Enter or the
 * confirm button writes every toggle and the chosen bus to prefs, then loads the matching skin
 * scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class cenaEscolhaOnibus : MonoBehaviour
{
	public GameObject objAvisoRAM;
	/// <summary>
	/// Last caption text read from the dropdown; a "MOD " prefix marks a folder mod, and the rest
	/// is its .ini file name.
	/// </summary>
	private string nomeDoBus;
	

	/// <summary>
	/// The selected bus is taken from this caption's text, not looked up by dropdown index.
	/// </summary>
	public Text textoDaListaBus;
	public Dropdown listaEscolhaBus;
	
	public RawImage imgDoBus;
	
	public Toggle usarVersaoLite;
	public Toggle usarCambioManual;
	public Toggle usarEmbreagem;
	public Toggle carregarConsoleDebug;

    public Toggle usarPlacas;
    public Toggle usarCobrador;


	
	public Toggle iniciarLigado;
    public Toggle freioEstacionamento;
    public Toggle usarShadersLeves;
	
	
	
	private string pastaDosMods;
	public Text txtPasta;
	
	
	
	/// <summary>
	/// "zzz" means no url came from a mod .ini, so ClicouPaginaArtista3D falls back to its built-in
	/// switch.
	/// </summary>
	private string siteDoAutor;
	
	void Awake ()
	{
		// Int prefs are stored as 1 or 0. The defaults set the first-run state: for example, the
		// lite version and engine-on start are on, and the manual gearbox is off.
		usarVersaoLite.isOn = CyveviaPrefs.GetInt("otimizarF1",1) == 1;
		usarCambioManual.isOn = CyveviaPrefs.GetInt("usarCambioManual",0) == 1;
		usarEmbreagem.isOn = CyveviaPrefs.GetInt("usarEmbreagem",0) == 1;
		usarCobrador.isOn = CyveviaPrefs.GetInt("usarCobrador",0) == 1;
		usarPlacas.isOn = CyveviaPrefs.GetInt("usarPlacas",0) == 1;
		
		
		// The console toggle is shown only when debug mode is enabled. Otherwise it is forced off
		// and hidden, so OnDestroy and SalvaOnibusEVaiPraSkin save false.
		if(CyveviaPrefs.GetBool("debugAtivado",false)) {
			  carregarConsoleDebug.isOn = CyveviaPrefs.GetBool("carregarConsoleDebug",false);
		}
		else {
			  try {
				  carregarConsoleDebug.isOn = false;
				  carregarConsoleDebug.interactable = false;
				  carregarConsoleDebug.gameObject.SetActive(false);
			  } catch {}
		}
		
	    // The default depends on the platform through PCFalseAndroidTrue.
	    usarShadersLeves.isOn = CyveviaPrefs.GetBool("usarShadersLeves",CyveviaPrefs.PCFalseAndroidTrue);
		

		
		iniciarLigado.isOn = CyveviaPrefs.GetInt("iniciarLigado",1) == 1;
		freioEstacionamento.isOn = CyveviaPrefs.GetInt("freioEstacionamento",1) == 1;



        pastaDosMods = ProtonPaths.pastaModsBuses;

        try
        {
            string e2 = "Pasta dos mods: ";
            if (CYVEVIACanvasStart.ehEng)
                e2 = "Mods directory: ";
            txtPasta.text = e2 + pastaDosMods;
        } catch { }
				
		// Creating the folder here lets the listing find it; a failure is swallowed, and the
		// listing then uses an empty file array.
		try {
			 if(!Directory.Exists(pastaDosMods)) {
				 Directory.CreateDirectory(pastaDosMods);
			 }
		} catch {}
		
		
		// Must run after pastaDosMods is set, because the listing reads it.
		AtualizaListaDeOnibus();
		
	}
	
    /// <summary>
    /// Rebuilds the options. Built-in names are added only when ehPBSCore is false: rodoviario
    /// builds get their own pair, and other builds get the dev buses first if usarOnibusDev is set,
    /// then the lite or full list. Mod entries always come last.
    /// </summary>
    public void AtualizaListaDeOnibus()
	{
		
		listaEscolhaBus.ClearOptions();
		List<string> novaLista = new List<string>();
		if (!CyveviaMobileControls.ehPBSCore)
		{
			if (CyveviaMobileControls.ehRodoviario)
			{
				novaLista.Add("bus do rodoviario");
                novaLista.Add("outro etc");
			}
			else
			{
				 if (CyveviaMobileControls.usarOnibusDev)
				 {
					 novaLista.Add("Mi3UDA");
					 novaLista.Add("MiBRTUDA");
					 novaLista.Add("JPickup");
				 }

				if (CyveviaMobileControls.ehVersaoLite)
				{
					novaLista.Add("pbc");
					novaLista.Add("t14");

				}
				else
				{
					novaLista.Add("pbc");
					novaLista.Add("t14");
					novaLista.Add("vip4");
					novaLista.Add("tgv");
					novaLista.Add("MiBRTS");
					novaLista.Add("vip14p");
					novaLista.Add("vip12p");
					novaLista.Add("PAR1200");
					novaLista.Add("via3p");
					novaLista.Add("vip2");
					novaLista.Add("Mi2U11");
					novaLista.Add("t07");
					novaLista.Add("riob58");
					novaLista.Add("urplus");
					novaLista.Add("Mond08");
					novaLista.Add("Mi2M");
				}
			}
		}

        // FILTRA POR LISTA DE ARQUIVOS
		DirectoryInfo dir1 = new DirectoryInfo(pastaDosMods);
		// Only .ini files directly in the folder are listed, each shown as "MOD " plus the file
		// name, e.g. "MOD city.ini".
		FileInfo[] info1 = dir1.Exists ? dir1.GetFiles("*.ini") : new FileInfo[0];
		foreach (FileInfo f1 in info1)
        {
			novaLista.Add("MOD " + f1.Name);
		}

        // fim

        listaEscolhaBus.AddOptions(novaLista);
		
		try {
			// The saved index is restored by position, so adding or removing mod files or changing
			// build flags can land it on a different name; exceptions are swallowed.
			listaEscolhaBus.value = CyveviaPrefs.GetInt("listaOnibusItem",0);
		}
		catch {}
			
		// Refreshes the preview and author link for the entry now shown.
		AtualizaImagemDoBus();
	}
	
	
	
	
	
	/// <summary>
	/// Mods open the url read from their .ini. Built-in names map through the switch, and a name
	/// with no case opens nothing.
	/// </summary>
	public void ClicouPaginaArtista3D()
	{
		 if(siteDoAutor.Equals("zzz")) { // padrao...
			  switch(nomeDoBus)
			  {
					case "pbc": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;
					case "MiBRTS": Application.OpenURL("http://modelstudio.example/"); break;
					case "tgv": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;
					case "Mond08": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;
					case "riob58": Application.OpenURL("https://www.facebook.com/exampleartist"); break;
					case "Mi2U11": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;
					case "t07": Application.OpenURL("http://modderblog.example/"); break;
					case "vip2": Application.OpenURL(ProtonConstantes.faceRodoviario); break;
					case "Mi2M": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;
					case "urplus": Application.OpenURL(ProtonConstantes.faceRodoviario); break;
					case "t14": Application.OpenURL(ProtonConstantes.faceRodoviario); break;
					case "vip4": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;
					case "senmidi": Application.OpenURL("http://modderblog.example/"); break;
					case "PAR1200": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;
					case "vip12p": Application.OpenURL(ProtonConstantes.faceRodoviario); break;
					case "vip14p": Application.OpenURL(ProtonConstantes.faceRodoviario); break;
					case "via3p": Application.OpenURL("https://www.facebook.com/examplestudio/"); break;

			  }
		 }
		 else 
			  Application.OpenURL(siteDoAutor); // faz p/ mods na pasta...
	} // fim--
	
	/// <summary>
	/// indice is the step, -1 or +1 from the arrow keys, and the index wraps at both ends. For
	/// example, with 5 options, value 4 and +1 gives 0, and value 0 and -1 gives 4. Any exception
	/// resets to the first entry.
	/// </summary>
	public void SetasVoltarAvancar (int indice) {
		  try {
		      if(listaEscolhaBus.value == (listaEscolhaBus.options.Count-1) && indice>0)
		        listaEscolhaBus.value = 0;
			  else if(listaEscolhaBus.value == 0 && indice<0)
		        listaEscolhaBus.value = (listaEscolhaBus.options.Count-1);
		      else
		        listaEscolhaBus.value += indice;
			}
			catch {
				listaEscolhaBus.value = 0;
			}
	 }
	
	// INPUT
	public void clicouVoltar () {
		// Frees memory before loading scene 0, the first scene in build settings.
		System.GC.Collect();
        Resources.UnloadUnusedAssets();
		SceneManager.LoadScene(0);
	}
	
    /// <summary>
    /// Each frame handles at most one of Escape, Left and Right because each returns early; Return
    /// is checked last.
    /// </summary>
    void Update()
    {
		 if (Input.GetKeyUp(KeyCode.Escape)) // Escape
	     {
			clicouVoltar();
			return;
		 }

		 if (Input.GetKeyUp(KeyCode.LeftArrow)) // Setas
	     {
			SetasVoltarAvancar(-1);
			return;
		 }

				if (Input.GetKeyUp(KeyCode.RightArrow)) // Setas
				{
					SetasVoltarAvancar(1);
					return;
				}

				if (Input.GetKeyUp(KeyCode.Return))
		 {
			SalvaOnibusEVaiPraSkin();
		 }
			
			}
	
	public void clicouAjuda() {
		Application.OpenURL("http://www.busmods.com/blog/static/1573192660-help-selecting-bus/");
	}
	
    /// <summary>
    /// Runs whenever the scene is left, so the list index and the console toggle persist however
    /// the menu closes; the preview texture reference is dropped.
    /// </summary>
    void OnDestroy() {
		try {
			CyveviaPrefs.SetInt("listaOnibusItem",listaEscolhaBus.value);
		}
		catch{}
		load_s01_texture = null;
		
		CyveviaPrefs.SetBool("carregarConsoleDebug",carregarConsoleDebug.isOn);
		Zebug.Zebugar = carregarConsoleDebug.isOn;
	}
	
	/// <summary>
	/// Reads the bus name from the caption. For a "MOD " entry, the .ini's baseDir and preview
	/// values (preview defaults to preview.png) form the image path: for example, baseDir "bus1"
	/// gives pastaModsBuses + "bus1/preview.png". Its url value sets siteDoAutor. Built-in names
	/// load "imgsBus/&lt;name&gt;" from Resources. A missing file or failed decode leaves the image
	/// empty.
	/// </summary>
	public void AtualizaImagemDoBus() {
					
						
    
        imgDoBus.texture = null;
				nomeDoBus = textoDaListaBus.text;
        
        #pragma warning disable 0618
        
		  siteDoAutor = "zzz";
		  if(nomeDoBus.StartsWith("MOD ")) {
			     
			     string arqNome = nomeDoBus.Substring(4);
			     // Plain concatenation, so this relies on pastaModsBuses ending with a path
			     // separator.
			     string arquivoCompleto = ProtonPaths.pastaModsBuses + arqNome;
			     if(File.Exists(arquivoCompleto)) {
					 INIParser arqIni = new INIParser();
					 arqIni.Open (arquivoCompleto);
	                 string baseDir = arqIni.ReadValue("config", "baseDir", "zzz"); // pasta base onde fica o .ini...
					 string semDirArq = arqIni.ReadValue("mod", "preview", "preview.png");
					 string arquivoEscolhido = ProtonPaths.pastaModsBuses + baseDir + "/" + semDirArq; // caminho completo do arquivo...
	                 siteDoAutor = arqIni.ReadValue("mod","url","zzz");
					 arqIni.Close();


					 if(File.Exists(arquivoEscolhido)) 
					 {
							 try {
							       byte[] bytes11 = File.ReadAllBytes(arquivoEscolhido);
							       load_s01_texture = null;
		                           // The 1x1 size is a placeholder; LoadImage resizes the texture
		                           // to the decoded image.
		                           load_s01_texture = new Texture2D (1, 1, TextureFormat.RGB24, false);
							       ImageConversion.LoadImage (load_s01_texture, bytes11);
							       imgDoBus.texture = load_s01_texture as Texture;
							 } catch {
								   imgDoBus.texture = null;
							 }
					 }
					 else
						   imgDoBus.texture = null;
		         }
		         else
			           imgDoBus.texture = null;
		  }
		  else {
			   string aux2 = "imgsBus/" + nomeDoBus;
			   try {
				  imgDoBus.texture = Resources.Load(aux2) as Texture;
			   }
			   catch {
		               imgDoBus.texture = null;
			   }
		  }
		  
		
		#pragma warning restore 0618
		
		
		bool VISUAL_RAM_NECESARIA = false;
		
		// The RAM warning object is kept hidden on every refresh.
		objAvisoRAM.SetActive(VISUAL_RAM_NECESARIA);
		
		
		// Releases the previous preview and unused assets after each selection change.
		System.GC.Collect(); // limpa a ram
		UnityEngine.Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Holds the last decoded mod preview so it can be dropped before the next load and on destroy.
	/// </summary>
	private Texture2D load_s01_texture;
	
	 
	 
	 public void ClicouEscolherBusMod() {
			SceneManager.LoadScene("LOAD1_cenaEscolhaOnibusMod");
	}
    /// <summary>
    /// Saves all choices and moves on. For a bus that listaOnibusRestritos rejects, it shows a
    /// three-button dialog whose ad button sets modoFreeComMaisAnuncios and calls this method
    /// again. The outer call continues only if userLiberouComAds is already true when checked.
    /// </summary>
    public void SalvaOnibusEVaiPraSkin()
	 { 
		 
	
		 // 0 marks a new game rather than loading a save.
		 CyveviaPrefs.SetInt("loadSaveGame",0); // NOVA SAVE
		 
		 
		 nomeDoBus = textoDaListaBus.text;
		 
		 // trava dos onibus do artista
		 if (!listaOnibusRestritos.PodeJogarComEsseBus(nomeDoBus))
		 {
			 string msg = "O ônibus escolhido é um bônus destinado aos nossos colaboradores!";
			 string btn1 = "Quero colaborar";
			 string btn2 = "Desbloquear com anúncios";
			 string btn3 = "Cancelar";

			 if (CYVEVIACanvasStart.ehEng)
			 {
				 msg = "The selected bus is a bonus for our premium users!";
				 btn1 = "Become premium";
				 btn2 = "Unlock it by watching ads";
				 btn3 = "Cancel";
			 }
			 
			 bool userLiberouComAds = false;
			 EasyMessageBox.Show(
			   msg,
			   null,
			   null,
			   null,
			   false,
			   null,
			   btn1,
			   () => {
				  ProtonConstantes.clicouBotaoColaborar(false);
			   },
			   null,
			   btn2,
			   () => {
				   CyveviaPrefs.SetBool("modoFreeComMaisAnuncios",true);
				   userLiberouComAds = true;
				   SalvaOnibusEVaiPraSkin();
			   },
			   null,
			   btn3,
			   null,
			   () => {
				  // cancelado
			   });

			 if (!userLiberouComAds)
			 {
				 return;
			 }
		 }
		 // fim
		 
		 
		 bool carregouModObus = nomeDoBus.StartsWith("MOD ");
		 // Mods store the file name without the prefix in onibusDaPasta and set usarModBus to 1.
		 // Built-ins store the name in bus and set usarModBus to 0. An empty caption changes
		 // neither key.
		 if(carregouModObus) {
			  string nomeAquidoSo = nomeDoBus.Substring(4);
			  CyveviaPrefs.SetString("onibusDaPasta",nomeAquidoSo);
			  
			  CyveviaPrefs.SetInt("usarModBus",1);
		 }
		 else if (!nomeDoBus.Equals("")) {
			  CyveviaPrefs.SetInt("usarModBus",0);
              CyveviaPrefs.SetString("bus",nomeDoBus);
		 }
		 
		 if(usarVersaoLite.isOn)
              CyveviaPrefs.SetInt("otimizarF1",1);
		 else
              CyveviaPrefs.SetInt("otimizarF1",0);
			  
		 if(usarCambioManual.isOn)
              CyveviaPrefs.SetInt("usarCambioManual",1);
		 else
              CyveviaPrefs.SetInt("usarCambioManual",0);
			  
		 if(usarEmbreagem.isOn)
              CyveviaPrefs.SetInt("usarEmbreagem",1);
		 else
              CyveviaPrefs.SetInt("usarEmbreagem",0);

        

        if (usarCobrador.isOn)
            CyveviaPrefs.SetInt("usarCobrador", 1);
        else
            CyveviaPrefs.SetInt("usarCobrador", 0);

        if (usarPlacas.isOn)
            CyveviaPrefs.SetInt("usarPlacas", 1);
        else
            CyveviaPrefs.SetInt("usarPlacas", 0);

        if (iniciarLigado.isOn)
              CyveviaPrefs.SetInt("iniciarLigado",1);
		 else
              CyveviaPrefs.SetInt("iniciarLigado",0);
		
		if(freioEstacionamento.isOn)
              CyveviaPrefs.SetInt("freioEstacionamento",1);
		 else
              CyveviaPrefs.SetInt("freioEstacionamento",0);
		
	    CyveviaPrefs.SetBool("usarShadersLeves",usarShadersLeves.isOn);
			  
		
		
		 // ------
		 
		
		 CyveviaPrefs.SetBool("carregarConsoleDebug",carregarConsoleDebug.isOn);
		 Zebug.Zebugar = carregarConsoleDebug.isOn;
		 
		 
		 // Flushes prefs before the scene change so the next scene reads these values.
		 CyveviaPrefs.Save(); // salva no aparelho...
		 
		 // Mods go to the mod skin scene. Built-ins go to the embedded-skin scene or the
		 // folder-skin scene depending on usarSkinEmbutida, which defaults to 1.
		 if(carregouModObus) {
				SceneManager.LoadScene("LOAD2_cenaEscolhaSkinMod");
		 }
		 else {
			   if(CyveviaPrefs.GetInt("usarSkinEmbutida",1) == 1) // SKIN EMBUTIDA
              {
				   SceneManager.LoadScene("LOAD2_cenaEscolhaSkin");
			   
              }
              else {
				   SceneManager.LoadScene("LOAD2_cenaEscolhaSkinPasta");
			        
			  }
		 }
		 
		
	}
	
}
