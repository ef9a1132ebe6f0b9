/*
 * Runs the bus driver's controls: turn signals, handbrake, headlights, interior lights, the
 * stop-request lamp and the air conditioning. It also handles driver-seat camera adjustment,
 * collision counters, and helpers for audio and for lighting materials. Most handlers check
 * onibusLigado first, and ProcessaMaterialIluminado forces every material dark while it is false.
 * The seat methods change the posicaoMotorista* fields; SalvaBancoPosicoes stores them under keys
 * that start with gameObject.name, and LoadBancoPosicoes reads them back into the camera
 * container. Air conditioning state (on flag, fan level, target and interior temperature) is
 * changed by the click handlers and advanced by ProcessaArCondicionado, which scales each step by
 * Time.deltaTime.
 */
using UnityEngine;
using VehiclePhysics;
using System.Collections;
using UnityEngine.Events;
#pragma warning disable CS0168
namespace Cyvevia {
	public partial class CYVEVIAControlesBus : MonoBehaviour {
		private enum tiposTexturasAcesas {paradaSolicitada,painel,ponteiros,interior,lampadas,lanternas};
		/// <summary>
		/// Default, Original, VT3 and onibus are aliases with the value of EVP5, so they compare
		/// equal to it; VPPRO is the only distinct value.
		/// </summary>
		public enum tipoControleCarro {EVP5,VPPRO, Default = EVP5, Original = EVP5, VT3 = EVP5, onibus = EVP5};
		/// <summary>
		/// Values are explicit and skip 1, so casting the integer 1 gives no named member.
		/// </summary>
		private enum TipoDePecaAMostrar { iCam = 0, pCam = 2, eCam = 3 }
		/// <summary>
		/// The up/down handlers keep this between 15 and 28 when they step it; a value set directly
		/// on the public field is not clamped.
		/// </summary>
		public int temperaturaAlvo = 25;
		/// <summary>
		/// Degrees per second used by AjustaTemperatura; ProcessaArCondicionado replaces the
		/// starting 3 on each call with 0.005, 0.01 or 0.03 for fan levels 0 to 2.
		/// </summary>
		private float velocidadeAjusteTemperatura = 3f;
		
		
		/// <summary>
		/// Ignored while the bus is off. Turning the right signal on first calls
		/// DesligaTodasAsSetas, then sets setaFoiProLado to 1 and zeroes contadorResetSetas;
		/// turning it off only clears the flag. Sound and visual refresh happen in both cases.
		/// </summary>
		public void ClicouSetaDireita(){
			if(!onibusLigado)
				return;
			
			if(setaDireitaAtivada){
				setaDireitaAtivada=false;
			}else{
				DesligaTodasAsSetas();
				setaDireitaAtivada=true;
				setaFoiProLado=1;
				contadorResetSetas=0;
			}
			TocaSom( ASsomBotoesFaroisESetas );
			LigaDesligaSetaDireita();
			AtualizaSetaAnimada();
		}
		/// <summary>
		/// Mirror of ClicouSetaDireita for the left side, recording setaFoiProLado as -1.
		/// </summary>
		public void ClicouSetaEsquerda(){
			if(!onibusLigado)
				return;
			
			if(setaEsquerdaAtivada){
				setaEsquerdaAtivada=false;
			}else{
				DesligaTodasAsSetas();
				setaEsquerdaAtivada=true;
				setaFoiProLado=-1;
				contadorResetSetas=0;
			}
			TocaSom( ASsomBotoesFaroisESetas );
			LigaDesligaSetaEsquerda();
			AtualizaSetaAnimada();
		}
		
		/// <summary>
		/// Toggles even while the bus is off; the panel lamp still stays dark then, because
		/// ProcessaMaterialIluminado overrides the request.
		/// </summary>
		public void ClicouFreioDeMao(){
			freioDeMaoAtivado = !freioDeMaoAtivado;
			if(freioDeMaoAtivado){
				TocaSom(ASsomFreioDeMaoLigando);
			}else{
				TocaSom(ASsomFreioDeMaoDesLigando);
			}
			ProcessaMaterialIluminado(MAtexPaiFreioMaoLuz, freioDeMaoAtivado, corBranco, imgPainelAceso);
		}
		
		/// <summary>
		/// Only acts for VPPRO, flipping showData on a VPTelemetry found on the motor's object; any
		/// exception, such as a missing motor reference, is swallowed.
		/// </summary>
		public void ClicouTelemetria(){
			try{
				if(scriptCarroTipo == tipoControleCarro.VPPRO){
					VPTelemetry telemetriaVPP = scriptMotorVPP.gameObject.GetComponent<VPTelemetry>();
					if(telemetriaVPP!=null){
						telemetriaVPP.showData = !telemetriaVPP.showData;
					}	
				}
			}catch{
				
			}
		}
		
