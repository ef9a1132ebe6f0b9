/*
 * Chooses once, at load, which vehicle physics set the bus keeps: the VPP set when the manual
 * gearbox or VPP automatic is selected, and the EVP set otherwise. It sets the gearbox flag and
 * controller type on CYVEVIAControlesBus, destroys the other set's wheel object and components,
 * and then removes itself, so none of this runs again.
 */
using UnityEngine;
using VehiclePhysics;

public class AlternaAutoManualRT : MonoBehaviour {

	public bool usarVPPAutomatico;
	public GameObject rodasEVP;
	public GameObject rodasVPP;
		
	Cyvevia.CYVEVIAControlesBus scriptCyveviaCtrl;

	void Awake () {
		scriptCyveviaCtrl = GetComponent<Cyvevia.CYVEVIAControlesBus>();
		if(CyveviaMobileControls.usarBusManual || CyveviaMobileControls.usarVPPAutomatico){
			scriptCyveviaCtrl.ehCambioManual = CyveviaMobileControls.usarBusManual;
			scriptCyveviaCtrl.scriptCarroTipo = Cyvevia.CYVEVIAControlesBus.tipoControleCarro.VPPRO;
			// Each removal has its own try, so a failure on one does not skip the removals after
			// it.
			try{
				Destroy(rodasEVP);
			}catch{
			}
			try{
				Destroy(GetComponent<EVP.RigidbodyPause>());
			}catch{
			}
			try{
				Destroy(GetComponent<EVP.VehicleAudioCyvevia>());
			}catch{
			}
			try{
				Destroy(GetComponent<EVP.VehicleController>());
			}catch{
			}
			try{
				Destroy(GetComponent<EVP.VehicleStandardInputCyvevia>());
			}catch{
			}
		}else{
			scriptCyveviaCtrl.ehCambioManual = false;
			scriptCyveviaCtrl.scriptCarroTipo = Cyvevia.CYVEVIAControlesBus.tipoControleCarro.EVP5;
			try{
				Destroy(rodasVPP);
			}catch{
			}
			try{
				Destroy(GetComponent<CyveviaVPPInvertWheelRotation>());
			}catch{
			}
			try{
				Destroy(GetComponent<VPTelemetry>());
			}catch{
			}
			try{
				Destroy(GetComponent<VPDeviceInput>());
			}catch{
			}
			try{
				Destroy(GetComponent<VPStandardInput>());
			}catch{
			}
			try{
				Destroy(GetComponent<VPStandardInputCyvevia>());
			}catch{
			}
			try{
				Destroy(GetComponent<VPAudio>());
			}catch{
			}
			try{
				Destroy(GetComponent<VPVehicleController>());
			}catch{
			}
		}
		// All the work happens in Awake, so after this the component is gone and the choice is
		// fixed for this object.
		Destroy(this);
	}
}
