/*
 * Writes and reads the save files described below. SaveSaveGame builds the ini text by hand and
 * stores the bus position relative to the nearest non-detail tile root, so the saved spot stays
 * valid after FloatingOrigin shifts the roots. LoadSaveGame reads it back, loads the saved tile as
 * the starting scene through GerenciaTiles, and then restores the line's tile setting. It then
 * waits up to 30 s for the player bus and places it.
 */
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

// Jogos salvos: persistentDataPath/savegames/<arquivo>, um ini com a secao [savegame]: o mapa, a linha
// (entrypoint e a tile dela), a tile onde o onibus do jogador esta e a posicao/rotacao dele relativa a raiz dessa tile.
public static class GerenciaSaveGames {

	static string PastaSaves () {
		return Application.persistentDataPath + "/savegames/";
	}

	static GameObject BusaoJogador () {
		if (CyveviaMobileControls.instance == null)
			return null;
		return CyveviaMobileControls.instance.busaoJogador;
	}

	/// <summary>
	/// Picks the closest tile by root position, skipping detail scenes. Returns null when no tile
	/// is loaded; the absolute position is then saved with no tile line.
	/// </summary>
	static Transform TileMaisPerto (Vector3 pos) {
		Transform maisPerto = null;
		float menorDist = float.MaxValue;
		foreach (CYVEVIATile t in Object.FindObjectsOfType<CYVEVIATile> ()) {
			if (t.ehCenaDeDetalhes)
				continue;
			float dist = Vector3.Distance (t.transform.position, pos);
			if (dist < menorDist) {
				menorDist = dist;
				maisPerto = t.transform;
			}
		}
		return maisPerto;
	}

	static void Escreve (StringBuilder sb, string chave, float valor) {
		// "R" with the invariant culture gives a round-trippable float with a dot as decimal
		// separator, whatever the device language.
		sb.AppendLine (chave + "=" + valor.ToString ("R", CultureInfo.InvariantCulture));
	}

	public static IEnumerator SaveSaveGame (string arquivo, bool mostrarAviso) {
		// Waits one frame before reading anything.
		yield return null;

		StringBuilder sb = new StringBuilder ();
		sb.AppendLine ("[savegame]");
		sb.AppendLine ("mapa=" + CyveviaPrefs.GetString ("mapa", "Aricanduva"));
		sb.AppendLine ("entrypoint=" + CyveviaPrefs.GetString ("entrypoint", ""));
		sb.AppendLine ("tileQueTemOEntryPoint=" + CyveviaPrefs.GetString ("tileQueTemOEntryPoint", "0x0"));

		GameObject busao = BusaoJogador ();
		if (busao != null) {
			Vector3 pos = busao.transform.position;
			Transform raizTile = TileMaisPerto (pos);
			if (raizTile != null) {
				sb.AppendLine ("tile=" + raizTile.name);
				pos -= raizTile.position;
			}
			Vector3 rot = busao.transform.eulerAngles;
			Escreve (sb, "posX", pos.x); Escreve (sb, "posY", pos.y); Escreve (sb, "posZ", pos.z);
			Escreve (sb, "rotX", rot.x); Escreve (sb, "rotY", rot.y); Escreve (sb, "rotZ", rot.z);
		}

		// CreateDirectory does nothing if the folder exists, and WriteAllText replaces an older
		// save with the same name.
		Directory.CreateDirectory (PastaSaves ());
		File.WriteAllText (PastaSaves () + arquivo, sb.ToString ());
		if (Zebug.Zebugar)
			Zebug.Log ("Savegame salvo: " + PastaSaves () + arquivo);

		if (mostrarAviso) {
			// Only exactly "en-US" gets the English message.
			if (CyveviaPrefs.GetString ("idioma", "en-US").Equals ("en-US"))
				EasyMessageBox.Show ("Game saved.");
			else
				EasyMessageBox.Show ("Jogo salvo.");
		}
	}

	// Chamado pelo GerenciaTiles no lugar da cena inicial quando loadSaveGame=1 (arquivo em arqSaveGame).
	public static IEnumerator LoadSaveGame () {
		INIParser ini = new INIParser ();
		ini.Open (PastaSaves () + CyveviaPrefs.GetString ("arqSaveGame", ""));
		string tile = ini.ReadValue ("savegame", "tile", "");
		string entrypoint = ini.ReadValue ("savegame", "entrypoint", "");
		string tileDaLinha = ini.ReadValue ("savegame", "tileQueTemOEntryPoint", "");
		// The position counts as present only when posX exists; a save written without a bus skips
		// placement.
		bool temPosicao = ini.ReadValue ("savegame", "posX", "") != "";
		Vector3 pos = CyveviaUtils.LePosicaoVector3 (ref ini, "savegame");
		Vector3 rot = CyveviaUtils.LeRotacaoVector3 (ref ini, "savegame");
		ini.Close ();

		if (entrypoint != "")
			CyveviaPrefs.SetString ("entrypoint", entrypoint);

		// a cena inicial passa a ser a tile onde o onibus estava; depois volta a tile da linha
		if (tile != "")
			CyveviaPrefs.SetString ("tileQueTemOEntryPoint", tile);
		// Must run while tileQueTemOEntryPoint holds the saved tile; the line's tile is restored
		// only afterwards, so later reads see the line's tile.
		yield return GerenciaTiles.instance.StartCoroutine (GerenciaTiles.CarregaCenaInicial ());
		if (tileDaLinha != "")
			CyveviaPrefs.SetString ("tileQueTemOEntryPoint", tileDaLinha);

		if (!temPosicao)
			yield break;

		GameObject raiz = (tile != "") ? GameObject.Find (tile) : null;
		Vector3 origem = (raiz != null) ? raiz.transform.position : Vector3.zero;

		// The bus can appear some frames after the scene loads; the wait gives up after 30 s of
		// game time.
		float limite = Time.time + 30f;
		while (BusaoJogador () == null && Time.time < limite)
			yield return null;

		GameObject busao = BusaoJogador ();
		if (busao == null)
			yield break;

		// Adds the offset to where the tile root is now; with no tile name the offset is used as
		// an absolute position.
		busao.transform.position = origem + pos;
		busao.transform.rotation = Quaternion.Euler (rot);
		// Caught so missing controls do not stop the log line.
		try {
			Cyvevia.CYVEVIAControlesBus.instance.AcertaUltimaPosicao ();
		} catch { }
		GerenciaTiles.Loga ("Savegame carregado: " + tile);
	}
}
