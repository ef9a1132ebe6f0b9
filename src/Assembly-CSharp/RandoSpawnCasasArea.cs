using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandoSpawnCasasArea : MonoBehaviour
{

    //estilo tiles mapa 2d. Deixei na unha o spaw de objetos (instantiate array)
    public int mapWidth = 50;
    public int mapHeight = 50;
    public int buildingFootprint = 30;

    void SpawnObjetosAe(Vector3 posBase)
    {
        // Define a escala do ruído aleatorio, pra gerar layout novo toda hora, o objeto esta em zero agora
        float noiseScale = (float)Random.Range(0, 100);

        // Gera o ruído Perlin para determinar o tipo dos prédios
        for (int z = 0; z < mapHeight; z++)
        {
            for (int x = 0; x < mapWidth; x++)
            {
                // Gera um valor de ruído entre 0 e 1 para cada célula do plano
                float noiseValue = Mathf.PerlinNoise((x / 10f) + noiseScale, (z / 10f) + noiseScale);
                // noise para int
                int noiInt = (int)(noiseValue * 10);

                // Calcula a posição do prédio no plano
                Vector3 buildingPosition = new Vector3(posBase.x + x * buildingFootprint, posBase.y + 0, posBase.z + z * buildingFootprint);

                // Instancia os prédios na posição calculada
                try
                {
                  if(noiInt < 5 )
                  {
                    Instantiate(RandoControladora.objPrediosAltos[Random.Range(0, RandoControladora.objPrediosAltos.Length)], buildingPosition, Quaternion.identity, transform.parent);
                  }else{
                    Instantiate(RandoControladora.objPrediosNYC[Random.Range(0, RandoControladora.objPrediosNYC.Length)], buildingPosition, Quaternion.identity, transform.parent);
                  }
                }
                catch { }

            }
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(SpawnObjetosAgora());
    }

    IEnumerator SpawnObjetosAgora()
    {
        SpawnObjetosAe(this.transform.position);

        yield return new WaitForSeconds(0);
    }
}
