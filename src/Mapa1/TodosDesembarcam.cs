using UnityEngine;

//zona (trigger) do mapa onde todos os passageiros do onibus que entrar vao descer
public class TodosDesembarcam : MonoBehaviour {
    void OnTriggerEnter(Collider c) {
        if(!c.CompareTag("Player")) {
            return;
        }
        Cyvevia.CYVEVIAControlesBus bus = c.GetComponent<Cyvevia.CYVEVIAControlesBus>();
        if(bus == null) {
            bus = Cyvevia.CYVEVIAControlesBus.instance;
        }
        foreach(Passageiros p in FindObjectsOfType(typeof(Passageiros))) {
            try {
                if(p.scriptDoMeuBusaoQueTou == bus && !p.PodeAndarDentroDoBus) p.VaiDescerNoFinalAgora();
            }
            catch {}
        }
    }
}
