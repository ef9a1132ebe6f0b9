/*
 * While a collider tagged Player is inside this trigger, the player's low-speed complaints are
 * turned off; they are turned back on when it leaves.
 */
using UnityEngine;

//zona (trigger) do mapa onde os passageiros nao reclamam de andar devagar
public class NaoReclamaDaVelocidadeBaixa : MonoBehaviour {
    bool busDentro = false;

    void OnTriggerEnter(Collider c) {
        if(c.CompareTag("Player")) {
            busDentro = true;
            Cyvevia.CYVEVIAControlesBus.podeReclamarVelocidadeBaixa = false;
        }
    }

    void OnTriggerExit(Collider c) {
        if(c.CompareTag("Player")) {
            busDentro = false;
            Cyvevia.CYVEVIAControlesBus.podeReclamarVelocidadeBaixa = true;
        }
    }

    /// <summary>
    /// If the zone is destroyed with the bus inside, no exit event comes, so the static flag is
    /// restored here instead of staying false.
    /// </summary>
    void OnDestroy() {
        if(busDentro) {
            Cyvevia.CYVEVIAControlesBus.podeReclamarVelocidadeBaixa = true;
        }
    }
}
