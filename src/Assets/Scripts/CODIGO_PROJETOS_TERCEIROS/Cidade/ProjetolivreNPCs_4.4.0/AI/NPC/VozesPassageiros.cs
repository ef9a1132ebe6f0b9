/*
 * Hands out a random passenger voice clip for a kind of speech and a sex, and marks that kind as
 * just played in a static flag. A coroutine clears the flag after the wait read from the
 * preferences. Every PegaVoz… method goes through PegaVoz, which returns null when voices are off,
 * the array is empty or the picked clip is null, and in those cases sets no flag. The flags are
 * static, so every instance shares them; Awake and OnDestroy clear all of them so each scene
 * starts with every kind free. PegaVoz itself never reads the flags.
 */
using System.Collections;
using UnityEngine;

// Vozes dos passageiros com o motorista. Depois que um tipo de fala toca, fica bloqueado
// (acabouDeTocarVozes...) pelo tempo de espera escolhido nas opcoes (tmpVozes..., em segundos).
public class VozesPassageiros : MonoBehaviour
{
    public enum Sexo { Homem, Mulher }
    /// <summary>
    /// The enum values are used as indexes into tempoDeEspera, so these seven members must match
    /// its size of 7 and the seven cases in MarcaTocou; adding a kind means growing both.
    /// </summary>
    public enum TipoDeFala { Saudacao, VelocidadeAlta, VelocidadeBaixa, Despedida, FreadaBrusca, Reclamacoes, PassouDoPonto }

    /// <summary>
    /// One flag per kind of speech. Each is true from a PegaVoz call that returned a clip until
    /// that kind's wait runs out.
    /// </summary>
    public static bool acabouDeTocarVozesSaudacoes, acabouDeTocarVozesVelocidadeAlta, acabouDeTocarVozesVelocidadeBaixa,
        acabouDeTocarVozesDespedidas, acabouDeTocarVozesFreadas, acabouDeTocarVozesReclamacoes, acabouDeTocarVozesPassouDoPonto;

    public AudioClip[] saudacoesHomem, saudacoesMulher;
    public AudioClip[] velocidadeAltaHomem, velocidadeAltaMulher;
    public AudioClip[] velocidadeBaixaHomem, velocidadeBaixaMulher;
    public AudioClip[] despedidasHomem, despedidasMulher;
    public AudioClip[] freadasHomem, freadasMulher;
    public AudioClip[] reclamacoesHomem, reclamacoesMulher;
    public AudioClip[] passouDoPontoHomem, passouDoPontoMulher;

    /// <summary>
    /// Read from somPassageirosComMotorista in Awake; while false, PegaVoz returns null for every
    /// kind.
    /// </summary>
    bool usarVozes = true;
    /// <summary>
    /// Wait in seconds for each TipoDeFala, indexed by the enum value and filled in Awake with
    /// defaults such as 20 for greetings and 300 for farewells.
    /// </summary>
    float[] tempoDeEspera = new float[7];

    void Awake()
    {
        LiberaTodas();
        // Any stored value other than 1 turns the voices off.
        usarVozes = CyveviaPrefs.GetInt("somPassageirosComMotorista", 1) == 1;
        tempoDeEspera[(int)TipoDeFala.Saudacao] = CyveviaPrefs.GetFloat("tmpVozesSaudacoes", 20);
        tempoDeEspera[(int)TipoDeFala.Despedida] = CyveviaPrefs.GetFloat("tmpVozesDespedidas", 300);
        tempoDeEspera[(int)TipoDeFala.PassouDoPonto] = CyveviaPrefs.GetFloat("tmpVozesPassouDoPonto", 5);
        tempoDeEspera[(int)TipoDeFala.VelocidadeAlta] = CyveviaPrefs.GetFloat("tmpVozesVelocidadeAlta", 25);
        tempoDeEspera[(int)TipoDeFala.VelocidadeBaixa] = CyveviaPrefs.GetFloat("tmpVozesVelocidadeBaixa", 25);
        tempoDeEspera[(int)TipoDeFala.Reclamacoes] = CyveviaPrefs.GetFloat("tmpVozesReclamacoes", 20);
        tempoDeEspera[(int)TipoDeFala.FreadaBrusca] = CyveviaPrefs.GetFloat("tmpVozesFreadas", 10);
    }

