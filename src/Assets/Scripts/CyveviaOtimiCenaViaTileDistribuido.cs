/*
 * Turns off the renderers of this tile that lie farther from the main camera than its far clip
 * plane plus a margin, and turns them back on when they come near again. Start collects only the
 * renderers that are enabled at that moment. Update walks the list round-robin, renderersPorFrame
 * at a time, and OnDestroy re-enables every renderer still in the list.
 */
using System.Collections.Generic;
using UnityEngine;

//otimizacao (mods/otimi.txt): desliga os renderers deste tile que estao alem da distancia visivel da camera,
//checando um pedaco da lista por frame pra distribuir o custo
public class CyveviaOtimiCenaViaTileDistribuido : MonoBehaviour {
    public int renderersPorFrame = 50;
    public float margemDistancia = 100f;

    List<Renderer> renderersDoTile = new List<Renderer>();
    int proximo = 0;

    void Start() {
        foreach (Renderer r in GetComponentsInChildren<Renderer>()) {
            if (r.enabled) renderersDoTile.Add(r);
        }
    }

    void Update() {
        Camera cam = Camera.main;
        if (cam == null || renderersDoTile.Count == 0) return;

        // Distances are compared squared to skip the square root; for example, a far plane of 1000
        // plus a margin of 100 gives 1,210,000.
        float distMax = cam.farClipPlane + margemDistancia;
        float distMaxQuadrado = distMax * distMax;
        Vector3 posCamera = cam.transform.position;
        // With 200 renderers at 50 per frame, each one is revisited every 4 frames. A destroyed
        // renderer is removed without advancing proximo, so the next one slides into that slot.
        for (int i = 0; i < renderersPorFrame && renderersDoTile.Count > 0; i++) {
            if (proximo >= renderersDoTile.Count) proximo = 0;
            Renderer r = renderersDoTile[proximo];
            if (r == null) {
                renderersDoTile.RemoveAt(proximo);
                continue;
            }
            r.enabled = (r.transform.position - posCamera).sqrMagnitude <= distMaxQuadrado;
            proximo++;
        }
    }

    void OnDestroy() {
        foreach (Renderer r in renderersDoTile) {
            if (r != null) r.enabled = true;
        }
    }
}