		/// <summary>
		/// With the bus off, a click forces the high beam off instead of being ignored, and
		/// LigaDesligaFarolAlto still runs so the visuals follow the flag.
		/// </summary>
		public void ClicouFarolAlto(){
			if(!onibusLigado){
				farolAltoAceso = false;
			}else{
				farolAltoAceso = !farolAltoAceso;
			}
			TocaSom( ASsomBotoesFaroisESetas );
			LigaDesligaFarolAlto();
		}
		/// <summary>
		/// Only raises a request flag on the doors script; acting on it is left to that script.
		/// </summary>
		public void ClicouSwitchPortas(){
			scritptPortas.clicouPraMudarLado = true;
		}

		private void ProcessaArCondicionado(){
			// Keys count only while the air-conditioning button is held, and GetKeyUp fires once
			// per release, so one press is one step.
			if(Input.GetButton(CyveviaInputConstants.strAirConditioning)){
				if(Input.GetKeyUp(KeyCode.Alpha1)){
					ClicouLigaDesligaArCondicionado();
				}else if(Input.GetKeyUp(KeyCode.Alpha5)){
					ClicouArCondicionadoTemperaturaDown();
				}else if(Input.GetKeyUp(KeyCode.Alpha6)){
					ClicouArCondicionadoTemperaturaUp();
				}else if(Input.GetKeyUp(KeyCode.Alpha9)){
					ClicouArCondicionadoVentilador();
				}
			}
			
			// Maps fan level to drift speed; level 2 moves the temperature six times faster than
			// level 0.
			switch (arCondicionadoNivelVentilador) {
				case 0:
					velocidadeAjusteTemperatura = 0.005f;
					break;
				case 1:
					velocidadeAjusteTemperatura = 0.01f;
					break;
				case 2:
					velocidadeAjusteTemperatura = 0.03f;
					break;
			}
			
			if(arCondicionadoLigado){
				AjustaTemperatura(temperaturaInterna, temperaturaAlvo);
			}else
			{
				// With the AC off, the cabin drifts toward the outside temperature plus 3, e.g. 30
				// outside gives 33.
				temperaturaInternaNatural=CyveviaMobileControls.temperaturaExterna+3;
				AjustaTemperatura(temperaturaInterna, temperaturaInternaNatural);
			}
		}
		
		/// <summary>
		/// Compares the truncated interior value with the target and steps it by the rate times
		/// frame time, then clamps it to 15 degrees either side of the outside temperature.
		/// Example: target 25 and interior 24.9 gives (int) 24, so it rises; at 25.0 it stops, and
		/// an interior of 25.7 also stays put because (int) 25.7 is not above 25. With 10 outside,
		/// the clamp caps the cabin at 25 even if the target is 28.
		/// </summary>
		private void AjustaTemperatura(float atual, float alvo){
			if((int) temperaturaInterna < alvo){
				temperaturaInterna += velocidadeAjusteTemperatura * Time.deltaTime;
			}else if((int) temperaturaInterna > alvo){
				temperaturaInterna -= velocidadeAjusteTemperatura * Time.deltaTime;
			}
			temperaturaInterna = Mathf.Clamp(temperaturaInterna, CyveviaMobileControls.temperaturaExterna-15, CyveviaMobileControls.temperaturaExterna+15);
		}

