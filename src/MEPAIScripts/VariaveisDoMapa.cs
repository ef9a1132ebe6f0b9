using UnityEngine;

// Variaveis de cada mapa: quantos ids de skins o trafego do mapa tem.
public class VariaveisDoMapa : MonoBehaviour
{
    public static int qtdeIdsSkinsStatic = 1;
    public int qtdeIdsSkins = 1;

    void Awake()
    {
        qtdeIdsSkinsStatic = qtdeIdsSkins;
    }
}
