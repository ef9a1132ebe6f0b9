using UnityEngine;

// Chave do log de depuracao do jogo: so passa as mensagens pro Debug quando ligada.
public static class Zebug
{
    public static bool Zebugar = CyveviaPrefs.GetBool("carregarConsoleDebug", false);

    public static void Log(object mensagem)
    {
        if (Zebugar) Debug.Log(mensagem);
    }

    public static void LogWarning(object mensagem)
    {
        if (Zebugar) Debug.LogWarning(mensagem);
    }

    public static void LogError(object mensagem)
    {
        if (Zebugar) Debug.LogError(mensagem);
    }
}
