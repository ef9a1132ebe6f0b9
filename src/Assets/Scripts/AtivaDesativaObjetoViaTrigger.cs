/*
 * Activates objPraDesativar while a Player-tagged collider is inside this object's trigger and
 * deactivates it when that collider leaves; the Z and X keys resize the sphere collider c.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AtivaDesativaObjetoViaTrigger : MonoBehaviour {

	public GameObject objPraDesativar;
	const string strTagPlayer = "Player";


	public float distanciaPraChecar;
	public SphereCollider c;
	void Update () {
		// Each key release changes the distance by 100 and copies it to the radius: for example,
		// 500 becomes 600 on Z.
		if(Input.GetKeyUp(KeyCode.Z)){
			distanciaPraChecar += 100f;
			c.radius = distanciaPraChecar;
		}else if(Input.GetKeyUp(KeyCode.X)){
			distanciaPraChecar -= 100f;
			c.radius = distanciaPraChecar;
		}

	}
	void AtivaObj(bool ativar){
		objPraDesativar.SetActive(ativar);
	}
	void OnTriggerEnter (Collider quemEntrou) {
		if(quemEntrou.CompareTag(strTagPlayer)){
			AtivaObj(true);
		}
	}
	void OnTriggerExit (Collider quemEntrou) {
		if(quemEntrou.CompareTag(strTagPlayer)){
			AtivaObj(false);
			return;
		}
	}
	
}
