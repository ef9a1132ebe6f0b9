using UnityEngine;

// No modelo base dos onibus mod: guarda o script principal do mod ([config] scriptMain1 do ini do onibus).
public class carregaModScript : MonoBehaviour {
	public string scriptMain1;

	void Start(){
		if(!string.IsNullOrEmpty(scriptMain1) && Zebug.Zebugar) Zebug.Log("Script do mod: "+scriptMain1);
	}
}