		/// <summary>
		/// Tries to switch the AC on first, which only succeeds with the bus on. It returns without
		/// changing the level if either AC sound flag is false. Levels cycle 0, 1, 2, 0: level 1
		/// selects sound 1, level 2 selects sound 2, and level 0 selects neither. Both loops are
		/// stopped after the flags change.
		/// </summary>
		public void ClicouArCondicionadoVentilador(){
			if(!arCondicionadoLigado){
				ClicouLigaDesligaArCondicionado();
			}
			if(!temSomArCondicionado1 || !temSomArCondicionado2){
				return;
			}
			TocaSom( ASsomBeepGenerico);
			arCondicionadoNivelVentilador++;
			if(arCondicionadoNivelVentilador>2){
				arCondicionadoNivelVentilador = 0;
			}
			
			switch(arCondicionadoNivelVentilador){
				case 0:
					ehPraTocarArCondicionado1 = false;
					ehPraTocarArCondicionado2 = false;
				break;
				case 1:
					ehPraTocarArCondicionado1 = true;
					ehPraTocarArCondicionado2 = false;
				break;
				case 2:
					ehPraTocarArCondicionado1 = false;
					ehPraTocarArCondicionado2 = true;
				break;
			}
			
			try{
				StopAudio(ASsomArCondicionado1);
				StopAudio(ASsomArCondicionado2);
			}catch{
				
			}
			// Cancelling before rescheduling restarts the 0.8 s window on each press, so an
			// earlier timer cannot hide the fan display early.
			CancelInvoke("ResetaArCondTelaVelocidade");
			arCondicionadoTelaMostraVelocidade = true;
			arCondicionadoTelaMostraAlvo= false;
			Invoke("ResetaArCondTelaVelocidade",0.8f);
		}
		/// <summary>
		/// Only works with the AC on; each press restarts the 3 s target display and hides the fan
		/// display.
		/// </summary>
		private void ClicouArCondicionadoTemperaturaDown(){
			if(arCondicionadoLigado){
				TocaSom(ASsomBeepGenerico);
				temperaturaAlvo--;
				if(temperaturaAlvo <= 15){
					temperaturaAlvo = 15;
				}
				CancelInvoke("ResetaArCondTelaAlvo");
				arCondicionadoTelaMostraAlvo = true;
				arCondicionadoTelaMostraVelocidade = false;
				Invoke("ResetaArCondTelaAlvo",3f);
			}
		}
		private void ClicouArCondicionadoTemperaturaUp(){
			if(arCondicionadoLigado){
				TocaSom(ASsomBeepGenerico);
				temperaturaAlvo++;
				// Upper bound of the target, matching the lower bound of 15 in the Down handler.
				if(temperaturaAlvo >= 28){
					temperaturaAlvo = 28;
				}
				CancelInvoke("ResetaArCondTelaAlvo");
				arCondicionadoTelaMostraAlvo = true;
				arCondicionadoTelaMostraVelocidade = false;
				Invoke("ResetaArCondTelaAlvo",3f);
			}
		}
		
		private void ResetaArCondTelaAlvo(){
			arCondicionadoTelaMostraAlvo = false;
		}
		
		private void ResetaArCondTelaVelocidade(){
			arCondicionadoTelaMostraVelocidade = false;
		}
		
		/// <summary>
		/// With the bus off, a click always does a full shutdown instead of a toggle; toggling off
		/// also goes through the full shutdown.
		/// </summary>
		private void ClicouLigaDesligaArCondicionado(){
			if(onibusLigado){
				TocaSom( ASsomBeepGenerico);
				arCondicionadoLigado = !arCondicionadoLigado;
				if(!arCondicionadoLigado){
					DesligaArCondicionadoAgora();
				}
			}else{
				DesligaArCondicionadoAgora();
			}
		}
		
		/// <summary>
		/// Resets the fan level to 0, so the next fan press selects level 1.
		/// </summary>
		private void DesligaArCondicionadoAgora(){
			arCondicionadoLigado = false;
			arCondicionadoNivelVentilador = 0;
			ehPraTocarArCondicionado1 = false;
			ehPraTocarArCondicionado2 = false;
			try{
				StopAudio(ASsomArCondicionado1);
				StopAudio(ASsomArCondicionado2);
			}catch{
				
			}
		}
		
		public void ClicouFarolBaixo(){
			if(!onibusLigado){
				farolBaixoAceso = false;
			}else{
				farolBaixoAceso = !farolBaixoAceso;
			}
			TocaSom( ASsomBotoesFaroisESetas );
			LigaDesligaFarolBaixo();
		}
		
		/// <summary>
		/// With the bus off the light is forced off silently. Otherwise it toggles and plays one
		/// beep on multiplex panels, or separate on/off clicks. LigaDesligaLuzInterna runs in every
		/// case so the visual matches the flag.
		/// </summary>
		public void ClicouLuzInterna1(){
			if(!onibusLigado){
				luzInterna1Ativada = false;
			}else{
				luzInterna1Ativada = !luzInterna1Ativada;
				if(temMultiplex){
				    TocaSom ( ASsomBeepGenerico);
				}else if(luzInterna1Ativada){
					TocaSom ( ASsomLigaBotaoGenerico );
				}else{
					TocaSom ( ASsomDesligaBotaoGenerico );
				}
			}
			
			LigaDesligaLuzInterna(1);
		}
		/// <summary>
		/// Same pattern as ClicouLuzInterna1, for light 2.
		/// </summary>
		public void ClicouLuzInterna2(){
			if(!onibusLigado){
				luzInterna2Ativada = false;
			}else{
				luzInterna2Ativada = !luzInterna2Ativada;
				if(temMultiplex){
				    TocaSom ( ASsomBeepGenerico);
				}else if(luzInterna2Ativada){
					TocaSom ( ASsomLigaBotaoGenerico );
				}else{
					TocaSom ( ASsomDesligaBotaoGenerico );
				}
			}
			
			LigaDesligaLuzInterna(2);
		}
		/// <summary>
		/// Same pattern as ClicouLuzInterna1, for light 3.
		/// </summary>
		public void ClicouLuzInterna3(){
			if(!onibusLigado){
				luzInterna3Ativada = false;
			}else{
				luzInterna3Ativada = !luzInterna3Ativada;
				if(temMultiplex){
				    TocaSom ( ASsomBeepGenerico);
				}else if(luzInterna3Ativada){
					TocaSom ( ASsomLigaBotaoGenerico );
				}else{
					TocaSom ( ASsomDesligaBotaoGenerico );
				}
			}
			
			LigaDesligaLuzInterna(3);
		}
		
