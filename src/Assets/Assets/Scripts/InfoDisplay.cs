/*
 * Builds a help overlay listing keyboard controls and live traffic counts, and writes it into this
 * object's Text every frame while CyveviaMobileControls.mostrarInfo is set. The Text's enabled
 * flag follows that switch, so turning it off hides the overlay and skips building the string.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoDisplay : MonoBehaviour {
	/// <summary>
	/// Found in Awake; if this object has no Text, Update throws on null.
	/// </summary>
	Text texto;
	string textoTemp;
	void Awake () {
		texto = GetComponent<Text> ();
	}

	// Update is called once per frame
	void Update () {
		texto.enabled = CyveviaMobileControls.mostrarInfo;
		if (!CyveviaMobileControls.mostrarInfo) {
			return;
		}

		textoTemp = "SIMULADOR.EXAMPLE - DEVELOPMENT VERSION (WIP) by Rafael Costa (CYVEVIA) - F1/F3/F4: Câmeras (WASD + Shift move na F4; bt direito libera do bus) - TAB: centralizar cam - F12: céu (+SHIFT: aleatório) - F11: dia/noite - F10: chuva";
		textoTemp += "\n0: Mostrar/ocultar isso - 1: reduzir visibilidade (+SHIFT: aumentar) - 2 e 3: campo de visão - 4: visão próxima - F9: luz da rua";
		// Current and maximum counts are read from MEPAI_Traffic_System_Controller statics every
		// frame, so the text shows, for example, "Total de carros: 12/40" as cars spawn.
		textoTemp += "\nTotal de carros: " + MEPAI_Traffic_System_Controller.currentCars + "/" + MEPAI_Traffic_System_Controller.maxCars + " 6 e 7: aumentar/reduzir limite (+SHIFT: de 100 em 100) - 8: tirar todos (+SHIFT: zerar)";
		textoTemp += "\nTotal de pedestres: " + MEPAI_Traffic_System_Controller.currentPeds + "/" + MEPAI_Traffic_System_Controller.maxPeds + " F6 e F7: aumentar/reduzir limite (+SHIFT: de 100 em 100) - 8 também tira todos";
		textoTemp += "\nM: Ativar motor - N: neutro - R: ré - Ponto: freio de mão - Letra O: Dirigir com mouse - F5/F6/F7/F8 ou /*-: Portas - Ctrl ou Botão do Meio do Mouse: Girar visualização na cam F1";
		textoTemp += "\nP: Screenshot - Esc: Pausar - Backspace: Alternar veículo - Enter: Recarregar jogo (em caso de bug, colisão, etc) - Alt + F4: Sair - Alt: Ocultar cursor - Page Up/Down: trocar skin";
		// This line changes with MEPAI_MelhorDetecaoDoPlayer, so toggling that flag changes the
		// overlay on the next frame.
		if (MEPAI_Traffic_System_Controller.MEPAI_MelhorDetecaoDoPlayer) {
			textoTemp += "\nMelhor detecção do ônibus do jogador ativada. Aperte PauseBreak para desativar (ganha fps).";
		} else {
			textoTemp += "\nMelhor detecção do ônibus do jogador desativada (só vão evitar o player bem de frente, não de lado). Aperte PauseBreak para ativar.";
		}
		textoTemp += "\nVERSÃO DE TESTES - TUDO O QUE VOCÊ VÊ ESTÁ SUJEITO A ALTERAÇÕES (OBJETOS, GRÁFICOS, MAPA ETC)";
		texto.text = textoTemp;
	}
}
