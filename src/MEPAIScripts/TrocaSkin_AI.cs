/*
 * Picks one texture at random from the skins of this bus's sector and sets it as the main texture
 * of each listed renderer. A CyveviaSkinManagerV2 whose nomeDoBus matches is tried first;
 * otherwise the CyveviaSkinManager singleton is used, chosen by bus model. When neither gives a
 * non-empty list, nothing changes and jaAplicouSkin keeps its value.
 */
using UnityEngine;

//troca a skin do onibus da IA pela skin do setor dele, vinda dos gerenciadores de skins do mapa
public class TrocaSkin_AI : MonoBehaviour
{
    public enum ModelosBus
    {
        pbc, vip14portas, citmax
    }

    public ModelosBus modeloBus;
    public string nomeDoBus = "";   //igual ao nomeDoBus do CyveviaSkinManagerV2, se usar ele
    public Renderer[] pecasPraMudarSkin;
    public int setorDesteBus = 0;
    public bool jaAplicouSkin = false;

    public void AlteraSkinDoMapa()
    {
        Texture[] skins = PegaSkinsDoSetor();
        if (skins == null || skins.Length == 0)
            return;

        Texture skin = skins[Random.Range(0, skins.Length)];
        if (skin == null)
            return;

        // r.material gives this renderer its own material instance, so only this bus is
        // retextured; an empty catch swallows the error from a null entry and the loop goes on.
        foreach (Renderer r in pecasPraMudarSkin)
        {
            try
            {
                r.material.mainTexture = skin;
            }
            catch { }
        }
        jaAplicouSkin = true;
    }

    Texture[] PegaSkinsDoSetor()
    {
        if (!string.IsNullOrEmpty(nomeDoBus))
        {
            // FindObjectsOfType scans the scene on every call. The first manager that matches the
            // name and has a group for setorDesteBus wins; a name match with an out-of-range
            // sector falls through to the next manager, or to the singleton.
            foreach (CyveviaSkinManagerV2 m in FindObjectsOfType(typeof(CyveviaSkinManagerV2)))
            {
                if (m.nomeDoBus == nomeDoBus && m.grupoDeSkins != null && setorDesteBus >= 0 && setorDesteBus < m.grupoDeSkins.Length)
                    return m.grupoDeSkins[setorDesteBus].skins;
            }
        }

        CyveviaSkinManager m1 = CyveviaSkinManager.instance;
        if (m1 == null || m1.grupoDeSkins == null || setorDesteBus < 0 || setorDesteBus >= m1.grupoDeSkins.Length)
            return null;

        // Any model not listed here, pbc included, takes skinsPBC.
        switch (modeloBus)
        {
            case ModelosBus.vip14portas:
                return m1.grupoDeSkins[setorDesteBus].skinsVIP14portas;
            case ModelosBus.citmax:
                return m1.grupoDeSkins[setorDesteBus].skinsCitmax;
            default:
                return m1.grupoDeSkins[setorDesteBus].skinsPBC;
        }
    }
}
