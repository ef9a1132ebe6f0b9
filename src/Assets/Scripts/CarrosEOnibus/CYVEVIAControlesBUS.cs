/*
 * Part of the bus controller that runs the player's bus each frame and maps its driving state onto
 * the cockpit. Update pulls speed, RPM, pedals, gear and engine state either from the rigidbody
 * and audio scripts (VT3) or from the integer slots of vpBase.data (other types). It then drives
 * brake, voice-complaint, mirror-camera, sound, light and animation logic from those values.
 * Button handlers toggle cruise control, speed limiter, retarder, windows, key, shades and custom
 * animations, and usually refresh the matching renderers at once. OnEnable registers the component
 * with FPSDisplayNovo and starts a half-second speed-trend sampler.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace Cyvevia
{
public partial class CYVEVIAControlesBus : MonoBehaviour
{
	/// <summary>
	/// Toggles cruise control, but only when ProtonConstantes.EhColaboradorOuModoFreeComMaisAds
	/// allows it. The speed limiter is switched off first, so the two modes are never on together.
	/// </summary>
	public void AtivaDesativaCruiseControl()
	{
		if(ProtonConstantes.EhColaboradorOuModoFreeComMaisAds())
		{
			DesativaSpeedLimiter();
			if(scriptMotorVPP != null)
			{
				// The local flag is re-read from the engine first, so a cruise control switched
				// off elsewhere toggles the right way.
				cruiseControltahAtivado = scriptMotorVPP.speedControl.cruiseControl;
				if(cruiseControltahAtivado)
				{
					scriptMotorVPP.speedControl.cruiseControl = false;
					cruiseControltahAtivado = false;
				}
				else
				{
					// Cruise control can only be engaged at or above the engine's minSpeedForCC,
					// and it then holds the current speed. Below that speed the click does
					// nothing.
					if(speedAbsoluta >= scriptMotorVPP.speedControl.minSpeedForCC)
					{
						scriptMotorVPP.speedControl.cruiseControl = true;
						cruiseControltahAtivado = true;
						scriptMotorVPP.speedControl.cruiseSpeed = speedAbsoluta;
					}
				}
			}
		}
	}
	/// <summary>
	/// Toggles the speed limiter and switches cruise control off first, so the two stay mutually
	/// exclusive. On activation the limit becomes the current speed in m/s.
	/// </summary>
	public void AtivaDesativaSpeedLimiter()
	{
		DesativaCruiseControl();
		if(scriptMotorVPP != null)
		{
			speedLimitertahAtivado = scriptMotorVPP.speedControl.speedLimiter;
			if(speedLimitertahAtivado)
			{
				scriptMotorVPP.speedControl.speedLimiter = false;
				speedLimitertahAtivado = false;
			}
			else
			{
				//20 km/h em m/s
				if(speedAbsoluta >= 5.55f)
				{
					scriptMotorVPP.speedControl.speedLimiter = true;
					scriptMotorVPP.speedControl.speedLimit = speedAbsoluta;
					speedLimitertahAtivado = true;
				}
			}
		}
	}
	/// <summary>
	/// Steps the retarder up, for VPPRO cars only. Any manual step cancels automatic retarder mode
	/// first. The step is also sent to the second input script when usarInputT1 is set.
	/// </summary>
	public void ClicouRetarderUp()
	{
		if(ProtonConstantes.EhColaboradorOuModoFreeComMaisAds())
		{
			if(scriptCarroTipo == tipoControleCarro.VPPRO)
			{
				if(retarderAuto)
				{
					DesativaRetarderAuto();
				}
				scriptInputVP.TocaRetarderUp();
				if(usarInputT1)
				{
					scriptInputVPT1.TocaRetarderUp();
				}
			}
		}
	}
	/// <summary>
	/// Mirror of ClicouRetarderUp, stepping the retarder down.
	/// </summary>
	public void ClicouRetarderDown()
	{
		if(ProtonConstantes.EhColaboradorOuModoFreeComMaisAds())
		{
			if(scriptCarroTipo == tipoControleCarro.VPPRO)
			{
				if(retarderAuto)
				{
					DesativaRetarderAuto();
				}
				scriptInputVP.TocaRetarderDown();
				if(usarInputT1)
				{
					scriptInputVPT1.TocaRetarderDown();
				}
			}
		}
	}
	/// <summary>
	/// Leaves automatic mode and writes zero to slot (0, 8), the slot Update reads back as
	/// currentRetarderLevel.
	/// </summary>
	public void DesativaRetarderAuto()
	{
		retarderAuto = false;
		vpBase.data.Set(0, 8, 0);
	}
	/// <summary>
	/// Flips automatic retarder mode. Either way the retarder level slot is reset to zero, so no
	/// manual level survives the switch.
	/// </summary>
	public void ClicouRetarderAuto()
	{
		if(ProtonConstantes.EhColaboradorOuModoFreeComMaisAds())
		{
			retarderAuto = !retarderAuto;
			vpBase.data.Set(0, 8, 0);
		}
	}
	/// <summary>
	/// Runs each frame from Update. With the interior camera active it animates the gauges (unless
	/// animations are handled elsewhere) and decides which mirror cameras render. Otherwise it
	/// switches every mirror camera off.
	/// </summary>
	void ProcessaCameraInterna()
	{
		if(CyveviaMobileControls.ehCameraInterna)
		{
			if(terceirizarAnimacoes==false)
			{
				AnimaPonteiros();
			}
			// With the virtual-mirror toggle on, the left mirror camera follows only the user's
			// setting. Otherwise it renders only while its position is on screen.
			if(scriptMobileControls.tgEspelhoVirtualEsq.isOn)
			{
				camEspEsq.SetActive(CyveviaMobileControls.usarEspelhoEsq);
			}
			else
			{
				if(CyveviaMobileControls.usarEspelhoEsq)
				{
					posicaoEspelhoEsqViewport = cameraAtual.WorldToViewportPoint(camEspEsq.transform.position);
					// A viewport coordinate equals its Clamp01 value only when it lies in [0, 1].
					// For example, x = 1.2 clamps to 1, so the mirror is off-screen and its camera
					// is disabled.
					if((Mathf.Clamp01(posicaoEspelhoEsqViewport.x) == posicaoEspelhoEsqViewport.x) && (Mathf.Clamp01(posicaoEspelhoEsqViewport.y) == posicaoEspelhoEsqViewport.y))
					{
						camEspEsq.SetActive(CyveviaMobileControls.usarEspelhoEsq);
					}
					else
					{
						camEspEsq.SetActive(false);
					}
				}
			}
			// Same visibility rule as the left mirror, applied to the right one.
			if(scriptMobileControls.tgEspelhoVirtualDir.isOn)
			{
				camEspDir.SetActive(CyveviaMobileControls.usarEspelhoDir);
			}
			else
			{
				if(CyveviaMobileControls.usarEspelhoDir)
				{
					posicaoEspelhoDirViewport = cameraAtual.WorldToViewportPoint(camEspDir.transform.position);
					if((Mathf.Clamp01(posicaoEspelhoDirViewport.x) == posicaoEspelhoDirViewport.x) && (Mathf.Clamp01(posicaoEspelhoDirViewport.y) == posicaoEspelhoDirViewport.y))
					{
						camEspDir.SetActive(CyveviaMobileControls.usarEspelhoDir);
					}
					else
					{
						camEspDir.SetActive(false);
					}
				}
			}
			// The middle mirror has no virtual toggle, so only the on-screen test applies.
			if(CyveviaMobileControls.usarEspelhoMeio == true)
			{
				posicaoEspelhoMeioViewport = cameraAtual.WorldToViewportPoint(camEspMeio.transform.position);
				if((Mathf.Clamp01(posicaoEspelhoMeioViewport.x) == posicaoEspelhoMeioViewport.x) && (Mathf.Clamp01(posicaoEspelhoMeioViewport.y) == posicaoEspelhoMeioViewport.y))
				{
					camEspMeio.SetActive(CyveviaMobileControls.usarEspelhoMeio);
				}
				else
				{
					camEspMeio.SetActive(false);
				}
			}
			// The rear camera and its screen renderer follow luzDeReAtivada. Exceptions from
			// either are swallowed.
			if(temCameraRe == true)
			{
				try
				{
					camEspRe.SetActive(luzDeReAtivada);
					rendererTelaCameraRe.enabled = luzDeReAtivada;
				}
				catch{}
			}
		}
		else
		{
			camEspEsq.SetActive(false);
			camEspDir.SetActive(false);
			camEspMeio.SetActive(false);
			if(temCameraRe == true)
			{
				camEspRe.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Updates the stopped flag at physics rate. VT3 allows up to 0.01 m/s of drift, while other
	/// types must read exactly zero.
	/// </summary>
	void FixedUpdate()
	{
		if(scriptCarroTipo == tipoControleCarro.VT3)
		{
			tahParado = (speedAbsoluta <= 0.01f);
		}
		else
		{
			tahParado = (speedAbsoluta == 0.0f);
		}
	}
	/// <summary>
	/// Called every 0.5 s through InvokeRepeating in OnEnable, not every frame, so the comparison
	/// is against the sample half a second earlier. Equal speeds leave both flags false.
	/// </summary>
	void AtualizaEstadoVelocidade()
	{
		tahPerdendoVelocidade = (speedAbsoluta < speedAbsolutaAnterior) ? true : false;
		tahGanhandoVelocidade = (speedAbsoluta > speedAbsolutaAnterior) ? true : false;
		speedAbsolutaAnterior = speedAbsoluta;
	}
	/// <summary>
	/// Input and steering limits run before the state is read, so this frame's values reflect them.
	/// </summary>
	void Update()
	{
		LimitSteerAngle();
		ProcessaInput();
		switch(scriptCarroTipo)
		{
			case tipoControleCarro.VT3:
				// VT3 takes speed from the rigidbody in m/s. km/h is m/s × 3.6.
				speedAbsoluta = Mathf.Abs(corpoRigido.velocity.magnitude);
				speedkmh = Mathf.Abs(speedAbsoluta * 3.6f);
				busRPM = scriptAudio.simulatedEngineRpm;
				busMaxRPM = scriptAudio.engine.maxRpm;
				busSteer = scriptDirigivel.steerInput;
				busAcelerador = scriptDirigivel.throttleInput;
				busFreio = scriptDirigivel.brakeInput;
				busFreioDeMao = scriptDirigivel.handbrakeInput;
				busMarchaAutomatica = scriptAudio.m_gear;
				busMarchaManual = scriptAudio.m_gear;
				currentRetarderLevel = 0;
				currentRetarderTorque = 0.0f;
				break;
			default:
				// Slots in vpBase.data hold scaled integers. A (1, 0) value of 12500 gives 12.5
				// m/s, then 45 km/h. RPM is likewise divided by 1000, while pedals and steering
				// are divided by 10000 to give fractions.
				speedAbsoluta = Mathf.Abs(vpBase.data.Get(1, 0) / 1000.0f);
				speedkmh = Mathf.Abs(speedAbsoluta * 3.6f);
				busRPM = vpBase.data.Get(1, 1) / 1000.0f;
				busMaxRPM = 4000;
				busSteer = vpBase.data.Get(0, 0) / 10000.0f;
				busAcelerador = vpBase.data.Get(0, 1) / 10000.0f;
				currentRetarderLevel = vpBase.data.Get(0, 8);
				currentRetarderTorque = vpBase.data.Get(1, 14) / 1000.0f;
				// For the volanteLogitech control type the brake comes from the vehicle data.
				// Other control types use the mobile brake input directly.
				if((CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.volanteLogitech) || (CyveviaMobileControls.tipoControleEscolhido == CyveviaMobileControls.tdsControles.volanteLogitech))
				{
					busFreio = vpBase.data.Get(0, 2) / 10000.0f;
				}
				else
				{
					busFreio = CyveviaMobileControls.inputFreio;
				}
				// Pressing the brake past 10%, or the automatic retarder engaging any level,
				// cancels cruise control.
				if((busFreio >= 0.1f) && (cruiseControltahAtivado == true))
				{
					DesativaCruiseControl();
				}
				if((retarderAuto == true) && (currentRetarderLevel > 0))
				{
					DesativaCruiseControl();
				}
				busFreioDeMao = vpBase.data.Get(0, 3) / 10000.0f;
				if(ehCambioManual)
				{
					// The manual gear lever renderers are refreshed only when the gear slot
					// changes, not every frame.
					if(busMarchaManual != vpBase.data.Get(0, 5)) { busMarchaManual = vpBase.data.Get(0, 5); AtualizaCambioManual(); }
				}
				else
				{
					busMarchaAutomatica = vpBase.data.Get(0, 6);
					// Maps automatic gear values 2, 3 and 4 to NDR 2, 0 and 1. Any other value
					// leaves NDR unchanged.
					switch(busMarchaAutomatica)
					{
						case 2:
						NDR = 2;
						break;
						case 3:
						NDR = 0;
						break;
						case 4:
						NDR = 1;
						break;
					}
				}
				// The previous frame's engine state is kept so that on/off transitions can be
				// detected. A sound plays and the key renderers refresh only on a change.
				motorTavaLigado = motorLigado;
				motorLigado = (vpBase.data.Get(1, 3) == 1);
				if((motorTavaLigado == true) & (motorLigado == false))
				{
					TocaSom(ASsomDesligandoMotor);
					AtualizaChaveIgnicao();
				}
				else if((motorTavaLigado == false) & (motorLigado == true))
				{
					TocaSom(ASsomLigandoMotor);
					AtualizaChaveIgnicao();
				}
				break;
		}
		// Tracks a braking episode. Braking with no throttle marks tavaFreiando, and going past
		// 50% marks a hard press. When the pedal returns to exactly zero after a hard press,
		// TocaFreioPisada plays once. Any other combination, such as throttle and brake together,
		// resets both flags.
		if((busFreio > 0.0f) && (busAcelerador <= 0.0f))
		{
			tavaFreiando = true;
			if(busFreio > 0.5f)
			{
				tavaFreiandoFundo = true;
			}
		}
		else if((busFreio == 0.0f) && (tavaFreiando == true))
		{
			if(tavaFreiandoFundo == true)
			{
				TocaFreioPisada();
				tavaFreiandoFundo = false;
			}
			tavaFreiando = false;
		}
		else
		{
			tavaFreiandoFundo = false;
			tavaFreiando = false;
		}
		// Complaint flags for the voice script. The whole block runs inside a try whose exceptions
		// are swallowed.
		if(temScriptVoz == true)
		{
			try
			{
				// The slow timer counts only between 5 km/h and minSpeedToComplain. Stopping or
				// speeding up resets it.
				veSeTahDevagar = (speedkmh >= 5.0f) && (speedkmh <= minSpeedToComplain);
				if(veSeTahDevagar)
				{
					contadorTahDevagar += Time.deltaTime;
				}
				else
				{
					contadorTahDevagar = 0.0f;
				}
				const float tempoTahDevagar = 15.0f;
				// After 15 s of slow driving a 30 m ray is cast forward from the bus origin. A hit
				// on an AIBus or CYVEVIAForceAIStop object means the slowness is excused.
				if(contadorTahDevagar > tempoTahDevagar)
				{
					posicaoCentroRaioBus = transform.TransformPoint(0, 0, 0);
					forwardRay = transform.TransformDirection(Vector3.forward) * 30;
					if(Physics.Raycast(posicaoCentroRaioBus, forwardRay, out hitFrente, 30.0f))
					{
						if(hitFrente.collider.gameObject.CompareTag("AIBus") || hitFrente.collider.gameObject.CompareTag("CYVEVIAForceAIStop"))
						{
							temCarroOuSemaforoAFrente = true;
						}
						else
						{
							temCarroOuSemaforoAFrente = false;
						}
					}
					else
					{
						temCarroOuSemaforoAFrente = false;
					}
				}
				else
				{
					temCarroOuSemaforoAFrente = false;
				}
				if(temCarroOuSemaforoAFrente == true)
				{
					tahDevagar = false;
				}
				else
				{
					// When low-speed complaints are disabled, the timer is held at zero so it
					// cannot fire the moment they are re-enabled.
					if(podeReclamarVelocidadeBaixa)
					{
						tahDevagar = (contadorTahDevagar >= tempoTahDevagar);
					}
					else
					{
						contadorTahDevagar = 0.0f;
						tahDevagar = false;
					}
				}
				tahMuitoRapido = (speedkmh >= maxSpeedToComplain) && (podeReclamarVelocidadeAlta == true);
				// Hard braking is a brake of at least 95% at 20 km/h or more, sustained for 1.5 s.
				// With the handbrake also on, each frame adds an extra 1.0 s. At a 0.02 s frame
				// time, two such frames reach 2.04 and set the flag.
				if((busFreio >= 0.95f) && (speedkmh >= 20.0f))
				{
					contadorFreioBrusco += Time.deltaTime;
					if(freioDeMaoAtivado == true)
					{
						contadorFreioBrusco += 1.0f;
					}
				}
				else
				{
					contadorFreioBrusco = 0.0f;
				}
				tahFreiandoBruscamente = (contadorFreioBrusco >= 1.5f);
			}
			catch{}
		}
		ProcessaCameraInterna();
		ProcessaSom();
		// Slow lights and animations run on a 0.5 s tick. Fast lights, air conditioning, distance
		// and animations run every frame.
		if(terceirizarAnimacoes==false)
		{
			contadorSegundosTicTac += Time.deltaTime;
			if(contadorSegundosTicTac >= 0.5f)
			{
				contadorSegundosTicTac = 0.0f;
				ProcessaLuzesLentas();
				ProcessaAnimacoesLentas();
			}
			ProcessaLuzesRapidas();
			if(temArCondicionado == true)
			{
				ProcessaArCondicionado();
			}
			// The distance from ultimaPosicao is added to both the trip counter and the total
			// counter before AcertaUltimaPosicao is called.
			float distFrame = Vector3.Distance(transform.position, ultimaPosicao);
			distPercorrida += distFrame;
			distPercorridaTotal += distFrame;
			AcertaUltimaPosicao();
			FazAnimacoes();
		}
	}
	/// <summary>
	/// Toggles one of ten custom animations by id (1 to 10). Its onObjects are shown when it
	/// becomes active and its offObjects when inactive. Other ids do nothing. Because isActive
	/// flips before the loops, an exception inside the try leaves the flag flipped even if some
	/// objects were not updated.
	/// </summary>
	public void FazAnimacoesCustomAnim(int id, bool playSound = false)
	{
		switch(id)
		{
			case 1:
				if(temCustomAnim001)
				{
					try
					{
						anim001.isActive = !anim001.isActive;
						foreach(GameObject go in anim001.onObjects)
						{
							go.SetActive(anim001.isActive);
						}
						foreach(GameObject go in anim001.offObjects)
						{
							go.SetActive(!anim001.isActive);
						}
					}catch{}
				}
			break;
			case 2:
				if(temCustomAnim002)
				{
					try
					{
						anim002.isActive = !anim002.isActive;
						foreach(GameObject go in anim002.onObjects)
						{
							go.SetActive(anim002.isActive);
						}
						foreach(GameObject go in anim002.offObjects)
						{
							go.SetActive(!anim002.isActive);
						}
					}catch{}
				}
			break;
			case 3:
				if(temCustomAnim003)
				{
					try
					{
						anim003.isActive = !anim003.isActive;
						foreach(GameObject go in anim003.onObjects)
						{
							go.SetActive(anim003.isActive);
						}
						foreach(GameObject go in anim003.offObjects)
						{
							go.SetActive(!anim003.isActive);
						}
					}catch{}
				}
			break;
			case 4:
				if(temCustomAnim004)
				{
					try
					{
						anim004.isActive = !anim004.isActive;
						foreach(GameObject go in anim004.onObjects)
						{
							go.SetActive(anim004.isActive);
						}
						foreach(GameObject go in anim004.offObjects)
						{
							go.SetActive(!anim004.isActive);
						}
					}catch{}
				}
			break;
			case 5:
				if(temCustomAnim005)
				{
					try
					{
						anim005.isActive = !anim005.isActive;
						foreach(GameObject go in anim005.onObjects)
						{
							go.SetActive(anim005.isActive);
						}
						foreach(GameObject go in anim005.offObjects)
						{
							go.SetActive(!anim005.isActive);
						}
					}catch{}
				}
			break;
			case 6:
				if(temCustomAnim006)
				{
					try
					{
						anim006.isActive = !anim006.isActive;
						foreach(GameObject go in anim006.onObjects)
						{
							go.SetActive(anim006.isActive);
						}
						foreach(GameObject go in anim006.offObjects)
						{
							go.SetActive(!anim006.isActive);
						}
					}catch{}
				}
			break;
			case 7:
				if(temCustomAnim007)
				{
					try
					{
						anim007.isActive = !anim007.isActive;
						foreach(GameObject go in anim007.onObjects)
						{
							go.SetActive(anim007.isActive);
						}
						foreach(GameObject go in anim007.offObjects)
						{
							go.SetActive(!anim007.isActive);
						}
					}catch{}
				}
			break;
			case 8:
				if(temCustomAnim008)
				{
					try
					{
						anim008.isActive = !anim008.isActive;
						foreach(GameObject go in anim008.onObjects)
						{
							go.SetActive(anim008.isActive);
						}
						foreach(GameObject go in anim008.offObjects)
						{
							go.SetActive(!anim008.isActive);
						}
					}catch{}
				}
			break;
			case 9:
				if(temCustomAnim009)
				{
					try
					{
						anim009.isActive = !anim009.isActive;
						foreach(GameObject go in anim009.onObjects)
						{
							go.SetActive(anim009.isActive);
						}
						foreach(GameObject go in anim009.offObjects)
						{
							go.SetActive(!anim009.isActive);
						}
					}catch{}
				}
			break;
			case 10:
				if(temCustomAnim010)
				{
					try
					{
						anim010.isActive = !anim010.isActive;
						foreach(GameObject go in anim010.onObjects)
						{
							go.SetActive(anim010.isActive);
						}
						foreach(GameObject go in anim010.offObjects)
						{
							go.SetActive(!anim010.isActive);
						}
					}catch{}
				}
			break;
		}
	}
	/// <summary>
	/// Shows the XON renderers while the windows are open and the XOFF renderers while closed. When
	/// it is not raining, any renderer whose name contains ZTWN or _windows_wet_ is forced off in
	/// either set.
	/// </summary>
	void MostraOcultaJanelasAWBK()
	{
		try
		{
			if(animarJanelasAWBK == true)
			{
				for(int i = 0; i <= janelasAWBKXON.Length - 1; i++)
				{
					bool janelasAbertas = janelasAWBKabertas;
					if(CyveviaMobileControls.TahChovendo == false)
					{
						if((janelasAWBKXON[i].gameObject.name.Contains("ZTWN")) || (janelasAWBKXON[i].gameObject.name.Contains("_windows_wet_")))
						{
							janelasAbertas = false;
						}
					}
					janelasAWBKXON[i].enabled = janelasAbertas;
				}
				for(int i = 0; i <= janelasAWBKXOFF.Length - 1; i++)
				{
					bool janelasAbertas = !janelasAWBKabertas;
					if(CyveviaMobileControls.TahChovendo == false)
					{
						if((janelasAWBKXOFF[i].gameObject.name.Contains("ZTWN")) || (janelasAWBKXOFF[i].gameObject.name.Contains("_windows_wet_")))
						{
							janelasAbertas = false;
						}
					}
					janelasAWBKXOFF[i].enabled = janelasAbertas;
				}
			}
		}catch{}
	}
	/// <summary>
	/// Toggles this window group and redraws it at once.
	/// </summary>
	public void ClicouAbrirJanelasAWBK()
	{
		janelasAWBKabertas = !janelasAWBKabertas;
		MostraOcultaJanelasAWBK();
	}
	/// <summary>
	/// Same open/closed and rain rule as MostraOcultaJanelasAWBK, for the AWFR window group.
	/// </summary>
	void MostraOcultaJanelasAWFR()
	{
		try
		{
			if(animarJanelasAWFR == true)
			{
				for(int i = 0; i <= janelasAWFRXON.Length - 1; i++)
				{
					bool janelasAbertas = janelasAWFRabertas;
					if(CyveviaMobileControls.TahChovendo == false)
					{
						if((janelasAWFRXON[i].gameObject.name.Contains("ZTWN")) || (janelasAWFRXON[i].gameObject.name.Contains("_windows_wet_")))
						{
							janelasAbertas = false;
						}
					}
					janelasAWFRXON[i].enabled = janelasAbertas;
				}
				for(int i = 0; i <= janelasAWFRXOFF.Length - 1; i++)
				{
					bool janelasAbertas = !janelasAWFRabertas;
					if(CyveviaMobileControls.TahChovendo == false)
					{
						if((janelasAWFRXOFF[i].gameObject.name.Contains("ZTWN")) || (janelasAWFRXOFF[i].gameObject.name.Contains("_windows_wet_")))
						{
							janelasAbertas = false;
						}
					}
					janelasAWFRXOFF[i].enabled = janelasAbertas;
				}
			}
		}catch{}
	}
	public void ClicouAbrirJanelasAWFR()
	{
		janelasAWFRabertas = !janelasAWFRabertas;
		MostraOcultaJanelasAWFR();
	}
	/// <summary>
	/// Same rule for the AWD group. In addition, its state is published to
	/// CyveviaMobileControls.janelaMotoristaJogadorAberta.
	/// </summary>
	void MostraOcultaJanelasAWD()
	{
		try
		{
			if(animarJanelasAWD == true)
			{
				CyveviaMobileControls.janelaMotoristaJogadorAberta = janelasAWDabertas;
				for(int i = 0; i < janelasAWDXON.Length; i++)
				{
					bool janelasAbertas = janelasAWDabertas;
					if(CyveviaMobileControls.TahChovendo == false)
					{
						if((janelasAWDXON[i].gameObject.name.Contains("ZTWN")) || (janelasAWDXON[i].gameObject.name.Contains("_windows_wet_")))
						{
							janelasAbertas = false;
						}
					}
					janelasAWDXON[i].enabled = janelasAbertas;
				}
				for(int i = 0; i < janelasAWDXOFF.Length; i++)
				{
					bool janelasAbertas = !janelasAWDabertas;
					if(CyveviaMobileControls.TahChovendo == false)
					{
						if((janelasAWDXOFF[i].gameObject.name.Contains("ZTWN")) || (janelasAWDXOFF[i].gameObject.name.Contains("_windows_wet_")))
						{
							janelasAbertas = false;
						}
					}
					janelasAWDXOFF[i].enabled = janelasAbertas;
				}
			}
		}catch{}
	}
	public void ClicouAbrirJanelasAWD()
	{
		janelasAWDabertas = !janelasAWDabertas;
		MostraOcultaJanelasAWD();
	}
	/// <summary>
	/// Turning the bus on is always allowed. Turning it off is allowed only while the engine is not
	/// running, so the key cannot cut power under a running engine.
	/// </summary>
	public void ClicouChaveAKEY()
	{
		//Para Ligar
		if(onibusLigado == false)
		{
			ClicouLigaDesligaOnibus();
		}
		//Para Desligar
		else
		{
			if(motorLigado == false)
			{
				ClicouLigaDesligaOnibus();
			}
		}
	}
	/// <summary>
	/// Flips the AEM1 flap state and shows the XON or XOFF renderers to match. Exceptions are
	/// swallowed.
	/// </summary>
	public void ClicouAbrirTampoesAEM1()
	{
		try
		{
			if(animarTampaoAEM1 == true)
			{
				tampaoAEM1aberto = !tampaoAEM1aberto;
				for(int i = 0; i <= tampoesAEM1XON.Length - 1; i++)
				{
					tampoesAEM1XON[i].enabled = tampaoAEM1aberto;
				}
				for(int i = 0; i <= tampoesAEM1XOFF.Length - 1; i++)
				{
					tampoesAEM1XOFF[i].enabled = !tampaoAEM1aberto;
				}
			}
		}catch{}
	}
	/// <summary>
	/// Same flip-and-show pattern for the ASU sun shade.
	/// </summary>
	public void ClicouAbrirParasolASU()
	{
		try
		{
			if(animarParasolASU == true)
			{
				parasolAtivadoASU = !parasolAtivadoASU;
				for(int i = 0; i <= parasolASUXON.Length - 1; i++)
				{
					parasolASUXON[i].enabled = parasolAtivadoASU;
				}
				for(int i = 0; i <= parasolASUXOFF.Length - 1; i++)
				{
					parasolASUXOFF[i].enabled = !parasolAtivadoASU;
				}
			}
		}catch{}
	}
	/// <summary>
	/// Shows the neutral stalk renderers only when neither indicator is on. The left and right
	/// stalk renderers follow their own indicator.
	/// </summary>
	public void AtualizaSetaAnimada()
	{
		try
		{
			if(animarChaveDeSetaABLK == true)
			{
				for(int i = 0; i <= chaveSetaABLKXOFF.Length - 1; i++)
				{
					chaveSetaABLKXOFF[i].enabled = (setaDireitaAtivada == false) && (setaEsquerdaAtivada == false);
				}
				for(int i = 0; i <= chaveSetaABLKXONL.Length - 1; i++)
				{
					chaveSetaABLKXONL[i].enabled = setaEsquerdaAtivada;
				}
				for(int i = 0; i <= chaveSetaABLKXONR.Length - 1; i++)
				{
					chaveSetaABLKXONR[i].enabled = setaDireitaAtivada;
				}
			}
		}catch{}
	}
	/// <summary>
	/// All three key-position sets are cleared first, then exactly one is enabled. ON2 is enabled
	/// when the engine runs, ON1 when the bus is on with the engine off, and OFF otherwise.
	/// </summary>
	public void AtualizaChaveIgnicao()
	{
		try
		{
			if(animarChaveIgnicaoAKEY == true)
			{
				for(int i = 0; i <= chaveAKEYOFF.Length - 1; i++)
				{
					chaveAKEYOFF[i].enabled = false;
				}
				for(int i = 0; i <= chaveAKEYON1.Length - 1; i++)
				{
					chaveAKEYON1[i].enabled = false;
				}
				for(int i = 0; i <= chaveAKEYON2.Length - 1; i++)
				{
					chaveAKEYON2[i].enabled = false;
				}
				if(motorLigado)
				{
					for(int i = 0; i <= chaveAKEYON2.Length - 1; i++)
					{
						chaveAKEYON2[i].enabled = true;
					}
				}
				else 
				{
					if(onibusLigado == true)
					{
						for(int i = 0; i <= chaveAKEYON1.Length - 1; i++)
						{
							chaveAKEYON1[i].enabled = true;
						}
					}
					else
					{
						for(int i = 0; i <= chaveAKEYOFF.Length - 1; i++)
						{
							chaveAKEYOFF[i].enabled = true;
						}
					}
				}
			}
		}catch{}
	}
	/// <summary>
	/// Only acts for manual gearboxes, hiding every automatic-lever renderer. Each renderer has its
	/// own try, so one failure does not stop the rest.
	/// </summary>
	public void AtualizaCambioAutomatico()
	{
		if(ehCambioManual == true)
		{
			try
			{
				cambioAAUBASE.enabled = false;
			}catch{}
			try
			{
				cambioAAUDXON.enabled = false;
			}catch{}
			try
			{
				cambioAAUDXOFF.enabled = false;
			}catch{}
			try
			{
				cambioAAUNXON.enabled = false;
			}catch{}
			try
			{
				cambioAAUNXOFF.enabled = false;
			}catch{}
			try
			{
				cambioAAURXON.enabled = false;
			}catch{}
			try
			{
				cambioAAURXOFF.enabled = false;
			}catch{}
		}
	}
	/// <summary>
	/// Enables only the renderers matching busMarchaManual: 1 to 6 for forward gears, -1 for
	/// reverse, 0 for neutral. Called from Update when the gear slot changes.
	/// </summary>
	public void AtualizaCambioManual()
	{
		try
		{
			if(animarCambioManual == true)
			{
				if(ehCambioManual == true)
				{
					for(int i = 0; i <= cambioAGB1.Length - 1; i++)
					{
						cambioAGB1[i].enabled = (busMarchaManual == 1);
					}
					for(int i = 0; i <= cambioAGB2.Length - 1; i++)
					{
						cambioAGB2[i].enabled = (busMarchaManual == 2);
					}
					for(int i = 0; i <= cambioAGB3.Length - 1; i++)
					{
						cambioAGB3[i].enabled = (busMarchaManual == 3);
					}
					for(int i = 0; i <= cambioAGB4.Length - 1; i++)
					{
						cambioAGB4[i].enabled = (busMarchaManual == 4);
					}
					for(int i = 0; i <= cambioAGB5.Length - 1; i++)
					{
						cambioAGB5[i].enabled = (busMarchaManual == 5);
					}
					for(int i = 0; i <= cambioAGB6.Length - 1; i++)
					{
						cambioAGB6[i].enabled = (busMarchaManual == 6);
					}
					for(int i = 0; i <= cambioAGBR.Length - 1; i++)
					{
						cambioAGBR[i].enabled = (busMarchaManual == -1);
					}
					for(int i = 0; i <= cambioAGBN.Length - 1; i++)
					{
						cambioAGBN[i].enabled = (busMarchaManual == 0);
					}
				}
				else
				{
					// Without a manual gearbox every lever renderer is hidden. animarCambioManual
					// is then cleared, so later calls skip all of this.
					for(int i = 0; i <= cambioAGB1.Length - 1; i++)
					{
						cambioAGB1[i].enabled = false;
					}
					for(int i = 0; i <= cambioAGB2.Length - 1; i++)
					{
						cambioAGB2[i].enabled = false;
					}
					for(int i = 0; i <= cambioAGB3.Length - 1; i++)
					{
						cambioAGB3[i].enabled = false;
					}
					for(int i = 0; i <= cambioAGB4.Length - 1; i++)
					{
						cambioAGB4[i].enabled = false;
					}
					for(int i = 0; i <= cambioAGB5.Length - 1; i++)
					{
						cambioAGB5[i].enabled = false;
					}
					for(int i = 0; i <= cambioAGB6.Length - 1; i++)
					{
						cambioAGB6[i].enabled = false;
					}
					for(int i = 0; i <= cambioAGBR.Length - 1; i++)
					{
						cambioAGBR[i].enabled = false;
					}
					for(int i = 0; i <= cambioAGBN.Length - 1; i++)
					{
						cambioAGBN[i].enabled = false;
					}
					animarCambioManual = false;
				}
			}
		}catch{}
	}
	void ParaCatracaATU1()
	{
		podeAnimarCatracaATU1 = false;
	}
	/// <summary>
	/// Registers this bus with FPSDisplayNovo and starts sampling the speed trend at once, then
	/// every 0.5 s.
	/// </summary>
	void OnEnable()
	{
		FPSDisplayNovo.ctrlBus = this;
		FPSDisplayNovo.temCtrlBus = true;
		InvokeRepeating("AtualizaEstadoVelocidade", 0.0f, 0.5f);
	}
	/// <summary>
	/// Clears the FPSDisplayNovo registration so it no longer refers to this component.
	/// </summary>
	void OnDisable()
	{
		FPSDisplayNovo.temCtrlBus = false;
		FPSDisplayNovo.ctrlBus = null;
	}
}}
