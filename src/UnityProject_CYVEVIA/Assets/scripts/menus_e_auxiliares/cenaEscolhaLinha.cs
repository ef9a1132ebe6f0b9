/*
 * Lets the player pick a line (entry point) for the map chosen earlier, then starts that map.
 * Start reads the saved map name and mode flags. It builds the line list from a mod's
 * entrypoints_list.txt or from fixed per-map lists, fills the dropdown and shows a preview.
 * Changing the dropdown refreshes the preview from the caption text. Confirming saves the entry
 * point, its start tile and the tip toggle through CyveviaPrefs before the scene changes. Arrow
 * keys cycle the list with wrap-around, Escape goes back to map selection and Enter confirms.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

public class cenaEscolhaLinha : MonoBehaviour
{
    /// <summary>
    /// Static, so it outlives this scene. Only the mod branch of Start sets it, to the mod's
    /// "dest/" folder, under which each line has a subfolder holding its preview.png.
    /// </summary>
    public static string pastaBaseLinhasMapMod = "";

    string nomeDoMapa = "";
    string nomeDoEntryPoint = "";
    
    public Dropdown listaEscolhaLinha;
    public Text textoLinhaEscolhida;
    public RawImage imgDemoLinha;
    public Toggle tgDicaDoDia;

    /// <summary>
    /// Read once in Start from the "ehModMapa" preference. It decides whether previews come from
    /// the mod folder on disk or from Resources.
    /// </summary>
    bool ehModMapa;

    /// <summary>
    /// Saved as "tileQueTemOEntryPoint". SalvaLinhaEVaiproMapa overwrites it only for known map and
    /// line pairs, so any other pair saves whatever it already holds, which is "0x0" at first.
    /// </summary>
    string nomeDoPrimeiroTile = "0x0";

    /// <summary>
    /// Also reached through Escape in Update. It collects garbage and unloads unused assets before
    /// switching back to the map selection scene.
    /// </summary>
    public void clicouVoltar()
    {
        GC.Collect();
        Resources.UnloadUnusedAssets();
        SceneManager.LoadScene("LOAD3_cenaEscolhaMapa");
    }

    void Update()
    {
        // Keys are checked in this order and each branch returns, so at most one action runs per
        // frame even if several keys are released together.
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
            SalvaLinhaEVaiproMapa();
            return;
        }
    }

    /// <summary>
    /// Moves the selection by indice with wrap-around. With 5 options, value 4 and indice 1 go to
    /// 0, and value 0 and indice -1 go to 4. Any exception resets the selection to the first
    /// option. Setting value raises the dropdown's onValueChanged event.
    /// </summary>
    public void SetasVoltarAvancar(int indice)
    {
        try {
            if (listaEscolhaLinha.value == listaEscolhaLinha.options.Count - 1 && indice > 0) {
                listaEscolhaLinha.value = 0;
            } else if (listaEscolhaLinha.value == 0 && indice < 0) {
                listaEscolhaLinha.value = listaEscolhaLinha.options.Count - 1;
            } else {
                listaEscolhaLinha.value += indice;
            }
        } catch {
            listaEscolhaLinha.value = 0;
        }
    }

    void Start()
    {
        // Defaults to "Aricanduva" when no map was saved, and to a built-in map when "ehModMapa"
        // is absent.
        nomeDoMapa = CyveviaPrefs.GetString("mapa", "Aricanduva");
        List<string> lst = new List<string>();
        ehModMapa = CyveviaPrefs.GetBool("ehModMapa", false);

        bool ehRodoviario = CyveviaMobileControls.ehRodoviario;

        if (ehModMapa) {

            // "mapamod" holds the INI file name that the map selection scene saved, resolved
            // relative to ProtonPaths.pastaModsMapas.
            string pathDoINI = ProtonPaths.pastaModsMapas + CyveviaPrefs.GetString("mapamod", "zzz");

            if (File.Exists(pathDoINI)) {

                INIParser parser = new INIParser();
                parser.Open(pathDoINI);

                // Both paths come from the [map] section. With baseDir "meuMapa" and modelsDir
                // "m", the list is read from pastaModsMapas +
                // "meuMapa/tiles/m/entrypoints_list.txt" and previews are looked up under
                // pastaModsMapas + "meuMapa/dest/".
                string pathDoTxtComAsLinhas = ProtonPaths.pastaModsMapas + parser.ReadValue("map", "baseDir", "zzz") + "/tiles/" + parser.ReadValue("map", "modelsDir", "zzz") + "/entrypoints_list.txt";
                pastaBaseLinhasMapMod = ProtonPaths.pastaModsMapas + parser.ReadValue("map", "baseDir", "zzz") + "/dest/";

                parser.Close();

                if (Zebug.Zebugar)
                    Zebug.Log("Carregando lista de linhas: " + pathDoTxtComAsLinhas);

                if (File.Exists(pathDoTxtComAsLinhas)) {

                    // Each line of the file becomes one option as-is, blank lines included. The
                    // option text is later used as the entry point name and as the preview
                    // subfolder name.
                    string[] linhas = File.ReadAllLines(pathDoTxtComAsLinhas);

                    foreach (string linha in linhas) {
                        lst.Add(linha);
                    }

                } else {
                    // "TREINAMENTO" is the fallback option when the mod's list file or INI file is
                    // missing, and also for unrecognised built-in maps.
                    lst.Add("TREINAMENTO");
                }

            } else {
                lst.Add("TREINAMENTO");
            }

        } else if (ehRodoviario) {

            // In this mode only "UBETA" gets options; any other map name leaves the list empty.
            if (nomeDoMapa == "UBETA") {
                lst.Add("111");
                lst.Add("22");
                lst.Add("333");
                lst.Add("etc");
            }

        } else if (nomeDoMapa == "Aricanduva" || nomeDoMapa == "AricanduvaHD") {
            // These option texts must match the case labels in SalvaLinhaEVaiproMapa and the image
            // names under imgsLinhas/<map>/ in Resources. Otherwise the start tile keeps its
            // current value and no preview is shown.
            lst.Add("101C-10 TP");
            lst.Add("101C-10 TS");
            lst.Add("1022-10 TP");
            lst.Add("1022-10 TS");
            lst.Add("407B-10 TP");
            lst.Add("407B-10 TS");
            lst.Add("407U-10 TP");
            lst.Add("407U-10 TS");
            lst.Add("123TRO TP");
            lst.Add("123TRO TS");
            lst.Add("767 TP");
            lst.Add("768 TP");
            lst.Add("2027-10 TP");
            lst.Add("2027-10 TS");
            lst.Add("407U-51 TP");
            lst.Add("407U-51 TS");
            lst.Add("127TRO TP");
            lst.Add("127TRO TS");
            lst.Add("880 TP");
            lst.Add("880 TS");
            lst.Add("3207-10 TP");
            lst.Add("3209-10 TP");

            lst.Add("4520-10 TP");
            lst.Add("4520-10 TS");
            lst.Add("5367-10 TP");
            lst.Add("5367-10 TS");
            lst.Add("515W-10 TP");
            lst.Add("575Y-10 TP");
            lst.Add("575Y-10 TS");
            lst.Add("7700-10 TP");
            lst.Add("7700-10 TS");
            lst.Add("7700-51 TP");
            lst.Add("7700-51 TS");
            lst.Add("129I-10 TP");
            lst.Add("129I-10 TS");

            lst.Add("3005-10 TP");
            lst.Add("3005-10 TS");
            lst.Add("Garagem 1");

        } else if (nomeDoMapa == "Aricanduva - Corredor Sul") {
            lst.Add("3207-10 TP");
            lst.Add("3209-10 TP");
            lst.Add("3005-10 TP");
            lst.Add("3005-10 TS");   
        } else if (nomeDoMapa == "Aricanduva - Corredor Central") {
            lst.Add("4520-10 TP");
            lst.Add("4520-10 TS");
        } else if (nomeDoMapa == "Fiktivdorf") {
            lst.Add("100-01");
            lst.Add("100-02");
        } else if (nomeDoMapa == "Uipe") {            
            lst.Add("275-01");
            lst.Add("276-01");
            lst.Add("77-01");
            lst.Add("77-02");
        } else if (nomeDoMapa == "Longeee") {            
            lst.Add("1");
            lst.Add("2");
        } else if (nomeDoMapa == "Polo Industrial") {            
            lst.Add("1 TP");
            lst.Add("1 TS");
            lst.Add("2 TP");
            lst.Add("2 TS");
            lst.Add("3 TP");
            lst.Add("3 TS");
            lst.Add("4 TP");
            lst.Add("4 TS");
            lst.Add("5 TP");
            lst.Add("6 TP");
        } else {
            lst.Add("TREINAMENTO");
        }

        // Replaces any existing options. The preview is then refreshed directly for the initial
        // selection.
        listaEscolhaLinha.ClearOptions();
        listaEscolhaLinha.AddOptions(lst);
        listaLinhasTrocouAtualizaVisualizacao();
        // Restores the tip toggle, defaulting to on; SalvaLinhaEVaiproMapa writes it back.
        tgDicaDoDia.isOn = CyveviaPrefs.GetBool("mostrarDicaDoDia", true);
    }

    public void clicouAjuda()
    {
        Application.OpenURL("http://www.route-help.example/blog/static/1573195650-help-routes/");
    }

    /// <summary>
    /// Reads the displayed caption rather than the dropdown index, so the caption must already show
    /// the new option. Mod maps load pastaBaseLinhasMapMod + entry + "/preview.png" from disk.
    /// Built-in maps load imgsLinhas/&lt;map&gt;/&lt;entry&gt; from Resources, which yields no
    /// texture when absent. Any exception clears the image.
    /// </summary>
    public void listaLinhasTrocouAtualizaVisualizacao()
    {
        nomeDoEntryPoint = textoLinhaEscolhida.text;

        string baseImgPath = "imgsLinhas/" + nomeDoMapa + "/" + nomeDoEntryPoint;

        try {
            if (ehModMapa) {
                imgDemoLinha.texture = CyveviaUtils.CarregaTextura(pastaBaseLinhasMapMod + nomeDoEntryPoint + "/preview.png", false);
            } else {
                imgDemoLinha.texture = Resources.Load(baseImgPath) as Texture;
            }
        } catch {
            imgDemoLinha.texture = null;
        }

        // Lets assets no longer referenced, such as a preview that is no longer shown, be unloaded
        // each time the selection changes.
        GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Also reached through Enter in Update. It saves the entry point, but skips this when the
    /// caption is empty, which keeps the previous one. It then picks a start tile for the map and
    /// line, persists the settings and either loads the map or first shows an ad scene.
    /// </summary>
    public void SalvaLinhaEVaiproMapa()
    {
        nomeDoEntryPoint = textoLinhaEscolhida.text;

        if (nomeDoEntryPoint != "")
            CyveviaPrefs.SetString("entrypoint", nomeDoEntryPoint);

        bool ehRodoviario = CyveviaMobileControls.ehRodoviario;

        if (ehRodoviario) {

            if (nomeDoMapa.Equals("Aricanduva")) {
                switch (nomeDoEntryPoint) {
                case "111":
                        nomeDoPrimeiroTile = "0x0";
                        break;
                case "222":
                        nomeDoPrimeiroTile = "0x0";
                        break;
                }
            }



        } else if (nomeDoMapa.Equals("Aricanduva") || nomeDoMapa == "AricanduvaHD") {
            // Tiles are stored as the strings written here. For example, "880 TP" selects "-3x2",
            // which is saved unchanged under "tileQueTemOEntryPoint".
            switch (nomeDoEntryPoint) {
            case "101C-10 TP":
                nomeDoPrimeiroTile = "0x0";
            break;

            case "101C-10 TS":
                nomeDoPrimeiroTile = "0x1";
            break;

            case "1022-10 TP":
                    nomeDoPrimeiroTile = "-1x0";
                break;

            case "1022-10 TS":
                nomeDoPrimeiroTile = "0x1";
            break;

                case "Garagem 1":
                    nomeDoPrimeiroTile = "-1x0";
                    break;

            case "407B-10 TP":
                nomeDoPrimeiroTile = "0x0";
            break;

            case "407B-10 TS":
                nomeDoPrimeiroTile = "0x4";
            break;

            case "407U-10 TP":
                nomeDoPrimeiroTile = "-1x0";
            break;

            case "407U-10 TS":
                nomeDoPrimeiroTile = "0x4";
            break;

            case "767 TP":
                nomeDoPrimeiroTile = "-1x4";
            break;

            case "768 TP":
                nomeDoPrimeiroTile = "-1x4";
            break;

            case "123TRO TP":
                nomeDoPrimeiroTile = "-1x4";
            break;

            case "123TRO TS":
                nomeDoPrimeiroTile = "-1x0";
            break;

            case "2027-10 TP":
                nomeDoPrimeiroTile = "0x0";
            break;

            case "2027-10 TS":
                nomeDoPrimeiroTile = "-4x0";
            break;

            case "407U-51 TP":
                nomeDoPrimeiroTile = "-4x0";
            break;

            case "407U-51 TS":
                nomeDoPrimeiroTile = "0x4";
            break;

            case "127TRO TP":
                nomeDoPrimeiroTile = "-1x4";
            break;

            case "127TRO TS":
                nomeDoPrimeiroTile = "-4x0";
            break;

            case "880 TP":
                nomeDoPrimeiroTile = "-3x2";
            break;

            case "880 TS":
                nomeDoPrimeiroTile = "-4x0";
            break;

            case "3207-10 TP":
                    nomeDoPrimeiroTile = "-7x-6";
                break;
            case "3209-10 TP":
                    nomeDoPrimeiroTile = "-7x-6";
                break;
            case "4520-10 TP":
                    nomeDoPrimeiroTile = "-7x-6";
                break;
            case "4520-10 TS":
                    nomeDoPrimeiroTile = "-7x-2";
                break;
            case "5367-10 TP":
                    nomeDoPrimeiroTile = "-6x-1";
                break;
            case "5367-10 TS":
                    nomeDoPrimeiroTile = "-7x-2";
                break;
            case "515W-10 TP":
                    nomeDoPrimeiroTile = "-6x0";
                break;
            case "575Y-10 TP":
                    nomeDoPrimeiroTile = "-6x0";
                break;
            case "575Y-10 TS":
                    nomeDoPrimeiroTile = "-1x0";
                break;
            case "7700-10 TP":
                    nomeDoPrimeiroTile = "-7x-6";
                break;
            case "7700-10 TS":
                    nomeDoPrimeiroTile = "-4x0";
                break;
            case "7700-51 TP":
                    nomeDoPrimeiroTile = "-7x-6";
                break;
            case "7700-51 TS":
                    nomeDoPrimeiroTile = "0x4";
                break;
            case "129I-10 TP":
                    nomeDoPrimeiroTile = "-2x0";
                break;
            case "129I-10 TS":
                    nomeDoPrimeiroTile = "-5x0";
                break;
            case "3005-10 TP":
                    nomeDoPrimeiroTile = "-7x-6";
                break;
            case "3005-10 TS":
                    nomeDoPrimeiroTile = "-5x-6";
                break;

            }
        } else if (nomeDoMapa.Equals("Fiktivdorf")) {
            switch (nomeDoEntryPoint) {
                case "100-01":
                    nomeDoPrimeiroTile = "0x0";
                    break;
                case "100-02":
                    nomeDoPrimeiroTile = "0x1";
                    break;
            }
        }

        CyveviaPrefs.SetString("tileQueTemOEntryPoint", nomeDoPrimeiroTile);
        CyveviaPrefs.SetBool("mostrarDicaDoDia", tgDicaDoDia.isOn);

        // Runs before either path below changes scene, so the values are written before the next
        // scene starts.
        CyveviaPrefs.Save();

        GC.Collect();
        Resources.UnloadUnusedAssets();

        // When ProtonConstantes.podeUsarOnibusBloqueados() returns true, the map loads straight
        // away through CarregaMapaAgora. Otherwise an ad scene is loaded first.
        if (ProtonConstantes.podeUsarOnibusBloqueados()) {

            ProtonConstantes.CarregaMapaAgora();

        } else {
            CarregaAnuncioAleatorioProprio();
        }

    }

    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so the name ends in a digit from 0 to
    /// 9, for example "anuncioVideoProprio7". All ten scenes must be in the build.
    /// </summary>
    private void CarregaAnuncioAleatorioProprio()
    {
        SceneManager.LoadScene("anuncioVideoProprio" + UnityEngine.Random.Range(0, 10).ToString());
    }

}
