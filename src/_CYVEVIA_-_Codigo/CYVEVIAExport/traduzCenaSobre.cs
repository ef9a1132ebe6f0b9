/*
 * Fills the about screen with a title, a contact address and credits, in English or Portuguese.
 * Awake reads the saved language and passes it to AplicaTraducao. That method picks the urban or
 * road title and the matching email constant by CyveviaMobileControls.ehRodoviario, then builds
 * one concatenated string for the label.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class traduzCenaSobre : MonoBehaviour {
    public Text textoSobre;

    private void Awake() {
        // "en-US" is passed as the default for "idioma". Only exactly "en-US" selects English,
        // since Equals is ordinal and case-sensitive; any other value, such as "en-us", gets the
        // Portuguese text.
        AplicaTraducao(CyveviaPrefs.GetString("idioma", "en-US"));
    }

    private void AplicaTraducao(string lang) {
        // The urban title and email are the defaults. The road branch below replaces both
        // together, so they never mix.
        String txt = "Proton Bus Simulator Urban\n", emailA = ProtonConstantes.emailUrbano;
        if (CyveviaMobileControls.ehRodoviario) {
            txt = "Proton Bus Simulator Road\n";
            emailA = ProtonConstantes.emailRodoviario;
        }
        if (lang.Equals("en-US")) {
            // The empty catch swallows any failure, such as an unassigned textoSobre, and the
            // label then keeps its scene text.
            try {
                textoSobre.text = txt + "\nBy CYVEVIA - Founded by Paulo Ribeiro (core and urban), developed with Tiago Mendes (road/coach). Contact us: " +
                    emailA + "\n\nA Brazilian bus simulator under continuous development. More experiences will come in the future.\n\nSpecial thanks to:\n\n" +
                    "* All sponsors of our mods made for other games, otherwise this simulator would not be possible! ❤\n\n" +
                    "* Tiago Mendes for models and scenery; Lucas Ferraz and Andre Souza for skins; Mateus Lima for reference pictures for 3D modeling and sounds; Renato Alves, Diego Rocha, Fabio and Igor Campos for sounds; Sergio Pinto, Otavio Nunes, Hugo Barros and Ramon3D for models; and many other contributors, it is impossible listing everybody! ❤\n\n* And of course, all the people behind Unity 3D and Blender! ❤ ❤";
            } catch { }
        } else {
            try {
                textoSobre.text = txt + "\nPor CYVEVIA - Fundado por Paulo Ribeiro (núcleo e urbano), desenvolvido com Tiago Mendes (rodoviário). Entre em contato: " +
                    emailA + "\n\nUm simulador de ônibus brasileiro em contínuo desenvolvimento. Mais experiências virão no futuro.\n\nAgradecimentos especiais:\n\n" +
                    "* Todos os colaboradores dos nossos mods feitos para outros jogos, sem os quais este simulador não seria possível! ❤\n\n" +
                    "* Tiago Mendes pelos modelos e cenários; Lucas Ferraz e Andre Souza por skins; Mateus Lima por fotos de referência para modelagem 3D e sons; Renato Alves, Diego Rocha, Fabio e Igor Campos por sons; Sergio Pinto, Otavio Nunes, Hugo Barros e Ramon3D por modelos; e muitos outros colaboradores, é impossível listar todo mundo! ❤\n\n* E é claro, todo o pessoal da Unity 3D e Blender! ❤ ❤";
            } catch { }
        }
    }
}
