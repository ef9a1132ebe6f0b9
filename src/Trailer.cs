/*
 * Sets the trailer Rigidbody's mass and centre of mass at start, then each physics step moves
 * every wheel mesh to its collider's pose.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Trailer : MonoBehaviour {

	public Transform[] RodasMesh;
    public WheelCollider[] RodasCOLISOR;
	public Transform CentroDaGravidade;
	private Rigidbody TrailerRigido;
	public float PesoTrailer = 3000.0f;
	
	void Start (){
        GetComponent<Rigidbody>().centerOfMass = CentroDaGravidade.localPosition;
        GetComponent<Rigidbody>().mass = PesoTrailer;
    }
	
	void FixedUpdate (){
		Quaternion RODAROTACAO;
		Vector3 RODAPOSICAO;
		
		// RodasMesh is read by the collider index, so both arrays must pair up in the same order.
		for (int i=0; i<RodasCOLISOR.Length; i++) {
			RodasCOLISOR [i].GetWorldPose (out RODAPOSICAO, out RODAROTACAO);
			RodasMesh [i].position = RODAPOSICAO;
			RodasMesh [i].rotation = RODAROTACAO;
		}
	}
}
