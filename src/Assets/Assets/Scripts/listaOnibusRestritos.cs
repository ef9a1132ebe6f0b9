/*
 * Decides whether a bus name may be played: only "via3p" is restricted, and it is allowed anyway
 * when either ProtonConstantes check returns true.
 */
using UnityEngine;

public class listaOnibusRestritos : MonoBehaviour
{

    public static bool ehOnibusRestritoEsse(string nomeDoBus)
    {
        // Exact, case-sensitive match; a null name throws here.
        if (nomeDoBus.Equals("via3p"))
        {
            return true;
        }

        return false;
    }

    public static bool PodeJogarComEsseBus(string nomeDoBus)
    {
        bool pode = !ehOnibusRestritoEsse(nomeDoBus);

        if (!pode)
        {
            if (ProtonConstantes.podeUsarOnibusBloqueados() || ProtonConstantes.modoFreeComMaisAnuncios())
            {
                pode = true;
            }
        }

        return pode;
    }
}
