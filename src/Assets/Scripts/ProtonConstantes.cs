/*
 * Holds the app's contact and web addresses, preference key names and static flags for the user's
 * access tier, plus the logic that sets, reads, clears and acts on those flags. Tier state lives
 * both in saved PlayerPrefs or PrefCrypt entries and in static bools. Most check methods OR a
 * saved entry with the matching static bool, and usuarioAnual also copies saved entries into its
 * bools. GetAndSetCurrentUserAccessLevel picks a tier from the stored user id suffix or the saved
 * flags, ChecaBan asks a server whether the user is banned, and RemoveColaborador wipes paid-tier
 * state. Ad display, access to locked buses and which scene loads are then decided from these
 * checks.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

public class ProtonConstantes : MonoBehaviour
{
    /// <summary>
    /// Where the shown code uses the Urbano/Rodoviario pairs, it picks between them with
    /// CyveviaMobileControls.ehRodoviario.
    /// </summary>
    public static string emailUrbano = "suporte@urbano.example";
    public static string emailRodoviario = "suporte@rodoviario.example";

    public static string siteUrbano = "http://www.urbano.example";
    public static string siteRodoviario = "https://www.rodoviario.example/road";

    public static string sitePagamentoUrbano = "http://servidor.example/colaborar.php";
    public static string sitePagamentoRodoviario = "http://servidor.example/colaborar.php";

    public static string siteAjudaUrbano = "http://www.urbano.example/help.php";
    public static string siteAjudaRodoviario = "http://www.urbano.example/help.php";

    public static string faceUrbano = "http://www.facebook.com/exemplourbano/";
    public static string faceRodoviario = "https://www.facebook.com/exemplorodoviario/";

    public static string youtubeUrbano = "https://www.youtube.com/exemplourbano";
    public static string youtubeRodoviario = "https://www.youtube.com/user/exemplorodoviario";

    //CHECAR BAN E COLABORADORES
    public static string urlChecaBanUrbano = "http://servidor.example/su/su.php?email=";
    /// <summary>
    /// ChecaBan appends the lowercased, trimmed user id directly after this query string.
    /// </summary>
    public static string urlChecaBanRodoviario = "http://servidor.example/su/surod.php?email=";

    public static string urlColaborarRecorrenteU = "http://servidor.example/redirectpatreon.php";
    public static string urlColaborarRecorrenteR = "http://servidor.example/redirectpatreonrod.php";

    public static string urlSiteModsU = "http://www.mods.example/";
    public static string urlSiteModsR = "http://www.mods.example/";

    //keys
    public static string KEY_USUARIO_TRIAL_NOADS = "yoYa58e9sa74";
    public static string KEY_TRIAL_ALLOWED_VERSION = "19824";//Quando uma versão de trial deve ser inalidada

    /// <summary>
    /// These are key names for saved purchase flags. The NOADS, EAA and EA19/EA20 keys are read
    /// from PlayerPrefs, and the EAFULL keys are read and written through PrefCrypt. The TEMP keys
    /// hold the flags saved when ehPlayStore is false.
    /// </summary>
    public static string KEY_USUARIO_OP1_NOADS = "Usuario"; //op1
    public static string KEY_USUARIO_OP2_EAA = "UsuarioE"; //op2
    public static string KEY_USUARIO_TEMP_EAA = "Device09";
    public static string KEY_USUARIO_OP3_EAFULL= "Usuario2"; //op3
    public static string KEY_USUARIO_TEMP_EAFULL = "Device01";

    public static string KEY_USUARIO_OP3_EA19 = "UsuNin";//op3
    public static string KEY_USUARIO_OP3_EA20 = "UsuTuan";//op3

    //----------

    public static bool userTaBanido;

    /// <summary>
    /// GetAndSetCurrentUserAccessLevel and the Salva methods set these flags, and RemoveColaborador
    /// clears them together, except usuarioL0, which it leaves alone.
    /// </summary>
    public static bool usuarioL0 = false;

    public static bool usuarioL1GP = false;

    public static bool usuarioL2GP = false;

    public static bool usuarioL3GP = false;

    public static bool usuarioAnual2019 = false;

    public static bool usuarioAnual2020 = false;

    public static bool TemMaisde2GBdeRAMOuEhPC()
    {
        return true;
    }

    /// <summary>
    /// Customers purchases now come with a V tier already assigned (.l3, .l2, .a19, .l1), for backwards compatibility with old V4 users, if
    /// there's no V tier in the user name, then revert to the old tier check
    /// </summary>
    /// <returns></returns>
    public static string GetAndSetCurrentUserAccessLevel()
    {
        // The id arrives lowercased and trimmed, and is "defaultuser" when nothing is stored.
        string user = GetCurrentUserID();

        //Configura do PlayerPrefs
        bool anual = usuarioAnual();

        // Because usuarioAnual has just run, the two annual bools already reflect the saved flags.
        // The first matching branch wins, checked from the highest tier down. For example, an id
        // ending ".a19" with a saved full-access flag becomes L3, not A19. An id ending ".pc" sets
        // the L2 flag. Any other id that is not "defaultuser" and matches no saved flag falls to
        // the last branch and gets L3.
        if (user.EndsWith(".l3") || usuarioCompleto())
        {
            usuarioL3GP = true;
        }
        else if (user.EndsWith(".l2") || usuarioEarlyAccessAndroid())
        {
            usuarioL2GP = true;
        }
        else if (user.EndsWith(".pc"))
        {
            usuarioL2GP = true;
        }
        else if (user.EndsWith(".a20") || usuarioAnual2020)
        {
            usuarioAnual2020 = true;
        }
        else if (user.EndsWith(".a19") || usuarioAnual2019)
        {
            usuarioAnual2019 = true;
        }
        else if (user.EndsWith(".l1") || usuarioSemAds())
        {
            usuarioL1GP = true;
        }
        else if (user.Equals("defaultuser"))
        {
            usuarioL0 = true;
        }
        else
        {
            //precaução
            usuarioL3GP = true;
        }

        string modLevel = "";


        // The label follows flag priority rather than the branch just taken, so a flag left true
        // by an earlier call or a Salva method can outrank it. For example, a ".pc" id with
        // nothing else set gives "PC/Premium".
        if (usuarioL3GP)
        {
            modLevel = "L3/Premium";
        }
        else if (usuarioL2GP)
        {
            modLevel = "PC/Premium";
        }
        else if (usuarioAnual2020)
        {
            modLevel = "A20/Temporal";
        }
        else if (usuarioAnual2019)
        {
            modLevel = "A19/Temporal";
        }
        else if (usuarioL1GP)
        {
            modLevel = "L1";
        }
        else if (usuarioL0)
        {
            modLevel = "L0/Free";
        }

        return modLevel;
    }

    public static string GetCurrentUserID(bool mayReturnEmptyString = false)
    {
        string key = PrefCrypt.GetString("u");

        // A null result from PrefCrypt means no id is stored. With mayReturnEmptyString the caller
        // gets an empty string instead of "defaultuser".
        if (key == null)
        {
            if (mayReturnEmptyString)
                key = "";
            else
                key = "defaultuser";
        }

        // Lowercasing means suffix checks such as ".l3" also match ".L3", and trimming ignores
        // surrounding spaces.
        return key.ToLower().Trim();
    }

    //Algumas usuários tem data de expiração (anual), nesse caso precisamos remover eles sempre que a versão mudar
    //Pois usar versão diferente é trapacear
    public static bool RemoveColaboradorExpirado(string usuario)
    {
        bool removeu = false;

        // Only ".a19" ids are treated as expired. All paid state, including the stored id, is then
        // wiped, and the method returns true so the caller knows.
        if (usuario.EndsWith(".a19"))
        {
            RemoveColaborador();
            removeu = true;
        }

        return removeu;
    }

    public static IEnumerator ChecaBan(string usuario)
    {
        // A null or empty id ends the coroutine without sending a request, leaving userTaBanido
        // unchanged.
        if (usuario == "" || usuario == null)
        {
            if (Zebug.Zebugar)
            {
                Zebug.Log("Usuario vazio");
            }

            yield break;
        }

        string url;

        if (CyveviaMobileControls.ehRodoviario)
        {
            url = urlChecaBanRodoviario;
        }
        else
        {
            url = urlChecaBanUrbano;
        }

        UnityWebRequest www = UnityWebRequest.Get(url + usuario.ToLower().Trim());

        yield return www.SendWebRequest();

        // On a network or HTTP error userTaBanido keeps its previous value, so a failed check
        // neither bans nor unbans.
        if (www.isNetworkError || www.isHttpError)
        {
            if (Zebug.Zebugar)
            {
                Zebug.Log("Erro de rede ao validar usuario: " + www.error);
            }
        }
        else
        {
            // Only a body exactly equal to "b" counts as banned; any other successful reply clears
            // the flag.
            userTaBanido = www.downloadHandler.text.Equals("b");
        }

        // This also runs after an error if an earlier check had set the flag.
        if (userTaBanido)
        {
            RemoveColaborador();//remove qualquer possível tipo de detector de colaboradores pelo PlayerPrefs
        }

        yield return null;
    }

    public static int TipoUsuario()
    {
        // Later checks overwrite earlier ones, so the highest matching tier wins: -1 none, 0
        // no-ads, 1 early access, 2 full. For example, saved no-ads and full flags together give
        // 2.
        int user = -1;

        if (usuarioSemAds())
        {
            user = 0;
        }

        if (usuarioEarlyAccessAndroid())
        {
            user = 1;
        }

        if (usuarioCompleto())
        {
            user = 2;
        }

        return user;
    }

    public static bool UserTahBanido(string usuario)
    {
        // Returns false for any input, and the usuario argument is not read.
        bool checkEhBan = false;

        //remove qualquer possível tipo de detector de colaboradores pelo PlayerPrefs
        if (checkEhBan == true)
        {
            RemoveColaborador();
        }

        return checkEhBan;
    }

    public static bool PodeMostrarAdsPraEsseUser()
    {
        // Ads are allowed only when none of the trial, no-ads, early-access, full or annual checks
        // hold. For a paying user, a forceshowads.txt file in the mods folder turns them back on.
        bool podeMostrar = (usuarioTrialNoAds() || usuarioSemAds() || usuarioEarlyAccessAndroid() || usuarioCompleto() || usuarioAnual()) == false;

        if (!podeMostrar && File.Exists(ProtonPaths.pastaMods + "/forceshowads.txt"))
        {
            podeMostrar = true;
        }

        return podeMostrar;
    }

    public static bool usuarioTrialNoAds()
    {
        // The default of 0 means a missing key counts as no trial.
        return PlayerPrefs.GetInt(ProtonConstantes.KEY_USUARIO_TRIAL_NOADS, 0) == 1;
    }

    public static bool usuarioSemAds()
    {
        // PlayerPrefs.GetInt without a default returns 0 for a missing key, so a missing key
        // counts as not purchased.
        return PlayerPrefs.GetInt(ProtonConstantes.KEY_USUARIO_OP1_NOADS) == 1 || ProtonConstantes.usuarioL1GP;
    }

    public static bool usuarioEarlyAccessAndroid()
    {
        return ProtonConstantes.usuarioL2GP || PlayerPrefs.GetInt(ProtonConstantes.KEY_USUARIO_OP2_EAA) == 1 ||
            PlayerPrefs.GetInt(ProtonConstantes.KEY_USUARIO_TEMP_EAA) == 1;
    }

    public static bool usuarioAnual()
    {
        if(usuarioAnual2019 == false)
        {
            // The flag is loaded only while it is false. Once it is true in this session it stays
            // true until RemoveColaborador, and a saved 0 never turns it off.
            usuarioAnual2019 = PlayerPrefs.GetInt(KEY_USUARIO_OP3_EA19, 0) == 1;
        }

        if(usuarioAnual2020 == false)
        {
            usuarioAnual2020 = PlayerPrefs.GetInt(KEY_USUARIO_OP3_EA20, 0) == 1;
        }

        return (usuarioAnual2019 || usuarioAnual2020);
    }

    public static bool usuarioCompleto()
    {
        // Full access is read through PrefCrypt rather than PlayerPrefs, so it must also be saved
        // through PrefCrypt, as SalvaUsuarioCompleto does.
        return PrefCrypt.GetInt(ProtonConstantes.KEY_USUARIO_OP3_EAFULL) == 1 || PrefCrypt.GetInt(ProtonConstantes.KEY_USUARIO_TEMP_EAFULL) == 1||
            ProtonConstantes.usuarioL3GP;
    }

    public static void RemoveColaborador()
    {
        // The permanent OP1, OP2 and OP3 full-access keys are not deleted here, so usuarioSemAds,
        // usuarioEarlyAccessAndroid and usuarioCompleto can still return true from them
        // afterwards. Once "u" is deleted, GetCurrentUserID returns "defaultuser".
        PlayerPrefs.DeleteKey(KEY_USUARIO_TEMP_EAA);
        PlayerPrefs.DeleteKey(KEY_USUARIO_TEMP_EAFULL);
        PlayerPrefs.DeleteKey(KEY_USUARIO_OP3_EA19);
        PlayerPrefs.DeleteKey(KEY_USUARIO_OP3_EA20);

        PrefCrypt.DeleteKey(KEY_USUARIO_TEMP_EAA);
        PrefCrypt.DeleteKey(KEY_USUARIO_TEMP_EAFULL);
        PrefCrypt.DeleteKey("u");//não deixar nem a versã GP L3 ligar o modo anual ou temporario

        usuarioL1GP = false;
        usuarioL2GP = false;
        usuarioL3GP = false;
        usuarioAnual2019 = false;
        usuarioAnual2020 = false;
    }

    public static void SalvaUsuarioSemAds(bool ehPlayStore)
    {
        // The flag is stored only when ehPlayStore is true; otherwise nothing changes.
        if (ehPlayStore)
        {
            ProtonConstantes.usuarioL1GP = true;
            PlayerPrefs.SetInt(ProtonConstantes.KEY_USUARIO_OP1_NOADS, 1);
        }
    }

    public static void SalvaUsuarioEarlyAccessAndroid(bool ehPlayStore)
    {
        // Without ehPlayStore only the TEMP key is saved and the static flag is left alone. The
        // tier then shows up through that saved key on the next usuarioEarlyAccessAndroid check.
        if (ehPlayStore)
        {
            ProtonConstantes.usuarioL2GP = true;
            PlayerPrefs.SetInt(ProtonConstantes.KEY_USUARIO_OP2_EAA, 1);
        }
        else
        {
            PlayerPrefs.SetInt(ProtonConstantes.KEY_USUARIO_TEMP_EAA, 1);
        }
    }

    public static void SalvaUsuarioAnual2019(bool ehPlayStore)
    {
        if (ehPlayStore)
        {
            usuarioAnual2019 = true;
            PlayerPrefs.SetInt(ProtonConstantes.KEY_USUARIO_OP3_EA19, 1);
        }
    }

    public static void SalvaUsuarioAnual2020(bool ehPlayStore)
    {
        if (ehPlayStore)
        {
            usuarioAnual2020 = true;
            PlayerPrefs.SetInt(ProtonConstantes.KEY_USUARIO_OP3_EA20, 1);
        }
    }

    public static void SalvaUsuarioCompleto(bool ehPlayStore)
    {
        // The path without ehPlayStore writes the TEMP key through PrefCrypt, which
        // usuarioCompleto reads and RemoveColaborador deletes.
        if (ehPlayStore)
        {
            ProtonConstantes.usuarioL3GP = true;
            PrefCrypt.SetInt(ProtonConstantes.KEY_USUARIO_OP3_EAFULL, 1);
        }
        else
        {
            PrefCrypt.SetInt(ProtonConstantes.KEY_USUARIO_TEMP_EAFULL, 1);
        }
    }

    public static void SalvaTrialSemAds()
    {
    }

    public static bool ehOnibusDeAcessoAntecipado()
    {
        bool ehbus = false;

        return ehbus;
    }

    public static bool podeUsarOnibusBloqueados()
    {
        // Any annual, early-access or full tier unlocks the locked buses; no-ads or trial alone do
        // not.
        return usuarioAnual() || ProtonConstantes.usuarioEarlyAccessAndroid() || ProtonConstantes.usuarioCompleto();
    }

    public static bool modoFreeComMaisAnuncios()
    {
        bool hasExtraAdsMode = false;

        // Paying users never get the extra-ads mode. For everyone else it comes from the saved
        // "modoFreeComMaisAnuncios" preference, which defaults to 0.
        if (podeUsarOnibusBloqueados() == true)
        {
            hasExtraAdsMode = false;
        }
        else
        {
            hasExtraAdsMode = CyveviaPrefs.GetInt("modoFreeComMaisAnuncios", 0) == 1;
        }

        return hasExtraAdsMode;
    }

    public static bool EhColaboradorOuModoFreeComMaisAds()
    {
        // True for a paying user, or for a free user who opted into the extra-ads mode.
        return (podeUsarOnibusBloqueados() || modoFreeComMaisAnuncios());
    }

    public static void ClicouSiteColaborar()
    {
        if (CyveviaMobileControls.ehRodoviario)
        {
            Application.OpenURL(sitePagamentoRodoviario);
        }
        else
        {
            Application.OpenURL(sitePagamentoUrbano);
        }
    }

    public static void clicouBotaoColaborar(bool irDiretoProPagamento)
    {
        // Opens the payment page for the current build directly, or loads the purchase scene when
        // irDiretoProPagamento is false.
        if (irDiretoProPagamento)
        {
            if (CyveviaMobileControls.ehRodoviario)
            {
                Application.OpenURL(sitePagamentoRodoviario);
            }
            else
            {
                Application.OpenURL(sitePagamentoUrbano);
            }
        }
        else
        {
            SceneManager.LoadScene("cenaComprasAntes1");
        }
    }

    public static void CarregaMapaAgora()
    {
        // Restricted builds send users without a locked-bus tier to the password scene; everyone
        // else loads the map.
        if (CyveviaMobileControls.ehVersaoRestritaPraColaboradores && !podeUsarOnibusBloqueados())
        {
            SceneManager.LoadScene("cenaSenha");
        }
        else
        {
            SceneManager.LoadScene("carregaMapa");
        }
    }
}
