using UnityEngine;

public class RandoControladora : MonoBehaviour
{

    // ESSAS SAO AS LISTAS DE PECAS QUE VAO SER SPAWNADAS, NA RANDOM PEGA A PRIMEIRA DA LISTA
    public static GameObject[] pecasPraSpawn;

    // PREDINHOS QUE SPAWNAM
    public GameObject[] pecasPraSpawnAqui;
    public static GameObject[] objPrediosAltos;
    public GameObject[] objPrediosAltosAqui;
    public static GameObject[] objPrediosNYC;
    public GameObject[] objPrediosNYCAqui;

    void Awake(){
        pecasPraSpawn = pecasPraSpawnAqui;

        objPrediosAltos = objPrediosAltosAqui;

        objPrediosNYC = objPrediosNYCAqui;
    }

    public static GameObject ProximaPecaPraSpawn(){
        return pecasPraSpawn[0];
    }
}
