using UnityEngine;

// Materiais usados pra mostrar os objetos de depuracao dos mapas mod (entrypoints, caminhos, colisores).
public class rootMateriaisDebug : MonoBehaviour {
    public static rootMateriaisDebug instance = null;

    public Material matDesceTdMundo;
    public Material matEntrypoint;
    public Material matPathCarro;
    public Material matPathCarroCustomSpawner;
    public Material matPathTrem;
    public Material matPathPedestre;
    public Material matSpawnPassageiro;
    public Material matBusStopCollider;

    void Awake() {
        instance = this;
    }

    void OnDestroy() {
        if (instance == this) instance = null;
    }
}
