// Stand-in for the asynchronous callbacks of Xefier Threading and Unity IAP (main-loop runner shared by those stand-ins): PluginMainLoop, running queued work in the engine's next Update. Not any asset's code.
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
