// Helper for the options/mods/saves/purchases tests: a free user (supporter statics cleared, billing unpaid) and
// helpers to reach a scene, wait for background work and write files into the test's HOME.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

public abstract class OpcoesTeste : JogoTeste, IDisposable
{
    protected OpcoesTeste()
    {
        // Invariant culture so texts such as "1.50km" do not depend on the machine's culture.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        StandInBilling.TestAnswersPaid = false;
        // Cleared so each test's start builds the store again.
        IAP.m_StoreController = null;
        ProtonConstantes.RemoveColaborador();
    }

    // the program started without the first-run preset (as on any later run)
    protected void IniciaSemPrimeiraVez(bool fechaAvisos = true)
    {
        // The presence of firstrun.check skips the first-run preset.
        Arquivo(Path.Combine(Application.persistentDataPath, "firstrun.check"), "");
        Inicia();
        if (fechaAvisos) EasyMessageBox.OpenBoxes.Clear();
    }

    protected static void Vai(string cena) { SceneManager.LoadScene(cena); Frames(); }

    // frames until the condition holds (background downloads finish on a later frame; a name lookup with no network may take seconds)
    protected static bool Espera(Func<bool> feito, int segundos = 40)
    {
        DateTime fim = DateTime.Now.AddSeconds(segundos);
        // The 5 ms sleep lets background work run between frames. The deadline uses wall-clock
        // time.
        while (!feito() && DateTime.Now < fim) { Frames(1); Thread.Sleep(5); }
        // Checks once more after the deadline, so a condition met on the last pass still counts.
        return feito();
    }

    public new void Dispose()
    {
        StandInBilling.TestAnswersPaid = false;
        ProtonConstantes.RemoveColaborador();
        base.Dispose();
    }
}
