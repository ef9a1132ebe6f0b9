// Helper for the world/HUD tests: a game scene built from the project's components, as the map scenes hold them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public abstract class MundoTeste : JogoTeste
{
    /// <summary>
    /// An ObjectSpec whose init runs on the created object, for example to place it or set its
    /// fields.
    /// </summary>
    protected static ObjectSpec Obj(string nome, Action<GameObject> init, params Type[] tipos) => new ObjectSpec(nome, tipos) { init = init };

    // the main camera, tagged as in the map scenes
    protected static ObjectSpec Cam(params Type[] extras) =>
        new ObjectSpec("Main Camera", new[] { typeof(UnityEngine.Camera) }.Concat(extras).ToArray()) { tag = "MainCamera" };

    // starts the player (unless the test did), then loads a scene of the test's own holding these objects
    protected void CenaDeTeste(params ObjectSpec[] objs)
    {
        // An empty Cena means nothing has started yet. A test that already called Comeca to set
        // prefs is not started again.
        if (Cena == "") Comeca();
        RegistraCena("TesteMundo", objs);
        SceneManager.LoadScene("TesteMundo");
        // One frame lets the scene load.
        Frames(1);
    }

    // the player's start, then out of the menu (which saves its settings when it goes): the test's prefs come after
    protected void Comeca()
    {
        Inicia();
        SceneManager.LoadScene("saida");
        Frames(1);
    }

    // (re)registers a scene under its build index, or the next free one (build indices have no gaps)
    protected static void RegistraCena(string nome, params ObjectSpec[] objs)
    {
        // When the scene is found, it keeps its index and re-registering replaces it. When it is
        // not found, i ends at n.
        int n = SceneManager.sceneCountInBuildSettings, i = 0;
        while (i < n && !SceneUtility.GetScenePathByBuildIndex(i).EndsWith("/" + nome + ".unity")) i++;
        Host.RegisterScene(nome, i, objs);
    }

    // into a built-in map with the built-in bus pbc, as "continue the game" does (after the player's start, which a test may have done to set its prefs)
    protected void NoMapa(string mapa, string linha = "TREINAMENTO", string tile = "0x0")
    {
        if (Cena == "") Comeca();
        CyveviaPrefs.SetString("mapa", mapa);
        CyveviaPrefs.SetString("entrypoint", linha);
        CyveviaPrefs.SetString("tileQueTemOEntryPoint", tile);
        CyveviaPrefs.SetInt("usarModBus", 0);
        CyveviaPrefs.SetString("bus", "pbc");
        ProtonConstantes.CarregaMapaAgora();
        // Six frames let the map's loading run before the test looks.
        Frames(6);
    }

    /// <summary>
    /// Returns the file's full path, so a test can write bytes over it.
    /// </summary>
    protected string Mods(string rel, string conteudo) => Arquivo(Path.Combine(ProtonPaths.pastaMods, rel), conteudo);

    /// <summary>
    /// Keeps only the log lines that contain an exception.
    /// </summary>
    protected static string Erros => string.Join("\n", Host.Log.Where(l => l.Contains("Exception")));
}
