/*
 * Replaces the labels of the in-game canvas with English text when the stored language is "en-US";
 * for any other value the Text components keep what the scene gives them. Awake reads the "idioma"
 * setting and hands it to AplicaTraducao, which writes each inspector-linked field in a fixed
 * order inside a try block. Because this runs in Awake, the labels are in place before any Start
 * method in the scene runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCanvasGame : MonoBehaviour {

	/// <summary>
	/// Inspector references to the Text components to relabel. If one is left unassigned, its
	/// assignment throws a NullReferenceException, and the surrounding empty catch swallows it.
	/// </summary>
	public Text
	botaoHome, botaoSair, ctrlVolGiroMax, ctrlVolVelRetorno, ctrlTiltMaxTiltAngulo, ctrlTiltZonaMorta, ctrlTiltVelLerp, ctrlTiltMaxAnguloAlvo,
	ctrlSetasSensibilidade, ctrlSetasSensibilidadeDesativar, ctrlTecladoSensibilidade, ctrlTecladoVelRetorno, ctrlTecladoDesativarSensibilidade, rotSol, iluminacao, trocarCeu, forcarDesembarque, reposicionarOnibus, 
	espelhosVirtuais, limparColisoes, btTeclado, btMouse, btMouseTeclado, btTecNumerico, btSetas, btTilt, btVolante, opBancosGiroHorizontal, opBancosGiroVertical, opBancosPosLateral
	, opBancosPosVertical, opBancosPosFrenteTras, opBancosFOV, opBancosTestar, opBancosSalvar, opBancosUltimoSalvo, opBancosReset, saveHome, saveCarregar, saveSair, saveExplicacao,
	btReposicionarBus, btPrenderSoltarCam, btCamInternaAqui, btOpcoesTerreno, btOpcoesTerrAplicarSalvar, btOpcoesTerrResetar, btOpcoesTerrDetails, btOpcoesTerrDetailsPatches,
	btGostoEQueroApoiar, btNaoApoiar, txtSobreApoio,
	espVTxt1, espVTxt2, espVEsq, espVDir, espVSoNaRe, forcaNasRodasAltaVelocidade, steeringHelp, acompanheNossosCanais
	;

		// Use this for initialization
		void Awake () {
		// "en-US" is passed as the default value for the "idioma" lookup.
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	/// <summary>
	/// Only an exact, case-sensitive match changes anything, so "en-us" or "pt-BR" leaves every
	/// label untouched.
	/// </summary>
	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			// One outer try covers all the assignments, and the first null reference ends the
			// block. Every label after that point keeps its scene text: a missing
			// espelhosVirtuais, for example, also leaves limparColisoes and all the button labels
			// below it untranslated.
			try{
			botaoHome.text = "Home";
			botaoSair.text = "Exit";
			rotSol.text = "Sun Rotation";
			iluminacao.text = "Illumination";
			trocarCeu.text = "Change Sky";
			forcarDesembarque.text = "Force Deboard";
			ctrlVolGiroMax.text = "Max steer. angle";
			ctrlVolVelRetorno.text = "Release speed";
			ctrlTiltMaxTiltAngulo.text = "Max tilt angle";
			ctrlTiltZonaMorta.text = "Dead zone";
			ctrlTiltVelLerp.text = "Speed";
			ctrlTiltMaxAnguloAlvo.text = "Max target angle";
			ctrlSetasSensibilidade.text = "Sensitivity";
			ctrlSetasSensibilidadeDesativar.text = "Disable sensitivity";
			ctrlTecladoSensibilidade.text = "Sensitivity";
			ctrlTecladoVelRetorno.text = "Center speed";
			ctrlTecladoDesativarSensibilidade.text = "Disable sensitivity";
			reposicionarOnibus.text = "Put the bus at this place";
			espelhosVirtuais.text = "Virtual Mirrors";
			limparColisoes.text="Clean Collisions";

			// The "\n" in some captions puts the second part on its own line inside the button,
			// e.g. "Numeric" above "Keypad".
			btTeclado.text="Keyboard";
			btMouse.text="Mouse";
			btTecNumerico.text="Numeric\nKeypad";
			btMouseTeclado.text="Mouse\n+ Keyboard";
			btTilt.text="Tilt";
			btSetas.text="Arrows";
			btVolante.text="Steering\nWheel";

			opBancosGiroHorizontal.text="Horizontal Turn";	
			opBancosGiroVertical.text="Vertical Turn";
			opBancosPosLateral.text="Side position";
			opBancosPosVertical.text="Up/Down";
			opBancosPosFrenteTras.text="Front/Back";
			opBancosFOV.text="Field\nof View";
			opBancosTestar.text="OK";
			opBancosSalvar.text="Save";
			opBancosUltimoSalvo.text="Last Save";
			opBancosReset.text="Reset Defaults";

			saveHome.text="Home";
			saveCarregar.text="Load game";
			saveSair.text="Exit game";
			saveExplicacao.text="Click on the desired slot to save the game state.\nThis will work only for continuum maps.";

			btOpcoesTerreno.text="Terrain Settings";
			btOpcoesTerrAplicarSalvar.text="Apply and Save";
			btOpcoesTerrResetar.text="Reset Previous";
			btOpcoesTerrDetails.text="Details (trees, grass)";
			btOpcoesTerrDetailsPatches.text="Details (patches)";

			btGostoEQueroApoiar.text="I like this project and wanna support it!";
			btNaoApoiar.text="Skip message...";
			txtSobreApoio.text="Read more at www.busgame.example";

			espVTxt1.text="Virtual mirrors";
			espVTxt2.text="Virtual mirrors will appear only if mirrors are enabled. This setting is saved per each vehicle.";
			espVEsq.text="Left";
			espVDir.text="Right";
			espVSoNaRe.text="Show when in reverse gear only";

			acompanheNossosCanais.text="Follow our official channels:";

			// This inner try lets the last two labels still be set when one of these three camera
			// buttons is not linked. Without it, a missing btReposicionarBus would also skip
			// forcaNasRodasAltaVelocidade and steeringHelp.
			try{
			btReposicionarBus.text="Place the bus here";
			btPrenderSoltarCam.text="Follow/Release";
			btCamInternaAqui.text="Internal cam = here";
			}catch{}

				forcaNasRodasAltaVelocidade.text="Limit steer at higher speeds";
			steeringHelp.text="Steering helper (try it to help with the steering wheel)";
			}catch{}

		}
	}

}
