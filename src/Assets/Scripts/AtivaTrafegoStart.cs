/*
 * On load, switches three groups of traffic objects on or off, depending on whether the saved
 * maximum car, pedestrian and bus counts are above zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtivaTrafegoStart : MonoBehaviour {

	public GameObject[] objsDoTrafegoCarros;
	public GameObject[] objsDoTrafegoPeds;
	public GameObject[] objsDoTrafegoOnibus;

	bool trafegoCarrosAtivo;
	bool trafegoPedsAtivo;
	bool trafegoOnibusAtivo;

	void Awake () {
		// A missing key reads as 0, so that group starts inactive.
		trafegoCarrosAtivo = (CyveviaPrefs.GetInt(MEPAI_Traffic_System_Controller.playerMaxCars,0) > 0);
		trafegoPedsAtivo = (CyveviaPrefs.GetInt(MEPAI_Traffic_System_Controller.playerMaxPeds,0) > 0);
		trafegoOnibusAtivo = (CyveviaPrefs.GetInt(MEPAI_Traffic_System_Controller.playerMaxBuses,0) > 0);

		foreach(GameObject obj in objsDoTrafegoCarros){
			// Each SetActive has its own try, so a null or destroyed entry does not stop the rest
			// of the loop.
			try{
				obj.SetActive(trafegoCarrosAtivo);
			}catch{}
		}
		foreach(GameObject obj in objsDoTrafegoPeds){
			try{
				obj.SetActive(trafegoPedsAtivo);
			}catch{}
		}
		foreach(GameObject obj in objsDoTrafegoOnibus){
			try{
				obj.SetActive(trafegoOnibusAtivo);
			}catch{}
		}
	}
}
