/*
 * Translates the graphics options screen into English at Awake when the "idioma" setting equals
 * "en-US"; other values leave the scene's own text in place. AplicaTraducao writes the
 * quality-level names, the feature toggles and two explanatory lines into linked Text fields. All
 * of this happens inside one try block, whose empty catch hides a null field and skips every
 * assignment after it.
 */
using UnityEngine;
using UnityEngine.UI;

public class TraduzCenaOpGraficos : MonoBehaviour {

	/// <summary>
	/// Every field declared here is written in AplicaTraducao and must be linked in the inspector.
	/// One left unlinked cuts off all the assignments that follow it.
	/// </summary>
	public Text
		btVoltar,
		distanciaVisivel, maisLeve, fastRapido, simpleSimples, goodBom, medio, completoVsyncOn, completoVsyncOff,
		labelMaxFPS, txtRender, txtSombra, txtSombraDeNoite, txtQualidadeAgua, txtResolucao, usarFog, usarAntialiasing,
		particulas, usarReflexos, txtEfeitosPesados, txtAmbientOcclusion, otimizadorXFrame, arvores3D,
		chuvaMelhorPC, distDinamica, otimizarLuzes, opcaoXFrameAviso, usarGuardaChuva
	;
	// Use this for initialization
	void Awake () {
		AplicaTraducao (CyveviaPrefs.GetString("idioma", "en-US"));
	}

	void AplicaTraducao(string lang){
		if (lang.Equals ("en-US")) {
			// The order of these assignments, not the order of the field list, decides which
			// labels a null field skips.
			try{
			btVoltar.text = "Back";
			distanciaVisivel.text = "Visibility (in meters)";
			maisLeve.text="Fastest";
			fastRapido.text="Fast";
			simpleSimples.text="Simple";
			goodBom.text="Good";
			medio.text="Beautiful";
			// The two Complete labels differ only in their vsync note, so each string must go to
			// its matching field.
			completoVsyncOn.text="Complete (vsync on)";
			completoVsyncOff.text="Complete (vsync off)";
			labelMaxFPS.text="FPS limit";
			txtRender.text="Render";
			txtSombra.text="Day shadows";
			txtSombraDeNoite.text="Night shadows";
			txtQualidadeAgua.text="Water qual.";
			txtResolucao.text="resolution";
			usarFog.text="Fog";
			usarAntialiasing.text="Antialiasing";

			particulas.text="Exhaust smoke";
			usarReflexos.text="Reflections";
			txtEfeitosPesados.text="Green: recommended; Orange: medium; Red: heavy features!";
			txtAmbientOcclusion.text="Amb. occlusion";
			otimizadorXFrame.text="Dyn. resolution (XFrame)";
			arvores3D.text="3D Trees (PC)";
			chuvaMelhorPC.text="Better rain (PC)";
			distDinamica.text="Dyn. visibility";
			otimizarLuzes.text="Optimize dist. lights";
			// This warning is a separate Text from the otimizadorXFrame label above; renaming the
			// option means editing both strings.
			opcaoXFrameAviso.text="XFrame increases performance but it may blur the image.";
			usarGuardaChuva.text="Umbrellas";
			}catch{}
		}
	}

}
