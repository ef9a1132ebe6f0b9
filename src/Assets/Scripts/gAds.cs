using UnityEngine;

// Lugar dos anuncios do jogo. Esta versao nao tem servico de anuncios: nenhum anuncio e mostrado.
public class gAds : MonoBehaviour {
    public static gAds instance = null;

    void Awake() {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDestroy() {
        if (instance == this) instance = null;
    }

    public void MostraAdExtra() {
        if (!ProtonConstantes.PodeMostrarAdsPraEsseUser()) return;
        if (Zebug.Zebugar) Zebug.Log("Anuncio extra: sem servico de anuncios, nada a mostrar");
    }
}
