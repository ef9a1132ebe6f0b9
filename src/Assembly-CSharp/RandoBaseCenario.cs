/*
 * Each scenery piece checks its distance from the main camera every frame. When the camera comes
 * within 1500 units of pontoFinal, it places the next piece from RandoControladora at that point.
 * When the camera is more than 1500 units from pontoInicio, the piece destroys itself. A chain of
 * pieces thus keeps growing ahead of the camera and being removed behind it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandoBaseCenario : MonoBehaviour
{
    public Transform pontoInicio;
    public Transform pontoFinal;
    private float distanciaMaximaPraMatar = 1500f;
    private float distanciaMinimaPraSpawn = 1500f;
    private float distPlayerDoInicio;
    private float distPlayerDoFinal;
    private bool jaSpawnou;

    GameObject pecaPraSpawn;

    void SpawnProximaParte(){
        // jaSpawnou makes each piece spawn only one successor, since the distance check keeps
        // firing every frame while the camera is near the end.
        if(!jaSpawnou){
            jaSpawnou = true;
            // PONTO QUE VAI SPAWNAR A PROXIMA PARTE,no chao do pontofinal.
            Vector3 pontoSpawn = pontoFinal.position;
            /// PUXA A PROXIMA PECA NA CONTROLADORA
            pecaPraSpawn = RandoControladora.ProximaPecaPraSpawn();
            Instantiate(pecaPraSpawn, pontoFinal.position, Quaternion.identity);
        }
    }
    void SeMata(){
        Destroy(this.gameObject);
    }

    void ChecaDistancias()
    {
        distPlayerDoInicio = Vector3.Distance(pontoInicio.transform.position, Camera.main.transform.position);
        distPlayerDoFinal = Vector3.Distance(pontoFinal.transform.position, Camera.main.transform.position);

        if (distPlayerDoInicio > distanciaMaximaPraMatar)
        {
            StartCoroutine(SeMataCoroutine());
        }
        if (distPlayerDoFinal < distanciaMinimaPraSpawn)
        {
             StartCoroutine(SpawnProximaParteCoroutine());
        }
    }
    void Update()
    {
        ChecaDistancias();
    }
    IEnumerator SeMataCoroutine()
    {
        SeMata();
        yield return new WaitForSeconds(0);
    }
    IEnumerator SpawnProximaParteCoroutine()
    {
        SpawnProximaParte();
        yield return new WaitForSeconds(0);
    }
}
