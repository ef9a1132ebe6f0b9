/*
 * Sets English labels for the game options screen when the stored language is "en-US"; any other
 * value leaves the scene text as authored. Awake forwards the "idioma" setting to AplicaTraducao,
 * which writes every linked field in one try block that silently stops at the first unlinked Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaOpJogo : MonoBehaviour {

	public Text
		btVoltar, maxCarros, maxPedestres, maxOnibus, porcentagemPassageiros, retrovisorEsq, retrovisorDir,
		retrovisorMeio, porcentagemCarrosEst, onibusEstacionados, girarCamVolante, otimizarEspelhos, travaDasPortas,
		cabecaMove, trensNoCenario, espelhos, espelhosDistMaior, usarPontosDireita, pessoasCenario, espelhosVirtuais,
		espelhosVirtuaisSoNaRe;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			// The writes do not follow the declaration order; for instance, trensNoCenario is set
			// before girarCamVolante. The order written here is what decides which labels a null
			// field cuts off.
			try{
			btVoltar.text = "Back";
			maxCarros.text="Max cars";
			maxPedestres.text="Max pedestrians";
			maxOnibus.text="Max buses";
			porcentagemPassageiros.text="% of passengers";
			// The three mirror fields get bare directions, and espelhosVirtuaisSoNaRe gets only "V
			// on Rev". These short strings name sides or modes rather than full options.
			retrovisorEsq.text="Left";
			retrovisorDir.text="Right";
			retrovisorMeio.text="Middle";
			porcentagemCarrosEst.text="% of parked cars";
			onibusEstacionados.text="Parked buses";
			trensNoCenario.text="Trains (AI)";
			girarCamVolante.text="Turn camera with steering";
			otimizarEspelhos.text="Optimize mirrors (except virtuals)";
			cabecaMove.text="Head moves";
			travaDasPortas.text="Door lock";

			espelhos.text="Mirrors";
			espelhosDistMaior.text="High dist.";
			usarPontosDireita.text="Right-side bus stops at corridors";
			pessoasCenario.text="Extra people";
			espelhosVirtuais.text="Virtuals";
			espelhosVirtuaisSoNaRe.text="V on Rev";
			}catch{}
		}
	}

}
