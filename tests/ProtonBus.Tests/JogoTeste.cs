// Test helper: each test runs the game from its start, as example/Player does, under a HOME of its own.
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// HOME and the game's statics are process-wide, so the assembly turns off test parallelism and
/// each test resets them.
/// </summary>
public abstract class JogoTeste : IDisposable
{
    protected readonly string home;

    protected JogoTeste()
    {
        // A fresh folder per test, so settings files written by one test never reach another.
        home = Path.Combine(Path.GetTempPath(), "protonbus-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(home, "Documents"));
        // HOME is set before the host starts, so the files the game writes land under this folder.
        Environment.SetEnvironmentVariable("HOME", home);
        EasyMessageBox.OpenBoxes.Clear();
        Host.Reset();
        LimpaEstaticos();
    }

    // a new start of the program begins with the game's statics as they were first set (collections copied back)
    static Dictionary<FieldInfo, object> estaticosDoInicio;
    static void LimpaEstaticos()
    {
        // The snapshot is taken once per process, by the first test. Later tests only restore it.
        if (estaticosDoInicio == null)
        {
            estaticosDoInicio = new Dictionary<FieldInfo, object>();
            foreach (var t in typeof(CYVEVIACanvasStart).Assembly.GetTypes())
            {
                // Open generic types have no static field values to read.
                if (t.ContainsGenericParameters) continue;
                // Static initialisers run first, so the snapshot holds their values rather than
                // type defaults.
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                // Consts and readonly statics are skipped because SetValue cannot restore them.
                foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) estaticosDoInicio[f] = Copia(f.GetValue(null));
            }
        }
        // Each restore copies the snapshot again, so a test that edits a list or dictionary never
        // changes the saved one.
        foreach (var e in estaticosDoInicio) e.Key.SetValue(null, Copia(e.Value));
    }
    /// <summary>
    /// This is a shallow copy. Arrays are cloned, and lists and dictionaries are rebuilt through a
    /// constructor taking the old one. Any other value, including other objects, is shared as is.
    /// </summary>
    static object Copia(object v) =>
        v is Array a ? a.Clone() : v is IList || v is IDictionary ? Activator.CreateInstance(v.GetType(), v) : v;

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
        // HOME, the settings files and the statics are left alone here; only the host and the
        // message boxes are reset.
        EasyMessageBox.OpenBoxes.Clear();
        Host.Reset();
        Inicia();
    }

    protected static string Cena => SceneManager.GetActiveScene().name;
    protected static T Ache<T>() where T : UnityEngine.Object => Host.Find<T>();
    protected static void Frames(int n = 5) => Host.RunFrames(n);
    /// <summary>
    /// The message of the box opened last, or null when no box is open.
    /// </summary>
    protected static string Caixa => EasyMessageBox.OpenBoxes.Count > 0 ? EasyMessageBox.OpenBoxes[^1].Message : null;

    // a message the engine would send (a contact of objects the test does not lay out, a visibility change): the component's own method called
    protected static void Toca(Component c, string mensagem, params object[] args) =>
        c.GetType().GetMethod(mensagem, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(c, args);

    // a file under the test's HOME (folders made); text or a PNG of w x h pixels
    protected static string Arquivo(string caminho, string texto)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(caminho));
        File.WriteAllText(caminho, texto);
        return caminho;
    }
    protected static string Png(string caminho, int w = 2, int h = 2)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(caminho));
        File.WriteAllBytes(caminho, new Texture2D(w, h).EncodeToPNG());
        return caminho;
    }

    public void Dispose()
    {
        Host.Reset();
        EasyMessageBox.OpenBoxes.Clear();
        LimpaEstaticos();
        // A failure to delete the folder is ignored so that it cannot fail the test.
        try { Directory.Delete(home, true); } catch { }
    }
}
