using UnityEngine;
using Cyvevia;

public class CYVEVIALigaVentoinhaMotor : MonoBehaviour {

	public CYVEVIAControlesBus scriptControlesBus;
	//O tempo em segundos que varia com tocar a ventoinha
	public float tempoPraLigarAVentoinha = 120f;

	public AudioSource ventoinha;

	public float contadorTempoBusAndando;

	void Awake(){
		if(scriptControlesBus == null){
			scriptControlesBus = GetComponent<CYVEVIAControlesBus>();
		}
		tempoPraLigarAVentoinha = Random.Range(tempoPraLigarAVentoinha * 0.7f,tempoPraLigarAVentoinha * 1.3f);
		ventoinha.enabled = false;
	}

	void Update () {

		//Aqui executa uma simulação de quanto tempo o motor esta trabalhando
		//Tendo isso em vista, a ventoinha que resfria o motor não roda 
		//Caso o bus fique abandonado por muito tempo

		if(scriptControlesBus.speedkmh >= 2f){
			contadorTempoBusAndando+=Time.deltaTime;
		}else {
			contadorTempoBusAndando-=Time.deltaTime;
		}
		
		if(contadorTempoBusAndando < 0f){
			contadorTempoBusAndando = 0f;
			ventoinha.enabled = false;
			return;
		}
		
		if(contadorTempoBusAndando >= tempoPraLigarAVentoinha){
			ventoinha.enabled = true;
		}
		

	}
}
