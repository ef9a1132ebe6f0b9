/*
 * Copies proximoPontoEhEsquerda onto the CYVEVIAControlesBus component of a Player-tagged collider
 * as it leaves this trigger.
 */
using UnityEngine;

public class AlteraLadoDasPortasAoSair : MonoBehaviour {

	public bool proximoPontoEhEsquerda;

	Cyvevia.CYVEVIAControlesBus scriptControlesBus;

	void OnTriggerExit(Collider bus){
		if(bus.CompareTag("Player")){
			// If that collider has no such component, the assignment throws and the empty catch
			// ignores it.
			try{
				scriptControlesBus = bus.GetComponent<Cyvevia.CYVEVIAControlesBus>();
				scriptControlesBus.proximoPontoEhEsquerda = proximoPontoEhEsquerda;
				if(Zebug.Zebugar){ Zebug.Log("Alterou o proximo ponto para esquerda? "+ proximoPontoEhEsquerda.ToString()); }
			}catch{}
		}
	}
}
