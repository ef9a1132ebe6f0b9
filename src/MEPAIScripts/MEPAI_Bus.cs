/*
 * Each time the bus is enabled, it picks a skin sector and hands it to the attached skin changer,
 * but only when map skins are turned on globally. Any exception along the way is caught and
 * dropped.
 */
using UnityEngine;

public class MEPAI_Bus : MonoBehaviour
{
    public bool ehBus = true;
    public bool randomSetorWhenAppear = true;
    public string destinoLetreiro = "";
    public int setorDesteBus = 0;

    public TrocaSkin_AI scriptTrocadorSkin;

    void Awake()
    {
        // Falls back to the skin changer on this same object when none is assigned.
        if (!scriptTrocadorSkin)
            scriptTrocadorSkin = GetComponent<TrocaSkin_AI>();
    }

    void AtualizaSkinDeAcordoComARota()
    {
        try
        {
            if (!CyveviaMobileControls.usarSkinsDoMapa)
                return;

            int qtdeSkins = VariaveisDoMapa.qtdeIdsSkinsStatic;
            if (qtdeSkins > 0)
            {
                // Integer Random.Range excludes its maximum, so with 5 skins the sector is 0 to 4.
                if (randomSetorWhenAppear)
                    setorDesteBus = Random.Range(0, qtdeSkins);
            }
            else
            {
                qtdeSkins = 0;
            }

            scriptTrocadorSkin.setorDesteBus = setorDesteBus;
            scriptTrocadorSkin.jaAplicouSkin = false;
            scriptTrocadorSkin.AlteraSkinDoMapa();
        }
        catch
        {
        }
    }

    void OnEnable()
    {
        AtualizaSkinDeAcordoComARota();
    }
}
