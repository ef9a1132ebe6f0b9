/*
 * Keeps values in PlayerPrefs under a name hashed from the key, XORs the value's bytes with
 * SHA-256 blocks derived from the key, and puts eight check bytes in front. Reads undo the XOR and
 * return null unless the check matches. Each write and delete calls PlayerPrefs.Save.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

// Chaves dos colaboradores: gravadas codificadas nos PlayerPrefs, com nome derivado da chave,
// e conferidas na leitura. Uma chave comum dos PlayerPrefs com o mesmo nome nao vale aqui.
public static class PrefCrypt
{
    const string sal = "Cyvevia.ProtonBus.PrefCrypt";

    public static string GetString(string chave)
    {
        string codigo = PlayerPrefs.GetString(NomeGuardado(chave), "");
        if (string.IsNullOrEmpty(codigo))
            return null;
        return Decodifica(chave, codigo);
    }

    public static void SetString(string chave, string valor)
    {
        PlayerPrefs.SetString(NomeGuardado(chave), Codifica(chave, valor));
        PlayerPrefs.Save();
    }

    public static int GetInt(string chave)
    {
        int valor;
        // A missing or rejected value comes back as null, TryParse fails, and the result is 0.
        if (int.TryParse(GetString(chave), out valor))
            return valor;
        return 0;
    }

    public static void SetInt(string chave, int valor)
    {
        SetString(chave, valor.ToString());
    }

    public static void DeleteKey(string chave)
    {
        PlayerPrefs.DeleteKey(NomeGuardado(chave));
        PlayerPrefs.Save();
    }

    static byte[] Hash(string texto)
    {
        // Name, mask and check each hash a different tag with the key, so the three never share a
        // hash.
        return SHA256.HashData(Encoding.UTF8.GetBytes(sal + texto));
    }

    static string NomeGuardado(string chave)
    {
        // The first 12 hash bytes give 24 hex digits, so each stored name is 26 characters.
        return "pc" + Convert.ToHexString(Hash("|nome|" + chave), 0, 12);
    }

    static byte[] Embaralha(string chave, byte[] dados)
    {
        byte[] saida = new byte[dados.Length];
        byte[] bloco = null;
        for (int i = 0; i < dados.Length; i++)
        {
            // A new 32-byte block starts every 32 bytes; byte 40 uses block 1, position 8. XOR
            // undoes itself, so this same method both masks and unmasks.
            if (i % 32 == 0)
                bloco = Hash("|mascara|" + chave + "|" + (i / 32));
            saida[i] = (byte)(dados[i] ^ bloco[i % 32]);
        }
        return saida;
    }

    static string Codifica(string chave, string valor)
    {
        byte[] conferencia = Hash("|conf|" + chave + "|" + valor);
        byte[] dados = Embaralha(chave, Encoding.UTF8.GetBytes(valor));
        // Layout: 8 check bytes, then the masked value, all in Base64.
        byte[] saida = new byte[8 + dados.Length];
        Array.Copy(conferencia, saida, 8);
        Array.Copy(dados, 0, saida, 8, dados.Length);
        return Convert.ToBase64String(saida);
    }

    static string Decodifica(string chave, string codigo)
    {
        try
        {
            byte[] bytes = Convert.FromBase64String(codigo);
            if (bytes.Length < 8)
                return null;
            byte[] dados = new byte[bytes.Length - 8];
            Array.Copy(bytes, 8, dados, 0, dados.Length);
            string valor = Encoding.UTF8.GetString(Embaralha(chave, dados));
            // The check covers the key and the decoded value together, so an altered value, or one
            // copied from another key, returns null.
            byte[] conferencia = Hash("|conf|" + chave + "|" + valor);
            for (int i = 0; i < 8; i++)
                if (bytes[i] != conferencia[i])
                    return null;
            return valor;
        }
        catch
        {
            return null;
        }
    }
}
