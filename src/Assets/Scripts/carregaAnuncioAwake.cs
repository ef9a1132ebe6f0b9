using UnityEngine;

// Posto pelo CyveviaMobileControls no Awake do mapa: prepara o lugar dos anuncios (gAds) pra quem ve anuncios.
public class carregaAnuncioAwake : MonoBehaviour {
    void Awake() {
        if (gAds.instance == null && ProtonConstantes.PodeMostrarAdsPraEsseUser()) {
            new GameObject("gAds").AddComponent<gAds>();
        }
    }
}
