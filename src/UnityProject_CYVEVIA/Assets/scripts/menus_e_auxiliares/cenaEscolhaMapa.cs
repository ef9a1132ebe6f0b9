/*
 * Lets the player pick a map and its display options before line selection. Start lists mod maps
 * found as "*.map.txt" files, prefixed "MOD ", then the built-in maps for the current edition. It
 * also restores the last index and the option toggles, and shows a preview.
 * SalvaMapaEVaiProEntrypoint writes the choice and toggles through CyveviaPrefs and loads
 * LOAD4_cenaEscolhaLinha, whose script reads "mapa", "mapamod" and "ehModMapa". OnDestroy saves
 * the dropdown index under "listaMapaItem".
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using UnityEngine.SceneManagement;
using System;
using System.Collections.Generic;

public class cenaEscolhaMapa : MonoBehaviour
{
    /// <summary>
    /// Holds the last mod preview created in listaMapasAtualizaImagem; each new mod selection
    /// replaces it.
    /// </summary>
    Texture2D load_s01_texture;
    public GameObject objAvisoRAM;
    
    public Toggle tgDebugMapa;

    void Start()
    {
        // The map debug toggle is shown only when "debugAtivado" is set. Otherwise it is forced
        // off and hidden, and the catch ignores any exception, such as an unassigned toggle.
        if (CyveviaPrefs.GetBool("debugAtivado", false)) {
            tgDebugMapa.isOn = CyveviaPrefs.GetBool("debugMapa", false);
        } else {
            try {
                tgDebugMapa.isOn = false;
                tgDebugMapa.interactable = false;
                tgDebugMapa.gameObject.SetActive(false);
            } catch {
            }
        }

        // Each toggle is on only when its stored int is exactly 1; missing keys default to 0.
        usarDetalhesExtras.isOn = CyveviaPrefs.GetInt("usarDetalhesExtras1", 0) == 1;
        usarSkinsDoMapa.isOn = CyveviaPrefs.GetInt("usarSkinsDoMapa", 0) == 1;
        usarSkinsPersonalizadas.isOn = CyveviaPrefs.GetInt("usarModsDeSkinsNoTrafego", 0) == 1;

        // Applied once here so the custom-skin toggle starts with the right interactable state.
        tgSkinsMapaAlterou();
        
        int qMapasMod = 1;

        List<string> lst = new List<string>();

        if (qMapasMod != 0) {
            try {

                // Mods come first in the list. Any exception, such as a missing mods folder,
                // leaves the list without mods.
                string[] filter = new string[] { "*.map.txt" };
                List<FileInfo> files = new List<FileInfo>();

                DirectoryInfo dir = new DirectoryInfo(ProtonPaths.pastaModsMapas);
                foreach (var e in filter)
                    files.AddRange(dir.GetFiles(e));

                // The option keeps the full file name, for example "MOD city.map.txt". Other
                // methods strip the 4-character "MOD " prefix to get the INI file name back.
                foreach (FileInfo file in files)
                    lst.Add("MOD " + file.Name);
            
            } catch {
            }
        }

        // Edition flags pick the built-in entries, and ehPBSCore is checked before ehRodoviario.
        if (CyveviaMobileControls.ehPBSCore) {

            lst.Add("Tests for mods");

        } else if (CyveviaMobileControls.ehRodoviario) {

            lst.Add("MAPA DO RODOVIARIO");

        } else {

            lst.Add("Uipe");
            lst.Add("Fiktivdorf");
            lst.Add("Aricanduva");
            lst.Add("Polo Industrial");
            lst.Add("Longeee");
            lst.Add("Tests for mods");
            lst.Add("empty_test_bus_fps");
        }

        listaEscolhaMapa.AddOptions(lst);
        // The saved value is a position, not a name. If the number of mod files changed since it
        // was saved, it lands on a different map.
        listaEscolhaMapa.value = CyveviaPrefs.GetInt("listaMapaItem", 0);
        listaMapasAtualizaImagem();

    }

    private void Awake()
    {
    }

    /// <summary>
    /// Persists the dropdown position whenever the scene is left, and ignores any exception.
    /// </summary>
    private void OnDestroy()
    {
        try {
            CyveviaPrefs.SetInt("listaMapaItem", listaEscolhaMapa.value);
        } catch {
        }
    }

    /// <summary>
    /// Same wrap-around as in cenaEscolhaLinha: moving past the last option goes to 0, and moving
    /// back from 0 goes to the last. An exception resets the selection to the first map.
    /// </summary>
    public void SetasVoltarAvancar(int indice)
    {
        try {
            if (listaEscolhaMapa.value == listaEscolhaMapa.options.Count - 1 && indice > 0) {
                listaEscolhaMapa.value = 0;
            } else if (listaEscolhaMapa.value == 0 && indice < 0) {
                listaEscolhaMapa.value = listaEscolhaMapa.options.Count - 1;
            } else {
                listaEscolhaMapa.value += indice;
            }
        } catch {
            listaEscolhaMapa.value = 0;
        }
    }

    public void clicouAjuda()
    {
        Application.OpenURL("http://www.route-help.example/blog/static/1573195493-help-maps/");
    }

    /// <summary>
    /// Returns to a skin scene. It picks the mod scene when "usarModBus" is 1, else the built-in
    /// scene when "usarSkinEmbutida" (default 1) is 1, else the folder scene.
    /// </summary>
    public void clicouVoltar()
    {
        GC.Collect();
        Resources.UnloadUnusedAssets();

        if (CyveviaPrefs.GetInt("usarModBus", 0) == 1) {
            SceneManager.LoadScene("LOAD2_cenaEscolhaSkinMod");
        } else if (CyveviaPrefs.GetInt("usarSkinEmbutida", 1) == 1) {
            SceneManager.LoadScene("LOAD2_cenaEscolhaSkin");
        } else {
            SceneManager.LoadScene("LOAD2_cenaEscolhaSkinPasta");
        }
    }

    void Update()
    {
        // Keys are checked in order and each branch returns, so at most one action runs per frame.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            clicouVoltar();
            return;
        }


        if (Input.GetKeyUp(KeyCode.LeftArrow)) {
            SetasVoltarAvancar(-1);
            return;
        }
        if (Input.GetKeyUp(KeyCode.RightArrow)) {
            SetasVoltarAvancar(1);
            return;
        }


        if (Input.GetKeyUp(KeyCode.Return)) {
            SalvaMapaEVaiProEntrypoint();
            return;
        }
    }

    public Text txtEscolhaMapa;
    public RawImage imgDemoMapa;

    string nomeDoMapa;
    public Dropdown listaEscolhaMapa;

    /// <summary>
    /// Reads the caption text, not the index. For mod maps the preview path is pastaModsMapas +
    /// baseDir + "/" + preview, taken from the INI's [map] section, with preview defaulting to
    /// "preview.png". Built-in maps load imgsMapas/&lt;name&gt; from Resources.
    /// </summary>
    public void listaMapasAtualizaImagem()
    {
        imgDemoMapa.texture = null;

        nomeDoMapa = txtEscolhaMapa.text;

        if (nomeDoMapa.StartsWith("MOD ")) {

            string nomeDoIni = nomeDoMapa.Substring(4);
            string pathDoINI = ProtonPaths.pastaModsMapas + nomeDoIni;

            if (File.Exists(pathDoINI)) {

                INIParser parser = new INIParser();
                parser.Open(pathDoINI);

                string pathDaImagem = ProtonPaths.pastaModsMapas + parser.ReadValue("map", "baseDir", "zzz") + "/" + parser.ReadValue("map", "preview", "preview.png");

                parser.Close();

                if (File.Exists(pathDaImagem)) {

                    try {

                        byte[] imageBytes = File.ReadAllBytes(pathDaImagem);

                        load_s01_texture = null; 

                        // LoadImage resizes the 1x1 placeholder to the image's real size.
                        load_s01_texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
                        load_s01_texture.LoadImage(imageBytes);
                        imgDemoMapa.texture = load_s01_texture;

                    } catch {
                        imgDemoMapa.texture = null;
                    }

                }

            } else {
                imgDemoMapa.texture = null;
            }

        } else {
            string baseImgPath = "imgsMapas/" + nomeDoMapa;

            try {
                imgDemoMapa.texture = Resources.Load(baseImgPath) as Texture;
            } catch {
                imgDemoMapa.texture = null;
            }
        }

        // Always false here, so the RAM warning object stays hidden.
        bool ramDeveSerLimpaAntes = false;

        objAvisoRAM.SetActive(ramDeveSerLimpaAntes);

        GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    public Toggle usarDetalhesExtras, usarSkinsDoMapa, usarSkinsPersonalizadas;

    /// <summary>
    /// Custom traffic skins can be toggled only while map skins are on. The custom toggle's value
    /// is still saved when it is not interactable.
    /// </summary>
    public void tgSkinsMapaAlterou()
    {
        usarSkinsPersonalizadas.interactable = usarSkinsDoMapa.isOn;
    }

    public void SalvaMapaEVaiProEntrypoint()
    {
        nomeDoMapa = txtEscolhaMapa.text;

        // Mod maps store the generic name "ModMap" plus the INI file name. An empty caption
        // changes neither "mapa" nor "ehModMapa".
        if (nomeDoMapa.StartsWith("MOD ")) {

            CyveviaPrefs.SetString("mapa", "ModMap");
            CyveviaPrefs.SetString("mapamod", nomeDoMapa.Substring(4));
            CyveviaPrefs.SetInt("ehModMapa", 1);

        } else if (nomeDoMapa != "") {
            CyveviaPrefs.SetString("mapa", nomeDoMapa);
            CyveviaPrefs.SetInt("ehModMapa", 0);
        }

        if (usarDetalhesExtras.isOn) {
            CyveviaPrefs.SetInt("usarDetalhesExtras1", 1);
        } else {
            CyveviaPrefs.SetInt("usarDetalhesExtras1", 0);
        }

        if (usarSkinsDoMapa.isOn) {
            CyveviaPrefs.SetInt("usarSkinsDoMapa", 1);
        } else {
            CyveviaPrefs.SetInt("usarSkinsDoMapa", 0);
        }

        if (usarSkinsPersonalizadas.isOn) {
            CyveviaPrefs.SetInt("usarModsDeSkinsNoTrafego", 1);
        } else {
            CyveviaPrefs.SetInt("usarModsDeSkinsNoTrafego", 0);
        }


        CyveviaPrefs.SetBool("debugMapa", tgDebugMapa.isOn);

        // Runs before LoadScene, so the line-selection scene's Start sees the values written here.
        CyveviaPrefs.Save();

        SceneManager.LoadScene("LOAD4_cenaEscolhaLinha");
    }
}
