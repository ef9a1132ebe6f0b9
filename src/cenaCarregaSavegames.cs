/*
 * Loads a numbered savegame file, copies its map name into CyveviaPrefs with flags marking a save
 * load, then starts map loading; Escape or ClicouVoltar returns to scene 0.
 */
using System;
using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;

public class cenaCarregaSavegames : MonoBehaviour {

    public void CarregaSavegame(int id)
    {
        bool carregaM = false;
        // Example: id 3 reads persistentDataPath/savegames/3.txt.
        string caminhoArquivo = Application.persistentDataPath + "/savegames/" + id.ToString() + ".txt";
        if (File.Exists(caminhoArquivo))
        {
            if (Zebug.Zebugar)
                Zebug.LogError("Vamos carregar o savegame: " + caminhoArquivo);

            INIParser ini = new INIParser();
            ini.Open(caminhoArquivo);

            //Dados do mapa
            string mapaNoMomento = ini.ReadValue("savegame", "mapa", "zzz");
            // zzz is the fallback when the savegame section has no mapa key; then nothing is
            // written and no map is loaded.
            if (mapaNoMomento.Equals("zzz"))
            {
                if (Zebug.Zebugar)
                    Zebug.LogError("Mapa inexistente no save: " + caminhoArquivo);
            }
            else
            {
                CyveviaPrefs.SetString("mapa", mapaNoMomento);

                CyveviaPrefs.SetInt("loadSaveGame", 1);
                CyveviaPrefs.SetInt("ehModMapa", 0);

                CyveviaPrefs.SetString("arqSaveGame", id.ToString() +".txt");
                carregaM = true;
            }
            // Closed before the map loads, whether or not a map was found.
            ini.Close();
        }
        else
        {
            if (Zebug.Zebugar)
                Zebug.LogError("Savegame inexistente: " + caminhoArquivo);
        }
        // Only reached with carregaM true after every pref above is written, so the loader sees
        // the new values.
        if (carregaM)
            ProtonConstantes.CarregaMapaAgora();
        }

    public void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ClicouVoltar();
        }
    }

    public void ClicouVoltar()
    {
        SceneManager.LoadScene(0, LoadSceneMode.Single);
    }
}
