/*
 * On Start, loads the chosen bus, skin folder, map and entry point from CyveviaPrefs into static
 * strings, using defaults when a key is missing.
 */
using UnityEngine;
using Cyvevia;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CyveviaCanvasCarregaBusEMapa : MonoBehaviour
{
    public static string bus = "", pastaBusSkin = "", arquivoSkin = "", mapa = "", entrypoint = "";

    void Start()
    {
        bus = CyveviaPrefs.GetString("bus", "pbc");
        pastaBusSkin = CyveviaPrefs.GetString("pastaBusSkin", "onibus/pbc/skins/");
        // The skin file name is fixed; only the folder comes from prefs.
        arquivoSkin = pastaBusSkin + "himalaia.png";
        mapa = CyveviaPrefs.GetString("mapa", "CORREDORSP1");
        entrypoint = CyveviaPrefs.GetString("entrypoint", "");

    }


    public void TrocaBus()
    {

    }

    public void PopulateSkinList()
    {

    }

    public void TrocaSkin()
    {

    }

    public void TrocaMapa()
    {

    }

    public void PopulateEntryPointList()
    {
    }
}
