/*
 * At load, keeps its object only on a rare random draw and destroys it otherwise.
 */
using UnityEngine;

public class ApareceDeVezEmNunca : MonoBehaviour {

	public int numeroMaximo = 10000;
	public int soFicaSeForMenorQue = 100;

	void Awake(){
		int aleatorio = Random.Range(0,numeroMaximo);
		if(Zebug.Zebugar){ Zebug.Log(gameObject.name+" sorteio: "+aleatorio); }
		// The int Range excludes the maximum, so draws run 0–9999; with the defaults, draws 0–100
		// survive, which is 101 in 10000.
		if(soFicaSeForMenorQue < aleatorio){
			Destroy(gameObject);
		}
	}
}
