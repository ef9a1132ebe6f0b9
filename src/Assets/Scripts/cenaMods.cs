/*
 * Mods screen: Awake shows the stored custom-folder flag and mods folder path, with
 * ProtonPaths.pastaModsDefault as the fallback path. The user edits or resets them, and
 * clicouVoltar, from a button or Escape, stores both values, saves and returns to scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using XenStudio;

public class cenaMods : MonoBehaviour
{
	public void botaoModsLetreiro()
	{
		SceneManager.LoadScene("MOD_letreiros");
	}
	public Toggle tgPersonalizarPastaMods;
	public InputField pastaModsCustom;
	void Awake()
    {
		tgPersonalizarPastaMods.isOn = CyveviaPrefs.GetBool("useCustomModsDir", false);
		pastaModsCustom.text = CyveviaPrefs.GetString("modsDir", ProtonPaths.pastaModsDefault);
    }
	/// <summary>
	/// Resets only the widgets; nothing is stored until clicouVoltar.
	/// </summary>
	public void ResetaPastaMods() {
		pastaModsCustom.text = ProtonPaths.pastaModsDefault;
		tgPersonalizarPastaMods.isOn = false;
	}
	public void clicouVoltar()
	{
		CyveviaPrefs.SetBool("useCustomModsDir", tgPersonalizarPastaMods.isOn);
		// The typed path is stored even when the custom folder toggle is off.
		CyveviaPrefs.SetString("modsDir", pastaModsCustom.text);
		CyveviaPrefs.SaveNow();
		SceneManager.LoadScene(0);
	}

	void Update()
    {

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			this.clicouVoltar();
		}

	}
	public void clicouTutorais()
	{
		// Opens the help page outside the game.
		Application.OpenURL("http://www.modsite.example/blog/static/1573194919-help-mods/");
	}
}
