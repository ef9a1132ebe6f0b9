// Stand-in helper shared by the asset stand-ins below (Xefier Async, Unity IAP, DownloadMod): runs queued work on the engine's main loop. Not any asset's code.
using System;
using System.Collections.Generic;
using UnityEngine;

internal class PluginMainLoop : MonoBehaviour
{
    static PluginMainLoop runner;
    readonly Queue<Action> fila = new Queue<Action>();

    // The action runs in the runner's next Update (never inside the caller's own call).
    public static void Post(Action action)
    {
        if (runner == null)
        {
            GameObject go = new GameObject("PluginMainLoop");
            DontDestroyOnLoad(go);
            runner = go.AddComponent<PluginMainLoop>();
        }
        runner.fila.Enqueue(action);
    }

    void Update()
    {
        int n = fila.Count;
        for (int i = 0; i < n; i++) fila.Dequeue()();
    }
}
