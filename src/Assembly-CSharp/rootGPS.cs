using UnityEngine;

public class rootGPS : MonoBehaviour
{
    string linhaAtual;

    public GameObject[] tdsAsLinhas;

    private void Awake() {
      AtivaSoLinhaAtual();
    }
    public void AtivaSoLinhaAtual()
    {
        // testa a prefs primeiro (ultra convenio pros rootStops reconhecer essa linha como correta)
        try
        {
            linhaAtual = CyveviaPrefs.GetString("entrypoint", "DEFAULT");

            //pra nao dar erro do código
            for (int g = 0; g < tdsAsLinhas.Length; g++)
            {
                tdsAsLinhas[g].SetActive(false);
            }

            for (int i = 0; i < tdsAsLinhas.Length; i++)
            {
                //deu no scriptRoot
                if (tdsAsLinhas[i].name.Equals(linhaAtual))
                {
                    tdsAsLinhas[i].SetActive(true);
                }
            }
        }
        catch { }
    }

}