		/// <summary>
		/// The bell rings only when switching on. The materials stay dark while the bus is off, but
		/// SetActive and AcendeMultiplex use ehPraLigar as given.
		/// </summary>
		public void LigaParadaSolicitada(bool ehPraLigar){
			if(ehPraLigar){
				TocaCampainha();
			}
			ProcessaMaterialIluminado(MAtexPaiParadaSolicitada, ehPraLigar, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexObjParadaSolicitada, ehPraLigar, corBranco, imgParadaSolicitadaAcesa);
			ProcessaMaterialIluminado(MAtexObjParadaSolicitadaT1, ehPraLigar, corBranco, imgParadaSolicitadaAcesa);
			try{
				objluzParadaSolicitada.SetActive(ehPraLigar);
				objluzParadaSolicitadaT1.SetActive(ehPraLigar);
				objluzParadaSolicitadaT2.SetActive(ehPraLigar);
			}catch{
				
			}
			
			AcendeMultiplex(multiTelaParadaSolicitada, ehPraLigar);
		}
			
		/// <summary>
		/// Does nothing when terceirizarAnimacoes is set. When lighting, a null texture falls back
		/// to the material's own main texture. With forceVertexLit it swaps between the emissive
		/// and diffuse shaders and sets _Illum; otherwise it sets emission colour, map and a 1.5
		/// scale, or black and 0 to turn off. Exceptions are swallowed.
		/// </summary>
		private void ProcessaMaterialIluminado(Material materialPraAcender, bool acende, Color corOuIntensidade, Texture texturaAcesa = null)
		{
			if(terceirizarAnimacoes)
				return;
			
			if(!onibusLigado){
				acende = false;//se esta desligado, sempre apaga independente de qual for que o cara pediu
			}
			
			try{
			if(acende){
				if(texturaAcesa==null){
					texturaAcesa = materialPraAcender.mainTexture;
				}
				if(CyveviaMobileControls.forceVertexLit){
					materialPraAcender.shader = shaderEmissive;
					materialPraAcender.SetTexture("_Illum", texturaAcesa);
				}else{
					materialPraAcender.SetColor(strSD_EmissionColor, corOuIntensidade);
					materialPraAcender.SetTexture(strSD_EmissionMap, texturaAcesa);
					materialPraAcender.SetFloat(strSD_EmissionScaleUI,1.5f);
				}
			}else{
				if(CyveviaMobileControls.forceVertexLit){
					materialPraAcender.shader = shaderDiffuse;
				}else{
					materialPraAcender.SetColor(strSD_EmissionColor, corZero);
					materialPraAcender.SetFloat(strSD_EmissionScaleUI,0f);
				}
			}
			}catch{
				
			}
		}
		private void StopAudio(AudioSource audio) {
			if (audio != null) {
				audio.Stop();
			}
		}

		/// <summary>
		/// Mathf.Lerp clamps ratio to 0..1, e.g. ratio 0.5 with pitch 0.8..1.2 gives 1.0. Play is
		/// called only when the source is stopped, so per-frame calls do not restart the clip.
		/// </summary>
		private void ProcessContinuousAudio(AudioSource audio, float ratio = 1f, float minPitch = 1f, float maxPitch = 1f, float minVolume = 1f, float maxVolume = 1f) {
			if (audio == null) {
				return;
			}

			audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
			audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);

			if (!audio.isPlaying) {
				audio.Play();
			}

			audio.loop = true;
		}

		/// <summary>
		/// Same as ProcessContinuousAudio but leaves the volume untouched.
		/// </summary>
		private void ProcessContinuousAudioPitch(AudioSource audio, float ratio = 1f, float minPitch = 1f, float maxPitch = 1f) {
			if (audio == null) {
				return;
			}

			audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);

