/*
 * Sends a mod hash to a web endpoint and, if the reply marks the mod as blocked, sets a shared
 * static flag and shows a message whose OK button loads scene 0. ChecaHashMD5 starts the check as
 * a coroutine. The flag is reset only in Awake.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using XenStudio.UI;

public class ModBanV1 : MonoBehaviour
{
	public string sURLChecaBanMod = "http://modcheck.example/su/sumod.php?mod="; //GET
	public static bool ehModBanido;
	
	void Awake()
	{
		ehModBanido = false;
	}

	public void ChecaHashMD5(string codigo)
	{
		StartCoroutine(ChecaModBanMD5(codigo));
	}
	
	public IEnumerator ChecaModBanMD5(string codigo)
	{
		// An empty or null hash stops the check before any request is sent.
		if(codigo == "" || codigo == null)
		{
			if(Zebug.Zebugar)Zebug.Log("Hash do mod vazio!");
			yield break;
		}
		
		// get
		var www = UnityWebRequest.Get(sURLChecaBanMod+(codigo.Trim()));
		yield return www.SendWebRequest();

		// On a network or HTTP error, the flag stays unchanged and no message is shown.
		if(!(www.isNetworkError || www.isHttpError)) 
		{
			// The reply must match exactly, so extra whitespace means no ban.
			if(www.downloadHandler.text.Equals("modbloqueado"))
			{
				ehModBanido = true;
			}
			
			// This is tested apart from the reply, so a flag set by an earlier check also brings
			// up the message.
			if(ehModBanido)
			{
				if(Zebug.Zebugar)Zebug.LogError("OPS!");
				var tempMsg = "";
				if(CYVEVIACanvasStart.ehEng)
				{
					tempMsg = "Sorry, you cannot use this mod. It was reported as unauthorized by the 3D artist.";
				}
				else
				{
					tempMsg = "Desculpe, você não pode usar este mod. Ele foi reportado como não autorizado pelo artista 3D.";
				}

				EasyMessageBox.Show(tempMsg,
				null,
				null,
				null,
				false,
				null,
				"OK",
				() => //ok
				{
					// The scene with build index 0 is loaded.
					SceneManager.LoadScene(0);
				},
				null,
				null,
				null,
				null,
				null,
				null,
				null,
				false,
				null,
				null,
				null,
				XenStudio.UI.Buttons.Button1,
				InAnimationTypes.Popup,
				null,
				null,
				OutAnimationTypes.None,
				null,
				MessageLayout.Horizontal,
				MultipleCallBehaviours.ShowNewInstance,
				DragTypes.TitleOnly,
				0);
			}
		}

		yield return null;
	}
}
