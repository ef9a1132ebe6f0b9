// Test helper: each test runs the game from its start, as example/Player does, under a HOME of its own.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class JogoTeste : IDisposable
{
    protected readonly string home;

    protected JogoTeste()
    {
        home = Path.Combine(Path.GetTempPath(), "protonbus-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(home, "Documents"));
        Environment.SetEnvironmentVariable("HOME", home);
        EasyMessageBox.OpenBoxes.Clear();
        Host.Reset();
        LimpaEstaticos();
    }

    // the statics that a new start of the program begins without (the supporter tier above all)
    static void LimpaEstaticos()
    {
        ProtonConstantes.usuarioL0 = ProtonConstantes.usuarioL1GP = ProtonConstantes.usuarioL2GP = ProtonConstantes.usuarioL3GP = false;
        ProtonConstantes.usuarioAnual2019 = ProtonConstantes.usuarioAnual2020 = ProtonConstantes.userTaBanido = false;
        CYVEVIACanvasStart.qtdeRuns = 0;
        CYVEVIACanvasStart.mostrarMsgEspecialNoStartup = CYVEVIACanvasStart.TiposMsgsEspeciais.Nenhuma;
        OpenFileNameWindowsFuncao.caminhoEscolhido = null;
    }

    // the program's start: scenes registered, scene 0 loaded, a few frames
    protected void Inicia()
    {
        Cenas.Registra();
        Host.Start();
        Host.RunFrames(5);
    }

    // the program closed and started again (the settings files stay)
    protected void Reinicia()
    {
        EasyMessageBox.OpenBoxes.Clear();
        Host.Reset();
        Inicia();
    }

    protected static string Cena => SceneManager.GetActiveScene().name;
    protected static T Ache<T>() where T : UnityEngine.Object => Host.Find<T>();
    protected static void Frames(int n = 5) => Host.RunFrames(n);
    protected static string Caixa => EasyMessageBox.OpenBoxes.Count > 0 ? EasyMessageBox.OpenBoxes[^1].Message : null;

    public void Dispose()
    {
        Host.Reset();
        EasyMessageBox.OpenBoxes.Clear();
        LimpaEstaticos();
        try { Directory.Delete(home, true); } catch { }
    }
}