			if (!audio.isPlaying) {
				audio.Play();
			}

			audio.loop = true;
		}

		/// <summary>
		/// Has no null check, so audio must be set. It moves a fraction of the gap each call, with
		/// separate rates for rising and falling; e.g. from 0 toward 1 with rate 5 and deltaTime
		/// 0.02, the fraction is 0.1, giving 0.1.
		/// </summary>
		private void ProcessVolume(AudioSource audio, float volume, float changeRateUp, float changeRateDown) {
			float changeRate = volume > audio.volume ? changeRateUp : changeRateDown;
			audio.volume = Mathf.Lerp(audio.volume, volume, Time.deltaTime * changeRate);
		}

		/// <summary>
		/// Below cutoutSpeed the source is stopped. Between cutout and min it fades in from silence
		/// and cutoutPitch; above min it lerps up to maxSpeed and holds there. Example: cutout 5,
		/// min 10, speed 7.5 gives ratio 0.5, so volume is half of minVolume.
		/// </summary>
		private void ProcessSpeedBasedAudio(AudioSource audio, float speed, float cutoutSpeed, float minSpeed, float maxSpeed, float cutoutPitch, float minPitch, float maxPitch, float minVolume, float maxVolume) {
			if (audio == null) {
				return;
			}

			if (speed < cutoutSpeed) {
				if(audio.isPlaying) {
					audio.Stop();
				}
			} else {
				if (speed < minSpeed) {
					float minRatio = Mathf.InverseLerp(cutoutSpeed, minSpeed, speed);
					audio.pitch = Mathf.Lerp(cutoutPitch, minPitch, minRatio);
					audio.volume = Mathf.Lerp(0, minVolume, minRatio);
				} else {
					float ratio = Mathf.InverseLerp(minSpeed, maxSpeed, speed);
					audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
					audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);
				}

				if (!audio.isPlaying) {
					audio.Play();
				}

				audio.loop = true;
			}
		}
		/// <summary>
		/// The two speeds are used only in the log text; the fine itself is the counter increment
		/// plus a beep.
		/// </summary>
		public void AplicaMultaVelocidadeAlta(int permitida, int identificada){
			reclamacaoMultasVelocidade++;
			if(Zebug.Zebugar){Zebug.LogError("Multa por velocidade! Permitida: "+permitida +" - Identificada: "+identificada);}
			TocaSom(ASsomBeepGenerico);
		}
		
		
		/// <summary>
		/// Any sentido of zero or less turns the opposite way from a positive one. The stored value
		/// is the quaternion's y component, not an angle; RotacaoMotorista rebuilds the rotation
		/// from it.
		/// </summary>
		public void SetBancoGiroHoriozntal(int sentido){
			float angulo = 0;
			if(sentido>0){
				angulo = -0.5f;
			}else{
				angulo = 0.5f;
			}
			
			containerCamF1.Rotate (new Vector3(0,angulo,0),Space.Self);
			posicaoMotoristaRotY = containerCamF1.localRotation.y;
		}
		public void SetBancoGiroVertical(int sentido){
			float angulo = 0;
			if(sentido>0){
				angulo = -0.5f;
			}else{
				angulo = 0.5f;
			}
			
			containerCamF1.Rotate (new Vector3(angulo,0,0),Space.Self);
			posicaoMotoristaRotX = containerCamF1.localRotation.x;
		}
		public void CentralizaPosicaoRotacaoCameraMotorista(){
			Vector3 novoVector = Vector3.zero;
			novoVector.x = posicaoMotoristaPosX;
			novoVector.y = posicaoMotoristaPosY;
			novoVector.z = posicaoMotoristaPosZ;
			
			containerCamF1.localPosition = novoVector;
			posicaoCamF1.localPosition = Vector3.zero;
			
			containerCamF1.localRotation = RotacaoMotorista(posicaoMotoristaRotX, posicaoMotoristaRotY);
			posicaoCamF1.localRotation = Quaternion.identity;
		}
		
		/// <summary>
		/// For a rotation of pitch a and yaw b with no roll, quaternion x+y is sin((a+b)/2) and y−x
		/// is sin((b−a)/2). The arcsines therefore give the half-sum and half-difference, which
		/// recover a and b. Example: a=0, b=60 gives x=0, y=0.5, both 30°, so the result is (0, 60,
		/// 0). The clamps keep Asin inside its domain against float drift.
		/// </summary>
		internal static Quaternion RotacaoMotorista(float qx, float qy){
			float soma = Mathf.Asin(Mathf.Clamp(qx + qy, -1f, 1f));
			float dif = Mathf.Asin(Mathf.Clamp(qy - qx, -1f, 1f));
			return Quaternion.Euler((soma - dif) * Mathf.Rad2Deg, (soma + dif) * Mathf.Rad2Deg, 0f);
		}
		
		/// <summary>
		/// Steps 0.05 per unit of sentido along local X. The += also updates the field, and the new
		/// value is built from the stored field rather than the transform's current x.
		/// </summary>
		public void SetBancoLados(int sentido){
			Vector3 novoVector = containerCamF1.localPosition;
			float valorForce = 0.05f;
			novoVector.x = posicaoMotoristaPosX+=(sentido*valorForce);
			containerCamF1.localPosition = novoVector;
			posicaoMotoristaPosX = containerCamF1.localPosition.x;
		}
		
		/// <summary>
		/// Adds sentido directly to the interior FOV; on any exception it falls back to the default
		/// FOV and applies that instead.
		/// </summary>
		public void SetBancoAjusteFOV(int sentido){
			try{
				CyveviaMobileControls.tempFOVinterior+=(sentido);
				scriptMobileControls.SetFovInterno();
			}catch{
				CyveviaMobileControls.tempFOVinterior = CyveviaMobileControls.defaultFOVinterior;
				scriptMobileControls.SetFovInterno();
			}
		}
		public void SetBancoFrenteTras(int sentido){
			Vector3 novoVector = containerCamF1.localPosition;
			float valorForce = 0.05f;
			novoVector.z = posicaoMotoristaPosZ+=(sentido*valorForce);
			containerCamF1.localPosition = novoVector;
			posicaoMotoristaPosZ = containerCamF1.localPosition.z;
		}
		public void SetBancoCimaBaixo(int sentido){
			Vector3 novoVector = containerCamF1.localPosition;
			float valorForce = 0.05f;
			novoVector.y = posicaoMotoristaPosY+=(sentido*valorForce);
			containerCamF1.localPosition = novoVector;
			posicaoMotoristaPosY = containerCamF1.localPosition.y;
		}
		
		/// <summary>
		/// Keys are prefixed with the object's name, so objects sharing a name share one saved
		/// seat; SaveNow writes immediately.
		/// </summary>
		public void SalvaBancoPosicoes(){
			CyveviaPrefs.SetFloat(gameObject.name + "_fovInt",CyveviaMobileControls.tempFOVinterior);
			CyveviaPrefs.SetFloat(gameObject.name + "_fovExt",CyveviaMobileControls.tempFOVexterior);
			CyveviaPrefs.SetFloat(gameObject.name + "_posX",posicaoMotoristaPosX);
			CyveviaPrefs.SetFloat(gameObject.name + "_posY",posicaoMotoristaPosY);
			CyveviaPrefs.SetFloat(gameObject.name + "_posZ",posicaoMotoristaPosZ);
			CyveviaPrefs.SetFloat(gameObject.name + "_rotX",posicaoMotoristaRotX);
			CyveviaPrefs.SetFloat(gameObject.name + "_rotY",posicaoMotoristaRotY);
			
			CyveviaPrefs.SaveNow();
		}
		
		/// <summary>
		/// Zeros both camera transforms and the stored offsets, restores default FOVs, saves them,
		/// then reloads so the slider and interior FOV are reapplied.
		/// </summary>
		public void ResetBancoPosicoes(){
			containerCamF1.localPosition = Vector3.zero;
			
			containerCamF1.localRotation = Quaternion.identity;
			
			posicaoCamF1.localPosition = Vector3.zero;
			posicaoCamF1.localRotation = Quaternion.identity;
			
			CyveviaMobileControls.tempFOVinterior=CyveviaMobileControls.defaultFOVinterior;
			CyveviaMobileControls.tempFOVexterior=CyveviaMobileControls.defaultFOVexterior;
			
			
			posicaoMotoristaPosX = 0;
			posicaoMotoristaPosY = 0;
			posicaoMotoristaPosZ = 0;
			
			posicaoMotoristaRotX = 0;
			posicaoMotoristaRotY = 0;
			SalvaBancoPosicoes();
			LoadBancoPosicoes();
		}
		
		
		
		/// <summary>
		/// Interior and panel cameras map to iCam, the salon camera to pCam, and every other camera
		/// to eCam; forcarCamExterna overrides the choice. All three groups are disabled before one
		/// is enabled, so only the chosen group ends up on.
		/// </summary>
		public void AjeitaVisibilidadePecasOtimizadas(bool forcarCamExterna = false){
			TipoDePecaAMostrar umaPecaAMostrar = TipoDePecaAMostrar.eCam;
			switch (MouseOrbitCSHARP.CYVEVIA_SelCamera)
			{
					case MouseOrbitCSHARP.ZipoCamera.camInterna:
						umaPecaAMostrar = TipoDePecaAMostrar.iCam;
					    break;
					case MouseOrbitCSHARP.ZipoCamera.camBotoesPainel:
						umaPecaAMostrar = TipoDePecaAMostrar.iCam;
						break;
					case MouseOrbitCSHARP.ZipoCamera.camSalao:
						umaPecaAMostrar = TipoDePecaAMostrar.pCam;
						break;
					
			}
			if(forcarCamExterna){
				umaPecaAMostrar = TipoDePecaAMostrar.eCam;
			}
			
			try{

				foreach(var item in pecasIcam){
					item.enabled=false;
				}
				foreach(var item in pecasEcam){
					item.enabled=false;
				}
				foreach(var item in pecasPcam){
					item.enabled=false;
				}
				switch(umaPecaAMostrar){
					case TipoDePecaAMostrar.iCam:
						foreach(var item in pecasIcam){
							item.enabled=true;
						}
						break;
					case TipoDePecaAMostrar.pCam:
						foreach(var item in pecasPcam){
							item.enabled=true;
						}
						break;
					case TipoDePecaAMostrar.eCam:
						foreach(var item in pecasEcam){
							item.enabled=true;
						}
						break;
				}
			}catch{
				if(Zebug.Zebugar){Zebug.Log("Deu ruim ao ativar as pecas otimizadas e tal");}
			}
		}
		
		/// <summary>
		/// Missing keys fall back to the default FOVs and to zero offsets. Any exception ends the
		/// remaining steps silently, so a failure in the FOV part also skips the seat position.
		/// Unlike CentralizaPosicaoRotacaoCameraMotorista, the inner camera transform is left as it
		/// is.
		/// </summary>
		public void LoadBancoPosicoes(){
			try{
				
				CyveviaMobileControls.tempFOVinterior = CyveviaPrefs.GetFloat(gameObject.name + "_fovInt",CyveviaMobileControls.defaultFOVinterior);
				CyveviaMobileControls.tempFOVexterior = CyveviaPrefs.GetFloat(gameObject.name + "_fovExt",CyveviaMobileControls.defaultFOVexterior);
				if(CyveviaMobileControls.instance.sliderFovExterno.value != CyveviaMobileControls.tempFOVexterior){
					CyveviaMobileControls.instance.sliderFovExterno.value = CyveviaMobileControls.tempFOVexterior;
				}
				scriptMobileControls.SetFovInterno();
				
				posicaoMotoristaPosX = CyveviaPrefs.GetFloat(gameObject.name + "_posX",0f);
				posicaoMotoristaPosY = CyveviaPrefs.GetFloat(gameObject.name + "_posY",0f);
				posicaoMotoristaPosZ = CyveviaPrefs.GetFloat(gameObject.name + "_posZ",0f);
				
				posicaoMotoristaRotX = CyveviaPrefs.GetFloat(gameObject.name + "_rotX",0f);
				posicaoMotoristaRotY = CyveviaPrefs.GetFloat(gameObject.name + "_rotY",0f);
				
				Vector3 novoVector = Vector3.zero;
				novoVector.x = posicaoMotoristaPosX;
				novoVector.y = posicaoMotoristaPosY;
				novoVector.z = posicaoMotoristaPosZ;
				containerCamF1.localPosition = novoVector;
			
				containerCamF1.localRotation = RotacaoMotorista(posicaoMotoristaRotX, posicaoMotoristaRotY);
				
			}catch{
				
			}
		}
		
		/// <summary>
		/// A collider tagged AIBus counts as a vehicle crash and gets pushed back; anything else
		/// only increments the generic counter.
		/// </summary>
		private void OnCollisionEnter(Collision other){
			if(other.collider.CompareTag("AIBus")){
				reclamacaoBatidaCarros++;
				StartCoroutine(AplicaForcaColisao(other));
				return;
			}
			reclamacaoBatidaGenerica++;
		}
		
		/// <summary>
		/// Waits for the next physics step, then pushes along each contact normal with a force of
		/// relative speed times 100 at the contact point, e.g. 5 m/s gives 500. A missing Rigidbody
		/// fails only that contact.
		/// </summary>
		private IEnumerator AplicaForcaColisao(Collision colisao){
			yield return new WaitForFixedUpdate();
			foreach(ContactPoint contato in colisao.contacts){
				try{
					Debug.DrawRay(contato.point, contato.normal, Color.white);
					colisao.collider.gameObject.GetComponent<Rigidbody>().AddForceAtPosition(contato.normal * colisao.relativeVelocity.magnitude * 100f, contato.point);
				}catch{
					
				}
			}
			yield return null;
		}
		
		[HideInInspector]
		public float maxSteerAngle = 30f;
		public float speedLimit = 60f;
		public float maxSpeedToComplain = 70f;
		public float minSpeedToComplain = 20f;
		public float maxRetarderTorque = 1f;
		
		/// <summary>
		/// Shader property names passed to the material setters in ProcessaMaterialIluminado.
		/// </summary>
		private readonly string strSD_EmissionColor = "_EmissionColor";
		private readonly string strSD_EmissionMap = "_EmissionMap";
		private readonly string strSD_EmissionScaleUI = "_EmissionScaleUI";
		public int layerMaskBotoesClicaveis = 8192;
		public int layerMaskLuzesDoBusao = 1024;
		private UnityEngine.Vector3 m_velocity = Vector3.zero;
		private UnityEngine.Vector3 m_angularVelocity = Vector3.zero;
		
		private bool limpadorVai = true, 
		limpadorVai2 = true;
		
		public bool tahParado = true;
		
		public int qtdePortasDireitas = 3, 
		qtdePortasEsquerdas = 3;
		
		public float multiplicadorForcaPessoaEntrando = 150;
		
		public float speedkmhMax = 120f;
		
		public float maxGrausGiroVolante = 720f; 
		
		public Vector3 volanteRotacionadoEulerAngles = new Vector3(-60f,0f,0f);
		public bool rotateSteeringWheelOnZ = true;
		
		public float PNSPDmaxAnguloPonteiro = 249.0f;
		
		public float PNRPMmaxAnguloPonteiro = 249.0f;
		public float PNRPMmaxRPM = 3200.0f;
		
		public float multiplicadorFumacaEscapamento = 1.0f;
		
		//Configurações do Espelho:
		private float distRenderEspelhoEsq = 40.0f;
		private float distRenderEspelhoDir = 30.0f;
		
		private float grausGirarBracoExtEsq = -80.0f;
		private float grausGirarBracoIntEsq = -80.0f;
		private float grausGirarLimpadorEsq = -80.0f;
		private float grausGirarBracoExtDir = -30.0f;
		private float grausGirarBracoIntDir = -30.0f;
		private float grausGirarLimpadorDir = -30.0f;
		
		private float rotacaoXpadrao = -90.0f;
		
		private float tempoLimpador = 0.8f;
		
		public bool animarLimpadorEsquerdo = true, 
		animarLimpadorDireito = true;
		
		public float somPortaAbertaVolume = 1.0f;
		
		[Header("ETC")]
		private Color corZero = Color.black;
		private Color corMeio = Color.grey;
		private Color corBranco = Color.white;
		
		public float intervaloDasSetas = 0.8f;
		
		public float pitchSomArCond1 = 1f, volumeSomArCond1 = 1f, pitchSomArCond2 = 1f, volumeSomArCond2 = 1f;

		public static CYVEVIAControlesBus instance = null;
		
		
		
		
		/// <summary>
		/// A value type, so changing isActive on a copy taken from a field or array leaves the
		/// stored one unchanged.
		/// </summary>
		public struct CustomAnim {
			public GameObject[] onObjects;
			public GameObject[] offObjects;
			public AudioSource onSound;
			public AudioSource offSound;
			public AudioSource onLoop;
			public bool isActive;
		};
		
		public Vector3 defaultRotacaoCatracaATU1 = new Vector3(-90,0,0);
		public Vector3 sentidoRotacaoCatracaATU1 = new Vector3(0,0,1);
		public float forcaRodarCatracaATU1 = -90;
		public float tempoResetCatracaATU1 = 1;
		
		
		
		/// <summary>
		/// Static, so these flags are shared by every instance of this component.
		/// </summary>
		public static bool podeReclamarVelocidadeAlta = true, podeReclamarVelocidadeBaixa = true;
		
		
		
		
		
		[Header("CONFIGS TEMPORARIAS")]
		public bool colocarPneusNovosAutomaticamente = true;
		public bool colocarRetarderAutomaticamente = true;
		
		public bool ConfigurarRodasRuntime = true;
		
		private string strTagVeloAlta = "TgVeloAlta";
		private string strTagVeloAltaSaiu = "TgVeloAltaSaiu";
	}
}
