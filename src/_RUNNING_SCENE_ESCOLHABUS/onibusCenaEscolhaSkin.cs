/*
 * Lets the player pick a built-in skin for the bus chosen earlier, preview it and then move on to
 * map selection. Start reads the bus key from CyveviaPrefs and fills the dropdown with a fixed
 * list of skin names for that bus. It then selects a random entry and loads its preview from
 * Resources at "onibus/<bus>/skins/<name>", with the name taken from the textoNomeSkin label
 * rather than from the dropdown index. Update maps keys to the same actions as the buttons: Escape
 * goes back, the arrow keys cycle the dropdown with wraparound, and Return stores the skin and
 * loads the map scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class cenaEscolhaSkin : MonoBehaviour
{

    /// <summary>
    /// Bus key read in Start; it picks which switch branch fills the dropdown and is part of both
    /// skin folders.
    /// </summary>
    private string nomeDoBus;
    /// <summary>
    /// Resources-relative folder ending in a slash, so a skin name can be appended directly to form
    /// the load path.
    /// </summary>
    private string pastaDaSkin;

	public Dropdown listaEscolhaSkin;
	public Text textoNomeSkin;
	
	/// <summary>
	/// Last skin name read from the label; caminhoArquivoSkin is that name appended to pastaDaSkin.
	/// </summary>
	private string nomeArquivoSkin;
	private string caminhoArquivoSkin;
	
	public RawImage imgSkin;

	/// <summary>
	/// Device folder under persistentDataPath for this bus; here it is only written into
	/// txtPastaSkinAparelho, which is then hidden.
	/// </summary>
	public string pastaDaSkinNoAparelho;
	public Text txtPastaSkinAparelho;

	// INPUT
	public void clicouVoltar () {
		// Collects garbage and releases unreferenced assets, such as previewed skin textures,
		// before switching back to bus selection.
		System.GC.Collect();
        Resources.UnloadUnusedAssets();
		SceneManager.LoadScene("LOAD1_cenaEscolhaOnibus");
	}
	
    void Update()
    {
		 // Keys are checked in order, and each early return means at most one action runs per
		 // frame, with Escape taking priority.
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

				// Return is checked last, so it only fires in a frame where Escape and both arrows
				// were not released.
				if (Input.GetKeyUp(KeyCode.Return)) 
		 {
			SalvaSkinEVaiProMapa();
		 }
			 
	}




    // Start is called before the first frame update
    void Start()
    {
        // Falls back to "pbc" when no bus was stored, which is also the longest list below.
        nomeDoBus = CyveviaPrefs.GetString("bus","pbc");
        pastaDaSkin = "onibus/" + nomeDoBus + "/skins/";

        // busca skins na pasta do aparelho
        pastaDaSkinNoAparelho = Application.persistentDataPath + "/skins/" + nomeDoBus;

				// Any exception from setting the path label, such as an unassigned reference, is
				// swallowed so the rest of Start still runs.
				try {
							 txtPastaSkinAparelho.text = pastaDaSkinNoAparelho;
							 txtPastaSkinAparelho.enabled = false;
				} catch {}
			

        List<string> listaVirtual = new List<string>();

        // Each name must match a texture file in that bus's skins folder for its preview to load.
        // A bus key with no case leaves the list empty, so the dropdown ends up with no options.
        switch (nomeDoBus)
        {
					case "pbc":
											listaVirtual.Add("ARITransAzul");
											listaVirtual.Add("ARITransVinho");
											listaVirtual.Add("ARITransVerde");
											listaVirtual.Add("ARITransLaranja");
											listaVirtual.Add("cyvevia azul");
											listaVirtual.Add("cyvevia vermelho");
											listaVirtual.Add("cyvevia amarelo");
											listaVirtual.Add("cyvevia verde");
											listaVirtual.Add("magenta");
											listaVirtual.Add("ciano");
											listaVirtual.Add("faixa vermelha");
											listaVirtual.Add("tahoma");
											listaVirtual.Add("a2 escolar");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a3");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											listaVirtual.Add("a6");
											listaVirtual.Add("a7");
											listaVirtual.Add("a8");
											listaVirtual.Add("abc");
											listaVirtual.Add("itajai");
											listaVirtual.Add("merces");
											listaVirtual.Add("metra");
											listaVirtual.Add("metra azul");
											listaVirtual.Add("onicamp");
											listaVirtual.Add("szczecin");
											listaVirtual.Add("urubupunga");
											listaVirtual.Add("vipe");
											listaVirtual.Add("brt rio");
											listaVirtual.Add("maua");
											listaVirtual.Add("manaus"); 
											listaVirtual.Add("Uipe");
											break;
							
					case "vip2":
											listaVirtual.Add("CYVEVIAAzul");
											listaVirtual.Add("CYVEVIAVermelho");
											listaVirtual.Add("urubupunga");
											listaVirtual.Add("area4");
											listaVirtual.Add("area8");
											listaVirtual.Add("branco");
											listaVirtual.Add("vermelho");
											listaVirtual.Add("azul");
											listaVirtual.Add("amarelo");
											break;
							
							
					case "Mi2U11":
					        listaVirtual.Add("CYVEVIAAzul");
									listaVirtual.Add("CYVEVIAVerde");
									listaVirtual.Add("CYVEVIAAmarelo");
									listaVirtual.Add("CYVEVIABranco");
									listaVirtual.Add("CYVEVIAVermelho");
									listaVirtual.Add("branco");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a3");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											listaVirtual.Add("a6");
											listaVirtual.Add("a7");
											listaVirtual.Add("a8");
											break;
							
					case "t07":
									listaVirtual.Add("branco");
									listaVirtual.Add("cyvevia azul");
									listaVirtual.Add("cyvevia vermelho");
									listaVirtual.Add("SBC");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a3");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											listaVirtual.Add("a6");
											listaVirtual.Add("a7");
											listaVirtual.Add("a8");
											
											break;
							
					case "riob58":
									listaVirtual.Add("Faixa Vermelha");
									listaVirtual.Add("Faixa Verde");
									listaVirtual.Add("Intermunicipal SP");
									listaVirtual.Add("Bairro a Bairro");
									listaVirtual.Add("Bonequinhos");
									listaVirtual.Add("Corredor ABD");
									listaVirtual.Add("STU Cinza");
									listaVirtual.Add("STU Faixa Vermelha");
									listaVirtual.Add("STU Vermelho");
											break;
										
					case "urplus":
									listaVirtual.Add("ABD");
									listaVirtual.Add("Piracicaba");
									
									listaVirtual.Add("Recife");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a3");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											listaVirtual.Add("a6");
											listaVirtual.Add("a7");
											listaVirtual.Add("a8");
											break;
										
					case "Mond08":
									listaVirtual.Add("ABD");
									listaVirtual.Add("ABD2");
									listaVirtual.Add("Campinas");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a3");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											listaVirtual.Add("a6");
											listaVirtual.Add("a7");
											listaVirtual.Add("a8");
											break;
							
					case "t14":
									listaVirtual.Add("Recife");
									listaVirtual.Add("Maua");
									listaVirtual.Add("Porto");
									listaVirtual.Add("EMTU");
									listaVirtual.Add("SBC");
									listaVirtual.Add("Canarinho");
									listaVirtual.Add("Praia Grande");
									listaVirtual.Add("Verde");
												listaVirtual.Add("a6");
												listaVirtual.Add("branco");
											break;
										
					case "vip4":
						 	    listaVirtual.Add("SBC"); 
						 	    listaVirtual.Add("Transcol");
								listaVirtual.Add("Verde"); 
								listaVirtual.Add("Rio"); 
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a3");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											listaVirtual.Add("a6");
											listaVirtual.Add("a7");
											listaVirtual.Add("a8");
												listaVirtual.Add("SBC");
												listaVirtual.Add("branco");
											break;
										
					case "senmidi":
									listaVirtual.Add("a4");
									listaVirtual.Add("branco");
									listaVirtual.Add("azul");
									listaVirtual.Add("vermelho");
											break;
										
					case "tgv":
									listaVirtual.Add("faixa vermelha");
									listaVirtual.Add("SBC");
									listaVirtual.Add("Canarinho");
									listaVirtual.Add("EPT");
									listaVirtual.Add("Caieiras");
									listaVirtual.Add("Himalaia");
									listaVirtual.Add("Santa Rita");
									listaVirtual.Add("Porto Alegre");
									listaVirtual.Add("Sao Roque");
											listaVirtual.Add("branco");
											break;

					case "Mi2M":
									listaVirtual.Add("a2");
									listaVirtual.Add("a3");
									listaVirtual.Add("a4");
									listaVirtual.Add("a8");
									listaVirtual.Add("Chile");
					        listaVirtual.Add("Mairipora");
					        listaVirtual.Add("PE");
					        listaVirtual.Add("Rio");
									listaVirtual.Add("branco");
											break;
										
					case "MiBRTS":
									listaVirtual.Add("Curitiba");
									listaVirtual.Add("Metropolitano");
									listaVirtual.Add("MRJ");
									listaVirtual.Add("Rio");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a3");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											listaVirtual.Add("a6");
											listaVirtual.Add("a7");
											listaVirtual.Add("a8");
											break;

					case "vip12p":
									listaVirtual.Add("Bonequinhos");
									listaVirtual.Add("EMTU");
									listaVirtual.Add("Campos");
									listaVirtual.Add("Ferraz");
									listaVirtual.Add("Sao Silvestre");
									listaVirtual.Add("SBC");
									listaVirtual.Add("Urubu");
									listaVirtual.Add("Jacarei");
									listaVirtual.Add("Osasco");
									listaVirtual.Add("Perimetral");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a4");
											listaVirtual.Add("a5");
											break;
										
					case "vip14p":
									listaVirtual.Add("a1");
									listaVirtual.Add("a2");
									listaVirtual.Add("a3");
									listaVirtual.Add("a4");
									listaVirtual.Add("a5");
									listaVirtual.Add("a6");
									listaVirtual.Add("a7");
									listaVirtual.Add("a8");
												listaVirtual.Add("Campinas");
												listaVirtual.Add("EMTU");
									break;
							
					case "PAR1200":
									listaVirtual.Add("ada");
									listaVirtual.Add("Asas");
									listaVirtual.Add("Br");
									listaVirtual.Add("cax");
									listaVirtual.Add("itap");
									listaVirtual.Add("Lito");
									listaVirtual.Add("TU");
											break;
										
					case "via3p":
											listaVirtual.Add("Branco");
											listaVirtual.Add("a1");
											listaVirtual.Add("a2");
											listaVirtual.Add("a4");
											listaVirtual.Add("Astro");
											listaVirtual.Add("EMTU");
											listaVirtual.Add("Mile1");
											listaVirtual.Add("Pilar");
											listaVirtual.Add("SG");
											listaVirtual.Add("BH");
											listaVirtual.Add("Pessoense");
											listaVirtual.Add("Curitiba");
											break;

        }

        // Removes any options set up in the editor so only this bus's names are shown.
        listaEscolhaSkin.ClearOptions();
        listaEscolhaSkin.AddOptions(listaVirtual);

        // seta um item aleatório...
        try
        {
            // The integer Random.Range excludes its maximum, so the index is 0 to Count-1; for
            // "pbc" with 34 names that is 0 to 33.
            listaEscolhaSkin.value = UnityEngine.Random.Range(0, listaEscolhaSkin.options.Count);
        } catch
        {}

        // Loads the preview for the initial selection; Start calls this once at the end.
        listaSkinsTrocouAtualizaVisualizacao();

    } // fim start ---
    
	// QUANDO SETA NOVA LISTA -->
    public void listaSkinsTrocouAtualizaVisualizacao()
    {
        // The file name is the label's current text, so the preview depends on the label already
        // showing the selected option's name.
        nomeArquivoSkin = textoNomeSkin.text;
        caminhoArquivoSkin = pastaDaSkin + nomeArquivoSkin;
				
        // set imagem
        try
        {
            // Resources.Load returns null when no asset exists at the path, and the "as" cast also
            // yields null for a non-texture asset, so a missing skin shows an empty image.
            imgSkin.texture = Resources.Load(caminhoArquivoSkin) as Texture;
        } catch
        {
            imgSkin.texture = null;
        }

        // Frees the previously shown texture once it is no longer referenced, so browsing many
        // skins doesn't keep them all loaded.
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
	
	
    /// <summary>
    /// Moves the dropdown selection by indice and wraps at both ends. With 10 options, value 9 and
    /// indice 1 gives 0; value 0 and indice -1 gives 9; value 4 and indice 1 gives 5.
    /// </summary>
    public void SetasVoltarAvancar(int indice)
    {
        try {
				      if (listaEscolhaSkin.value == (listaEscolhaSkin.options.Count - 1) && indice > 0)
				          listaEscolhaSkin.value = 0;
				      else if (listaEscolhaSkin.value == 0 && indice < 0)
				          listaEscolhaSkin.value = (listaEscolhaSkin.options.Count - 1);
				      else
				          listaEscolhaSkin.value += indice;
					}
					catch {
						// If any step above throws, the selection resets to the first option.
						listaEscolhaSkin.value = 0;
					}
    }

    public void SalvaSkinEVaiProMapa()
    {
        nomeArquivoSkin = textoNomeSkin.text;
        // An empty label skips writing the skin, so whatever "skin" value was stored earlier stays
        // in place, but Save and the scene load below still happen.
        if (!nomeArquivoSkin.Equals(""))
        {
            CyveviaPrefs.SetString("skin",nomeArquivoSkin);
            // Sets usarSkinEmbutida to 1 to go with a skin picked from this built-in list.
            CyveviaPrefs.SetInt("usarSkinEmbutida",1);
        }

        // Flushes the stored values before the map-selection scene loads.
        CyveviaPrefs.Save();
        SceneManager.LoadScene("LOAD3_cenaEscolhaMapa");
    }

    public void clicouCenaSkinDaPasta()
    {
        // Opens the folder-based skin scene without saving anything from this scene.
        SceneManager.LoadScene("LOAD2_cenaEscolhaSkinPasta");
    }



} // fim class ---
