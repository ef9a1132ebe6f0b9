using System;
using UnityEngine;

[CreateAssetMenu(fileName = "Data", menuName = "ScriptableObjects/ProtonEspecificos", order = 1)]

/*
ESTRUTURA:
1)Cada mapa tem TODOS AS SUAS LINHAS E SEUS TILES INICIAIS, que sao os pontos usados pra quando chamar a linha pelo codigo CommandHere, chamar pelo nome da linha
2) Cada onibus tem X skins, elas sao lidas, porem foda-se por enquanto.
*/
public class ProtonEspecificos : ScriptableObject
{
    [SerializeField]
    public PBSBus[] onibus;

    [SerializeField]
    public PBSMapa[] mapas;

    [Serializable]
    public class PBSBus{
      [SerializeField]
      string nome;

      [SerializeField]
      string[] skins;
    }

    [Serializable]
    public class PBSMapa{
      [SerializeField]
      string nome;

      [SerializeField]
      PBSLinha[] linhas;

    }
    [Serializable]
    public class PBSLinha{
      [SerializeField]
      string entrypoint;

      [SerializeField]
      string tileInicial;

    }





  }