    void OnDestroy()
    {
        LiberaTodas();
    }

    public AudioClip PegaVozSaudacao(Sexo sexo)
    {
        return PegaVoz(TipoDeFala.Saudacao, sexo == Sexo.Homem ? saudacoesHomem : saudacoesMulher);
    }

    public AudioClip PegaVozVelocidadeAlta(Sexo sexo)
    {
        return PegaVoz(TipoDeFala.VelocidadeAlta, sexo == Sexo.Homem ? velocidadeAltaHomem : velocidadeAltaMulher);
    }

    public AudioClip PegaVozVelocidadeBaixa(Sexo sexo)
    {
        return PegaVoz(TipoDeFala.VelocidadeBaixa, sexo == Sexo.Homem ? velocidadeBaixaHomem : velocidadeBaixaMulher);
    }

    public AudioClip PegaVozDespedida(Sexo sexo)
    {
        return PegaVoz(TipoDeFala.Despedida, sexo == Sexo.Homem ? despedidasHomem : despedidasMulher);
    }

    public AudioClip PegaVozFreadaBrusca(Sexo sexo)
    {
        return PegaVoz(TipoDeFala.FreadaBrusca, sexo == Sexo.Homem ? freadasHomem : freadasMulher);
    }

    public AudioClip PegaVozReclamacoes(Sexo sexo)
    {
        return PegaVoz(TipoDeFala.Reclamacoes, sexo == Sexo.Homem ? reclamacoesHomem : reclamacoesMulher);
    }

    public AudioClip PegaVozPassouDoPonto(Sexo sexo)
    {
        return PegaVoz(TipoDeFala.PassouDoPonto, sexo == Sexo.Homem ? passouDoPontoHomem : passouDoPontoMulher);
    }

    AudioClip PegaVoz(TipoDeFala tipo, AudioClip[] vozes)
    {
        if (!usarVozes || vozes == null || vozes.Length == 0)
            return null;

        // With int bounds Random.Range excludes the maximum, so with 3 clips the index is 0, 1 or
        // 2.
        AudioClip voz = vozes[Random.Range(0, vozes.Length)];
        // A null slot in the inspector array returns null without blocking the kind.
        if (voz == null)
            return null;

        // The flag goes up now and a coroutine on this component clears it after the wait; for
        // example, Saudacao with the default of 20 stays blocked for 20 s. Repeated calls start
        // overlapping coroutines, and the first of them to finish clears the flag.
        MarcaTocou(tipo, true);
        StartCoroutine(LiberaDepois(tipo, tempoDeEspera[(int)tipo]));
        return voz;
    }

    IEnumerator LiberaDepois(TipoDeFala tipo, float tempo)
    {
        yield return new WaitForSeconds(tempo);
        MarcaTocou(tipo, false);
    }

    /// <summary>
    /// Static so that both Awake and OnDestroy can reset the shared flags; it goes through every
    /// TipoDeFala value.
    /// </summary>
    static void LiberaTodas()
    {
        foreach (TipoDeFala tipo in System.Enum.GetValues(typeof(TipoDeFala)))
            MarcaTocou(tipo, false);
    }

    /// <summary>
    /// Maps each enum value to its named static field; a value with no case is ignored.
    /// </summary>
    static void MarcaTocou(TipoDeFala tipo, bool tocou)
    {
        switch (tipo)
        {
            case TipoDeFala.Saudacao: acabouDeTocarVozesSaudacoes = tocou; break;
            case TipoDeFala.VelocidadeAlta: acabouDeTocarVozesVelocidadeAlta = tocou; break;
            case TipoDeFala.VelocidadeBaixa: acabouDeTocarVozesVelocidadeBaixa = tocou; break;
            case TipoDeFala.Despedida: acabouDeTocarVozesDespedidas = tocou; break;
            case TipoDeFala.FreadaBrusca: acabouDeTocarVozesFreadas = tocou; break;
            case TipoDeFala.Reclamacoes: acabouDeTocarVozesReclamacoes = tocou; break;
            case TipoDeFala.PassouDoPonto: acabouDeTocarVozesPassouDoPonto = tocou; break;
        }
    }
}
