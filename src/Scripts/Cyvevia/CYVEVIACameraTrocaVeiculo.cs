/*
 * Cycles the driven bus on Backspace by stepping an index through ListaDeOnibus. The current bus
 * has its control and input scripts disabled, then every bus and extra part is deactivated. The
 * next bus is activated with its matching extra and controls, and the orbit camera is retargeted
 * to that bus's driver head position. The camera object is then reparented to that position, so it
 * moves with the bus.
 */
using UnityEngine;

public class CYVEVIACameraTrocaVeiculo : MonoBehaviour
{
    /// <summary>
    /// Starts at -1, so the call in Start moves to index 0; the first disable attempt throws on
    /// index -1 and the catch swallows it.
    /// </summary>
    public int veicAtual = -1;

    public GameObject[] ListaDeOnibus;
    public GameObject[] ListaDePartesExtras;
    private bool desativarOsOutros = true;
    private MouseOrbitCSHARP scriptCam;


    // Use this for initialization
    void Start()
    {
        scriptCam = GetComponent<MouseOrbitCSHARP>();
        TrocaVeiculo();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Backspace))
        {
            TrocaVeiculo();
        }
    }


    void TrocaVeiculo(bool incrementar = true)
    {
        // Detached first, so deactivating the old bus does not also deactivate the camera as its
        // child.
        transform.parent = null;

        try
        {
            ListaDeOnibus[veicAtual].transform.GetComponent<Cyvevia.CYVEVIAControlesBus>().enabled = false;
            ListaDeOnibus[veicAtual].transform.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = false;
        }
        catch
        {

        }


        foreach (GameObject onibus in ListaDeOnibus)
        {
            try
            {
                onibus.SetActive(false);
            }
            catch { }
        }

        foreach (GameObject extras in ListaDePartesExtras)
        {
            try
            {
                if (extras != null)
                    extras.SetActive(false);
            }
            catch { }
        }

        if (incrementar)
            veicAtual++;

        if (veicAtual >= ListaDeOnibus.Length || veicAtual < 0)
        {
            veicAtual = 0;
        }

        scriptCam.Target = ListaDeOnibus[veicAtual].transform;
        scriptCam.PosicaoCamF1 = ListaDeOnibus[veicAtual].transform.Find("CamPos/CabecaMotorista/Motorista").transform;

        transform.parent = scriptCam.PosicaoCamF1.transform;

        try
        {
            ListaDeOnibus[veicAtual].transform.GetComponent<EVP.VehicleStandardInputCyvevia>().enabled = true;
            ListaDeOnibus[veicAtual].transform.GetComponent<Cyvevia.CYVEVIAControlesBus>().enabled = true;
        }
        catch
        {

        }

        ListaDeOnibus[veicAtual].SetActive(true);

        // ListaDePartesExtras is read at the same index, so it needs at least as many entries as
        // ListaDeOnibus.
        if (ListaDePartesExtras[veicAtual] != null)
        {
            ListaDePartesExtras[veicAtual].SetActive(true);
        }
    }


}
