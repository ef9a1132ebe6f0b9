/*
 * Thin static wrapper over Unity PlayerPrefs, so every game setting is read and written in one
 * place, with a default for missing keys. Bools share the int storage, so a key written with
 * SetInt(…, 1) reads as true through GetBool.
 */
using UnityEngine;

// As configuracoes do jogo, guardadas nos PlayerPrefs (sobrevivem ao reinicio do jogo).
// Bool e int usam o mesmo registro: SetBool grava 1/0 e GetBool le o int.
public static class CyveviaPrefs
{
    /// <summary>
    /// True only when running on Android; every other platform, including the editor, gives false.
    /// </summary>
    public static bool PCFalseAndroidTrue
    {
        get { return Application.platform == RuntimePlatform.Android; }
    }

    public static int GetInt(string chave, int padrao)
    {
        return PlayerPrefs.GetInt(chave, padrao);
    }

    public static void SetInt(string chave, int valor)
    {
        PlayerPrefs.SetInt(chave, valor);
    }

    public static float GetFloat(string chave, float padrao)
    {
        return PlayerPrefs.GetFloat(chave, padrao);
    }

    public static void SetFloat(string chave, float valor)
    {
        PlayerPrefs.SetFloat(chave, valor);
    }

    public static string GetString(string chave, string padrao)
    {
        return PlayerPrefs.GetString(chave, padrao);
    }

    public static void SetString(string chave, string valor)
    {
        PlayerPrefs.SetString(chave, valor);
    }

    public static bool GetBool(string chave, bool padrao)
    {
        // Only a stored 1 counts as true; any other int, such as 2, reads as false.
        return PlayerPrefs.GetInt(chave, padrao ? 1 : 0) == 1;
    }

    public static void SetBool(string chave, bool valor)
    {
        PlayerPrefs.SetInt(chave, valor ? 1 : 0);
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }

    public static void SaveNow()
    {
        // Identical to Save; both flush PlayerPrefs to disk.
        PlayerPrefs.Save();
    }

    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }
}
