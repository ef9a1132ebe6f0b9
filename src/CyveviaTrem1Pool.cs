/*
 * Holds one array of train prefabs for each of the suburbio, metro and cargas kinds, and returns a
 * random entry from the array asked for. It hands back the prefab itself, not a copy, so the
 * caller does the spawning.
 */
using UnityEngine;

//prefabs dos trens do mapa, os WaiPointTrem spawners pedem um trem daqui
public class CyveviaTrem1Pool : MonoBehaviour
{
    public enum TiposTrem
    {
        custom, suburbio, metro, cargas
    }

    public static float minDistPraSpawn = 300f;
    public static float maxDistPraSpawn = 1000f;

    public GameObject[] trensSuburbio;
    public GameObject[] trensMetro;
    public GameObject[] trensCargas;

    public GameObject GetRandomSuburbioTrain()
    {
        return PegaUmAleatorio(trensSuburbio);
    }

    public GameObject GetRandomMetroTrain()
    {
        return PegaUmAleatorio(trensMetro);
    }

    public GameObject GetRandomCargasTrain()
    {
        return PegaUmAleatorio(trensCargas);
    }

    /// <summary>
    /// Returns null when the array is missing or empty. Random.Range with int arguments leaves out
    /// the upper bound, so with 3 prefabs the index is 0, 1 or 2.
    /// </summary>
    GameObject PegaUmAleatorio(GameObject[] lista)
    {
        if (lista == null || lista.Length == 0)
            return null;
        return lista[Random.Range(0, lista.Length)];
    }
}
