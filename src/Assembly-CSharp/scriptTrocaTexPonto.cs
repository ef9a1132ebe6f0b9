using UnityEngine;

public class scriptTrocaTexPonto : MonoBehaviour
{
    private void AtualizaTexturas()
    {
        try
        {
            GetComponent<Renderer>().material.mainTexture = anunciosCyveviaPontos.instance.TexturaPontoSequencial();
        }
        catch { }
    }
    // Start is called before the first frame update
    void Start()
    {
        AtualizaTexturas();
    }
}
