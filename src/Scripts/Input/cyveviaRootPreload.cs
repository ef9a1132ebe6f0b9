using UnityEngine;

// Raiz da cena XXPCPRELOAD (cache na RAM): fica viva entre as cenas ate o usuario desmarcar o cache.
public class cyveviaRootPreload : MonoBehaviour {
    public static cyveviaRootPreload instancia = null;

    void Awake() {
        instancia = this;
        DontDestroyOnLoad(gameObject);
    }

    public static void DestroiASiMesmo() {
        if (instancia != null) {
            Destroy(instancia.gameObject);
            instancia = null;
        }
    }

    void OnDestroy() {
        if (instancia == this) instancia = null;
    }
}
