/*
 * Sets up a bus built from mod files, writing into shared fields on this MonoBehaviour such as
 * scriptSetupMods, scriptCyveviaControlesBusProsSons, baseDoBus1, the temMeshCollider flags and
 * the skin textures. It handles colliders for articulated parts 1 to 3 (the base body, then the T1
 * and T2 roots), swaps skin textures by object name, builds point, spot and flat textured lights
 * from INI sections, and copies engine, gearbox, retarder, steering, brake and differential values
 * into a VPVehicleController. Most steps sit in empty catch blocks, so a failure skips that step
 * instead of stopping the load. ConfiguraMotorAgora reads CyveviaMobileControls flags when it
 * runs, so those must be set before it is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics;
using System.IO;
using Cyvevia;
using Random = UnityEngine.Random;

public partial class CarregaModBusV1 : MonoBehaviour {

	/// <summary>
	/// Removes obj's BoxCollider if it has one. It then calls NotifyCollidersChanged on the
	/// VehicleBase that parteArt selects, so that vehicle picks up the changed collider set.
	/// </summary>
	public void DestroiBoxCollider(Transform obj, int parteArt)
	{
		try
		{
			BoxCollider ssds = obj.GetComponent<BoxCollider>();
			if(ssds != null)Destroy(ssds);
			// A parteArt outside 1 to 3 still loses its collider, but no vehicle is notified; any
			// exception, such as a null obj, is swallowed.
			switch(parteArt)
			{
				case 1:
					scriptVPVehicle.GetComponent<VehiclePhysics.VehicleBase>().NotifyCollidersChanged();
				break;
				case 2:
					scriptVPVehicleT1.GetComponent<VehiclePhysics.VehicleBase>().NotifyCollidersChanged();
				break;
				case 3:
					scriptVPVehicleT2.GetComponent<VehiclePhysics.VehicleBase>().NotifyCollidersChanged();
				break;
			}
		}catch{}
	}

	/// <summary>
	/// Turns helper object g into collision for an articulated part and then destroys g. With
	/// usarMeshColliders on, a convex MeshCollider is built from g's mesh on the part's root; with
	/// it off, g is simply removed.
	/// </summary>
	public void ConfiguraMeshCollider(GameObject g, int parteArt)
	{
		// Starts as the base body, so a parteArt outside 1 to 3 puts the collider on baseDoBus1
		// without setting any temMeshCollider flag.
		Transform pai = baseDoBus1.transform;
		try
		{
			switch (parteArt)
			{
				case 1: temMeshCollider1 = true; pai = baseDoBus1.transform; break;
				case 2: temMeshCollider2 = true; pai = scriptSetupMods.rootT1Tech; break;
				case 3: temMeshCollider3 = true; pai = scriptSetupMods.rootT2Tech; break;
			}
		}catch{}
		try
		{
			MeshFilter filtro = g.GetComponent<MeshFilter>();
			if(usarMeshColliders)
			{
				// The collider goes on the parent rather than on g, so it outlives g when g is
				// destroyed below.
				MeshCollider col = pai.gameObject.AddComponent<MeshCollider>();
				MeshRenderer m1 = g.GetComponent<MeshRenderer>();
				col.sharedMesh = filtro.mesh;
				// Convex cooking in Unity has a triangle limit; the error message below asks for
				// at most 255 tris for that reason.
				col.convex = true;
				col.isTrigger = false;
				col.cookingOptions = MeshColliderCookingOptions.CookForFasterSimulation | MeshColliderCookingOptions.EnableMeshCleaning | MeshColliderCookingOptions.WeldColocatedVertices;
				// The collider keeps its own sharedMesh reference, so the source filter, renderer
				// and object can all go.
				Destroy(filtro);
				Destroy(m1);
				Destroy(g);
			}else{
				Destroy(g);
			}
		}catch
		{
			// The only reaction to a failure is this log, and it is printed only when
			// Zebug.Zebugar is set.
			if(Zebug.Zebugar){Zebug.LogError("Deu ruim ao criar o mesh collider no "+g.name+"! Favor rever se ele tem no maximo 255 tris, ou use os boxcolliders simples");}
		}
	}

	/// <summary>
	/// Walks every MeshRenderer under modelo and, for each of the ten skin slots whose temSk flag
	/// is set, puts that slot's texture on all of the renderer's materials. A renderer matches a
	/// slot when its name contains "SKn" or "_skin00n_". For example, "porta_skin003_" gets sk3
	/// when temSk3 is true.
	/// </summary>
	public void AjeitaSkin(ref GameObject modelo)
	{
		try
		{
			// ajeita skin
			foreach(MeshRenderer ente in modelo.transform.GetComponentsInChildren<MeshRenderer>())
			{
				// The checks run in order from 1 to 9 and then 0, so a name that matches several
				// tags, such as "SK1_SK2", ends up with the last matching texture (sk2).
				if(temSk1)
				{
					if(ente.gameObject.name.Contains("SK1") || ente.gameObject.name.Contains("_skin001_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk1;
					}
				}
				if(temSk2)
				{
					if(ente.gameObject.name.Contains("SK2") || ente.gameObject.name.Contains("_skin002_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk2;
					}
				}
				if(temSk3)
				{
					if(ente.gameObject.name.Contains("SK3") || ente.gameObject.name.Contains("_skin003_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk3;
					}
				}
				if(temSk4)
				{
					if(ente.gameObject.name.Contains("SK4") || ente.gameObject.name.Contains("_skin004_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk4;
					}
				}
				if(temSk5)
				{
					if(ente.gameObject.name.Contains("SK5") || ente.gameObject.name.Contains("_skin005_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk5;
					}
				}
				if(temSk6)
				{
					if(ente.gameObject.name.Contains("SK6") || ente.gameObject.name.Contains("_skin006_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk6;
					}
				}
				if(temSk7)
				{
					if(ente.gameObject.name.Contains("SK7") || ente.gameObject.name.Contains("_skin007_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk7;
					}
				}
				if(temSk8)
				{
					if(ente.gameObject.name.Contains("SK8") || ente.gameObject.name.Contains("_skin008_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk8;
					}
				}
				if(temSk9)
				{
					if(ente.gameObject.name.Contains("SK9") || ente.gameObject.name.Contains("_skin009_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk9;
					}
				}
				// Slot 0 pairs "SK0" with "_skin010_", not "_skin000_".
				if(temSk0)
				{
					if(ente.gameObject.name.Contains("SK0") || ente.gameObject.name.Contains("_skin010_"))
					{
						foreach(Material pedacos in ente.materials)
							pedacos.mainTexture=sk0;
					}
				}
			}
		}catch{}
	}

	/// <summary>
	/// Loads a sound file through CyveviaUtils.CarregaSom. The clip, its distance range and the
	/// local position are applied only when both aSource and the loaded clip are non-null;
	/// otherwise nothing changes.
	/// </summary>
	private void carregaEConfiguraAudioOLD(string arquivo, Vector3 posicao, AudioClip ondeColocar, AudioSource aSource = null, float minDist = 1f, float maxDist = 50f){
		AudioClip tempSound = CyveviaUtils.CarregaSom(arquivo);
		// coloca na source introdutoria
		if(aSource != null && tempSound!=null){
			aSource.minDistance = minDist;
			aSource.maxDistance = maxDist;
			aSource.clip = tempSound;
			aSource.transform.localPosition = posicao;
		}
	}

	/// <summary>
	/// Configures an existing light from an INI section. If the section is absent, the light's
	/// GameObject is deactivated instead.
	/// </summary>
	private void ConfiguraPointLight(ref INIParser ini, string secao, Transform parentesco, Light luz){
		if(!ini.IsSectionExists(secao)) {
			try{luz.gameObject.SetActive(false);}catch{}
			return;
		}
		try{
			// posicao
			parentesco.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref ini, secao);
			luz.range = (float)ini.ReadValue(secao, "range", 5d);
			luz.intensity = (float)ini.ReadValue(secao, "intensity", 1d);
			luz.shadows = LightShadows.None;
			// The colour falls back to light grey (0.8, 0.8, 0.8, 1) for any component the section
			// lacks.
			luz.color = CyveviaUtils.LeCorRGB(ref ini, secao, 0.8f, 0.8f, 0.8f, 1f);
		}catch{}
	}

	/// <summary>
	/// Creates a new spot light named "luz_"+secao under parentesco, taking its position, rotation,
	/// range, angle, intensity and colour from the section. Nothing is returned, and a missing
	/// section creates nothing.
	/// </summary>
	private void ConfiguraSpotLight(ref INIParser ini, string secao, Transform parentesco, bool resetXto0 = false){
		if(!ini.IsSectionExists(secao)) return;

		try{
			GameObject tempSpot = new GameObject("luz_"+secao);
			tempSpot.transform.SetParent(parentesco);
			// posicao
			tempSpot.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref ini, secao);
			// Centres the light on X. For example, a read position of (0.9, 1.2, 5) becomes (0,
			// 1.2, 5).
			if(resetXto0) {
				Vector3 vits = tempSpot.transform.localPosition;
				vits.x = 0f;
				tempSpot.transform.localPosition = vits;
			}
			// rotacao
			tempSpot.transform.localRotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref ini, secao));
			// luz e seus parametros
			Light c = tempSpot.AddComponent<Light>();
			c.type = LightType.Spot;
			c.range = (float)ini.ReadValue(secao, "range", 5d);
			// Without a spotAngle key the cone is only 1 degree wide.
			c.spotAngle = (float)ini.ReadValue(secao, "spotAngle", 1d);
			c.intensity = (float)ini.ReadValue(secao, "intensity", 1d);
			c.shadows = LightShadows.None;
			c.color = CyveviaUtils.LeCorRGB(ref ini, secao, 0.8f, 0.8f, 0.8f, 1f);
		}catch{}
	}

	/// <summary>
	/// Builds a point light under parentesco from the section and returns it. It returns null when
	/// the section is missing, and the new object is destroyed if setup throws.
	/// </summary>
	private Light CriaPointLight(ref INIParser ini, string secao, Transform parentesco){
		if(!ini.IsSectionExists(secao)) return null;
		// cria o gameobject pra receber a luz
		Light l = null;
		// The object is created outside the try so the catch can destroy it.
		GameObject tempLight = new GameObject();
		try{
			tempLight.transform.SetParent(parentesco);
			// posicao
			tempLight.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref ini, secao);
			// light e suas configs
			l = tempLight.AddComponent<Light>();
			l.type = LightType.Point;
			l.range = (float)ini.ReadValue(secao, "range", 5d);
			l.intensity = (float)ini.ReadValue(secao, "intensity", 1d);
			l.shadows = LightShadows.None;
			// The culling mask comes from layerMaskLuzesDoBusao, so this light only affects the
			// layers in that mask.
			l.cullingMask = scriptCyveviaControlesBusProsSons.layerMaskLuzesDoBusao;
			l.color = CyveviaUtils.LeCorRGB(ref ini, secao, 0.5f, 0.5f, 0.5f, 1f);
		}catch{Destroy(tempLight);}
		return l;
	}

	// CarregaLuzes flex
	private void CriaLuzesDeTexturaPlana(ref INIParser ini, string nome, TiposDeLuz tipo, Transform pai = null){
		try{
			bool loop = true;
			int i = 1;
			while(loop){
				string luzzz = nome+i.ToString();
				// An exception while checking a section ends the whole loop, while one inside the
				// per-light block destroys only that quad before moving on to the next number.
				try{
					if(ini.IsSectionExists(luzzz)){
						GameObject temp = Instantiate(Resources.Load("acessoriosRT/QuadLuzes")) as GameObject;
						// bota no parentesco todo no qual foi configurado
						try{
							// articulated_part defaults to 1. For types that switch on it, a value
							// outside 1 to 3 leaves the quad unparented.
							int artic = ini.ReadValue(luzzz, "articulated_part", 1);
							switch(tipo){
								case TiposDeLuz.farolAlto:
									switch(artic){
										case 1: temp.transform.SetParent(scriptSetupMods.parentFarolAlto); break;
										case 2: temp.transform.SetParent(scriptSetupMods.parentFarolAltoT1); break;
										case 3: temp.transform.SetParent(scriptSetupMods.parentFarolAltoT2); break;
									} break;
								case TiposDeLuz.farolBaixo: 
									switch(artic){
										case 1: temp.transform.SetParent(scriptSetupMods.parentFarolBaixo); break;
										case 2: temp.transform.SetParent(scriptSetupMods.parentFarolBaixoT1); break;
										case 3: temp.transform.SetParent(scriptSetupMods.parentFarolBaixoT2); break;
									}
								break;
								case TiposDeLuz.re: 
									switch(artic){
										case 1: temp.transform.SetParent(scriptSetupMods.parentRe); break;
										case 2: temp.transform.SetParent(scriptSetupMods.parentReT1); break;
										case 3: temp.transform.SetParent(scriptSetupMods.parentReT2); break;
									}
								break;
								case TiposDeLuz.setaDireita: 
									switch(artic){
										case 1: temp.transform.SetParent(scriptSetupMods.parentSetaDireita); break;
										case 2: temp.transform.SetParent(scriptSetupMods.parentSetaDireitaT1); break;
										case 3: temp.transform.SetParent(scriptSetupMods.parentSetaDireitaT2); break;
									}
								break;
								case TiposDeLuz.setaEsquerda: 
									switch(artic){
										case 1: temp.transform.SetParent(scriptSetupMods.parentSetaEsquerda); break;
										case 2: temp.transform.SetParent(scriptSetupMods.parentSetaEsquerdaT1); break;
										case 3: temp.transform.SetParent(scriptSetupMods.parentSetaEsquerdaT2); break;
									}
								break;
								case TiposDeLuz.freio: 
									switch(artic){
										case 1: temp.transform.SetParent(scriptSetupMods.parentFreio); break;
										case 2: temp.transform.SetParent(scriptSetupMods.parentFreioT1); break;
										case 3: temp.transform.SetParent(scriptSetupMods.parentFreioT2); break;
									}
								break;
								case TiposDeLuz.piscaAlerta: 
									// Hazard lights ignore articulated_part, and the shared
									// parent, not the quad, is registered as the object to toggle.
									temp.transform.SetParent(scriptSetupMods.parentPiscaAlerta);
									scriptCyveviaControlesBusProsSons.objLuzPiscaAlerta = scriptSetupMods.parentPiscaAlerta.gameObject;
								break;
								case TiposDeLuz.portas:
									// Without pai, a door light stays at the scene root, so its
									// "local" position is effectively a world position.
									if(pai != null)
										temp.transform.SetParent(pai);

								break;

								case TiposDeLuz.paradaSolicitada:
									// The first stop-request quad is registered and starts
									// inactive, while later ones start active. Each later quad is
									// moved under the first further down, so they all follow its
									// on/off state.
									if(i == 1) scriptCyveviaControlesBusProsSons.objluzParadaSolicitada = temp;
									temp.SetActive(i > 1);
									switch(artic){
										case 1: temp.transform.SetParent(baseDoBus1.transform); break;
										case 2: temp.transform.SetParent(scriptSetupMods.rootT1Meshes); break;
										case 3: temp.transform.SetParent(scriptSetupMods.rootT2Meshes); break;
									}
								break;

								case TiposDeLuz.arCondicionadoLigado:
									temp.transform.SetParent(baseDoBus1.transform);
									// Only the first quad of each air-conditioning type is
									// registered; later ones are re-parented under it below.
									if(i == 1) scriptCyveviaControlesBusProsSons.objLuzArCondicionadoLigado = temp;
								break;

								case TiposDeLuz.arCondicionadoVentilador:
									temp.transform.SetParent(baseDoBus1.transform);
									if(i == 1) scriptCyveviaControlesBusProsSons.objLuzArCondicionadoVentilador = temp;
								break;
							}
							
							// da a pos dela
							temp.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref ini, luzzz);
							// da a rotacao dela
							temp.transform.localRotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref ini, luzzz));
							// sacal
							temp.transform.localScale = CyveviaUtils.LeScaleVector3(ref ini, luzzz);
							// as seguintes acendem junto com a primeira
							if(i > 1 && tipo == TiposDeLuz.paradaSolicitada) temp.transform.SetParent(scriptCyveviaControlesBusProsSons.objluzParadaSolicitada.transform, true);
							// Later quads are moved with worldPositionStays true, so the pose just
							// applied in the first parent's space is kept under the first quad.
							if(i > 1 && tipo == TiposDeLuz.arCondicionadoLigado) temp.transform.SetParent(scriptCyveviaControlesBusProsSons.objLuzArCondicionadoLigado.transform, true);
							if(i > 1 && tipo == TiposDeLuz.arCondicionadoVentilador) temp.transform.SetParent(scriptCyveviaControlesBusProsSons.objLuzArCondicionadoVentilador.transform, true);
							// textura
							string arqse = filestexturesFolder+ini.ReadValue(luzzz, "picture", zzz);
							if (File.Exists(arqse)){
								temp.GetComponent<MeshRenderer>().material.mainTexture = CyveviaUtils.CarregaTextura(arqse, true);
							}
						}catch{Destroy(temp);}
						// i advances whether or not the light's body succeeded, so one bad section
						// does not end the sequence.
						i++;
					}else loop = false;
				}catch{
					loop = false;
				}
			}
		}catch{}
	}


	/// <summary>
	/// Copies driving settings from the INI into the controller, using a default for every key that
	/// is absent. Most settings are plain reads. The gearbox and clutch type come from
	/// CyveviaMobileControls instead of the file.
	/// </summary>
	private void ConfiguraMotorAgora(VPVehicleController scriptVPPtemp, ref INIParser ini){

		// limitador de velocidade
		bool temp = ini.ReadValue("speed_limit", "use_limit", 0)==1;
		scriptCyveviaControlesBusProsSons.temLimitadorDeVelocidade = temp;
		// max_speed is stored exactly as read.
		scriptCyveviaControlesBusProsSons.speedLimit = (float)ini.ReadValue("speed_limit", "max_speed", 60d);
		// The cruise-control minimum is divided by 3.6. For example, the default of 20 becomes
		// about 5.56.
		scriptVPPtemp.speedControl.minSpeedForCC = (float)ini.ReadValue("cruise_control", "min_speed", 20d) / 3.6f;

		// engine
		scriptVPPtemp.engine.idleRpm = (float)ini.ReadValue("engine", "idle_rpm", 800d);
		scriptVPPtemp.engine.idleRpmTorque = (float)ini.ReadValue("engine", "idle_rpm_torque", 100d);
		scriptVPPtemp.engine.idleRpmCurveBias = (float)ini.ReadValue("engine", "idle_rpm_curve_bias", 0.3f);
		scriptVPPtemp.engine.peakRpm = (float)ini.ReadValue("engine", "peak_rpm", 2200d);
		scriptVPPtemp.engine.peakRpmTorque = (float)ini.ReadValue("engine", "peak_rpm_torque", 900d);
		scriptVPPtemp.engine.peakRpmCurveBias = (float)ini.ReadValue("engine", "peak_rpm_curve_bias", 0.02f);
		scriptVPPtemp.engine.maxRpm = (float)ini.ReadValue("engine", "max_rpm", 3010d);
		scriptVPPtemp.engine.inertia = (float)ini.ReadValue("engine", "inertia", 2d);
		scriptVPPtemp.engine.frictionTorque = (float)ini.ReadValue("engine", "friction_torque", 50d);
		scriptVPPtemp.engine.rotationalFriction = (float)ini.ReadValue("engine", "rotational_friction", 0.67f);
		scriptVPPtemp.engine.viscousFriction = (float)ini.ReadValue("engine", "viscous_friction", 0.05f);
		scriptVPPtemp.engine.rpmLimiter = ini.ReadValue("engine", "use_rpm_limiter", 1)==1;
		scriptVPPtemp.engine.rpmLimiterMax = (float)ini.ReadValue("engine", "rpm_limiter_trigger", 6000d);
		scriptVPPtemp.engine.rpmLimiterCutoffTime = (float)ini.ReadValue("engine", "rpm_limiter_cuttof_time", 0.075f);
		// 0 selects passive and 1 selects active; any other value leaves idleControl as it was.
		switch(ini.ReadValue("engine", "idle_control", 1))
		{
			case 0: scriptVPPtemp.engine.idleControl = VehiclePhysics.Engine.IdleControlType.Passive; break;
			case 1: scriptVPPtemp.engine.idleControl = VehiclePhysics.Engine.IdleControlType.Active; break;
		}
		scriptVPPtemp.engine.maxIdleThrottle = (float)ini.ReadValue("engine", "max_idle_throttle", 1d);
		scriptVPPtemp.engine.canStall = ini.ReadValue("engine", "can_stall", 1) == 1;
		scriptVPPtemp.engine.stallBias = (float)ini.ReadValue("engine", "stall_sensitivity", 0.301f);
		scriptVPPtemp.engine.stalledFrictionTorque = (float)ini.ReadValue("engine", "stalled_friction_torque", 1000d);
		scriptVPPtemp.engine.starterMotorBias = (float)ini.ReadValue("engine", "starter_effectiveness", 1d);
		scriptVPPtemp.engine.maxFuelPerRev = (float)ini.ReadValue("engine", "max_fuel_per_rev", 0.7f);

        // clutch
		scriptVPPtemp.clutch.lockRpm = (float)ini.ReadValue("clutch_torque_converter", "lock_rpm", 2000d);
		scriptVPPtemp.clutch.lockRatioBias = (float)ini.ReadValue("clutch_torque_converter", "lock_ratio_bias", 0.1f);
		scriptVPPtemp.clutch.maxTorqueTransfer = (float)ini.ReadValue("clutch_disk_friction", "max_torque_transfer", 950d);

		// gearbox( e pra isso teve que se definir aqui se o modo e manual ou nao...)
		if(CyveviaMobileControls.usarBusManual){
			scriptVPPtemp.gearbox.type = VehiclePhysics.Gearbox.Type.Manual;

			// se tiver emb, usa disk clutch, senao, usa toque
			if(CyveviaMobileControls.usarEmbreagem)
				scriptVPPtemp.clutch.type = VehiclePhysics.Engine.ClutchType.DiskFriction;
			else
				scriptVPPtemp.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
		}
		else{
			scriptVPPtemp.gearbox.type = VehiclePhysics.Gearbox.Type.Automatic;
			scriptVPPtemp.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
		}
		try{
			if(CyveviaMobileControls.usarBusManual){
				// Reads fwd_ratio_1 through fwd_ratio_N, with 1 for each missing key. For example,
				// num_forward_ratios 6 with only four ratios given yields ratios 5 and 6 equal to
				// 1.
				int mForwardRatio = ini.ReadValue("manual_gearbox", "num_forward_ratios", 6);
				List<float> mForwardRatiosValues = new List<float>();
				for(int i = 0; i < mForwardRatio; i++){
					mForwardRatiosValues.Add((float)ini.ReadValue("manual_gearbox", "fwd_ratio_"+(i+1), 1d));
				}
				scriptVPPtemp.gearbox.forwardGearRatios = mForwardRatiosValues.ToArray();
				// Reverse is a one-element array.
				scriptVPPtemp.gearbox.reverseGearRatios = new float[] {(float)ini.ReadValue("manual_gearbox", "reverse_ratio", -6.27f)};
				scriptVPPtemp.gearbox.manualShiftTime = (float)ini.ReadValue("manual_gearbox", "gear_change_time", 0.5);
			} else {
				int auForwardRatio = ini.ReadValue("automatic_gearbox", "num_forward_ratios", 4);
				List<float> auForwardRatiosValues = new List<float>();
				for(int i = 0; i < auForwardRatio; i++){
					auForwardRatiosValues.Add((float)ini.ReadValue("automatic_gearbox", "fwd_ratio_"+(i+1), 1d));
				}
				scriptVPPtemp.gearbox.forwardGearRatios = auForwardRatiosValues.ToArray();
				// If anything in this block throws, the gearbox keeps whatever values were set
				// before the failure.
				scriptVPPtemp.gearbox.reverseGearRatios = new float[] {(float)ini.ReadValue("automatic_gearbox", "reverse_ratio", -5.20f)};
				// transicoes
				scriptVPPtemp.gearbox.automaticTransitionTime = (float)ini.ReadValue("automatic_gearbox", "gear_transition_time", 0.5);
				scriptVPPtemp.gearbox.automaticShiftInterval = (float)ini.ReadValue("automatic_gearbox", "gear_change_time", 1d);
				// rpm pra troca
				scriptVPPtemp.gearbox.automaticGearDownRevs = (float)ini.ReadValue("automatic_gearbox", "gear_down_rpm", 1200d);
				scriptVPPtemp.gearbox.automaticGearUpRevs = (float)ini.ReadValue("automatic_gearbox", "gear_up_rpm", 2500d);
				// inicia em qual marcha
				scriptVPPtemp.gearbox.automaticStartGear = ini.ReadValue("automatic_gearbox", "start_gear", 1);
				scriptVPPtemp.gearbox.auto2ndGearMinSpeed = ini.ReadValue("automatic_gearbox", "next_gear_min_speed", 3);
			}
		}catch{}

		// retarder
		if(ini.IsSectionExists("retarder")){
			scriptVPPtemp.retarder.levels = ini.ReadValue("retarder", "levels", 2);
			string pifeSummer = ini.ReadValue("retarder", "curve", "simple");
			// A curve string other than "simple" or "parametric" leaves the curve type unchanged.
			if(pifeSummer == "simple")
				scriptVPPtemp.retarder.curve = VehiclePhysics.Retarder.Curve.Simple;
			else if(pifeSummer == "parametric")
				scriptVPPtemp.retarder.curve = VehiclePhysics.Retarder.Curve.Parametric;
			scriptVPPtemp.retarder.maxTorque = (float)ini.ReadValue("retarder", "simple_maxTorque", 3500d);
			scriptVPPtemp.retarder.minRpm = (float)ini.ReadValue("retarder", "simple_minRpm", 100d);
			scriptVPPtemp.retarder.maxRpm = (float)ini.ReadValue("retarder", "simple_maxRpm", 2500d);
			// The bias is clamped into 0.001 to 0.999, so a value of 1 becomes 0.999.
			scriptVPPtemp.retarder.curveBias = Mathf.Clamp((float)ini.ReadValue("retarder", "simple_curveBias", 0.7f), 0.001f, 0.999f);
			scriptVPPtemp.retarder.baseRpm = (float)ini.ReadValue("retarder", "parametric_baseRpm", 100d);
			scriptVPPtemp.retarder.peakRpm = (float)ini.ReadValue("retarder", "parametric_peakRpm", 1000d);
			scriptVPPtemp.retarder.peakTorque = (float)ini.ReadValue("retarder", "parametric_peakTorque", 3500d);
			scriptVPPtemp.retarder.limitRpm = (float)ini.ReadValue("retarder", "parametric_limitRpm", 2500d);
			scriptVPPtemp.retarder.limitTorque = (float)ini.ReadValue("retarder", "parametric_limitTorque", 2000d);
		}
		
		// steering
		scriptVPPtemp.steering.maxSteerAngle = (float)ini.ReadValue("steering", "max_steer_angle", 35d);
		scriptVPPtemp.steering.toeAngle = (float)ini.ReadValue("steering", "toe_angle", 0d);
		scriptVPPtemp.steering.ackerman = ini.ReadValue("steering", "use_ackerman", 1) == 1;
        // posicao do pivot de angulo de esterçamento
        posAckerman1 = CyveviaUtils.LePosicaoVector3(ref ini, "pos_ackerman");
        scriptSetupMods.Ackerman.localPosition = posAckerman1;
        try{
             posAckerman2 = CyveviaUtils.LePosicaoVector3(ref ini, "pos_ackerman_2");
            scriptSetupMods.AckermanT1.localPosition = posAckerman2;
        }catch{}
        try{
             posAckerman3 = CyveviaUtils.LePosicaoVector3(ref ini, "pos_ackerman_3");
            scriptSetupMods.AckermanT2.localPosition = posAckerman3;
        }catch{}
      
		// brakes
		scriptVPPtemp.brakes.maxBrakeTorque = (float)ini.ReadValue("brakes", "max_brake_torque", 20000d);
		scriptVPPtemp.brakes.brakeBias = (float)ini.ReadValue("brakes", "brake_bias", 0.7f);
		scriptVPPtemp.brakes.handbrakeTorque = (float)ini.ReadValue("brakes", "handbrake_torque", 10000d);
		scriptVPPtemp.brakes.handbrakeAxle = (float)ini.ReadValue("brakes", "handbrake_axle", 0d);

		// Tire friction does not come from the INI; every bus gets these fixed parametric values.
		VehiclePhysics.TireFriction tf = new VehiclePhysics.TireFriction();
		tf.model = VehiclePhysics.TireFriction.Model.Parametric;
		tf.settings.adherent = new Vector2(0.5f, 0.9f);
		tf.settings.peak = new Vector2(1.8f, 1.1f);
		tf.settings.limit = new Vector2(9.94f, 0.63f);
		tf.settings.a = Mathf.Clamp01(0.8f);
		tf.settings.b = Mathf.Clamp01(0);
		tf.settings.c = Mathf.Clamp01(0.1f);
		tf.settings.d = Mathf.Clamp01(0);

		// friction
		scriptVPPtemp.tireFriction = tf;

		// differential
        string mudarDiff = ini.ReadValue("differential", "type", "viscous");
        // gearRatio applies to every differential type. Each type's extra parameters are read only
        // in its own case, and an unknown type string leaves the type unchanged.
        scriptVPPtemp.differential.gearRatio = (float)ini.ReadValue("differential", "gearRatio", 4.5);
        switch(mudarDiff)
        {
            case "viscous":
                scriptVPPtemp.differential.type = VehiclePhysics.Differential.Type.Viscous;
                scriptVPPtemp.differential.preload = (float)ini.ReadValue("differential", "preload", 0d);
                scriptVPPtemp.differential.powerStiffness = (float)ini.ReadValue("differential", "powerStiffness", 0.2f);
                scriptVPPtemp.differential.coastStiffness = (float)ini.ReadValue("differential", "coastStiffness", 0.2f);
            break;

            case "clutch_pack":
                scriptVPPtemp.differential.type = VehiclePhysics.Differential.Type.ClutchPack;
                scriptVPPtemp.differential.clutchPreload = (float)ini.ReadValue("differential", "clutchPreload", 50d);
                scriptVPPtemp.differential.clutchPackFriction = (float)ini.ReadValue("differential", "clutchPackFriction", 0.4f);
                scriptVPPtemp.differential.powerAngle = (float)ini.ReadValue("differential", "powerAngle", 45d);
                scriptVPPtemp.differential.coastAngle = (float)ini.ReadValue("differential", "coastAngle", 80d);
            break;

            case "torque_bias":
                scriptVPPtemp.differential.type = VehiclePhysics.Differential.Type.TorqueBias;
                scriptVPPtemp.differential.torquePreload = (float)ini.ReadValue("differential", "torquePreload", 0d);
                scriptVPPtemp.differential.powerRatio = (float)ini.ReadValue("differential", "powerRatio", 5d);
                scriptVPPtemp.differential.coastRatio = (float)ini.ReadValue("differential", "coastRatio", 5d);
            break;

            case "locked":
                scriptVPPtemp.differential.type = VehiclePhysics.Differential.Type.Locked;
            break;

            case "open":
                scriptVPPtemp.differential.type = VehiclePhysics.Differential.Type.Open;
            break;
        }
	}

	/// <summary>
	/// Builds a new ReflectGlass1 from an INI section. When light shaders are in use, the glass is
	/// disabled whatever the file says.
	/// </summary>
	public ReflectGlass1 CriaNewGlass1(ref INIParser ini, string secao){
		ReflectGlass1 gl1; gl1 = new ReflectGlass1();
		// enabled
		if(CyveviaMobileControls.usarShadersLeves){
			gl1.enabled = false;
		} else {
			gl1.enabled = ini.ReadValue(secao, "enabled", 1)==1;
		}
		gl1.shininess = (float)ini.ReadValue(secao, "shininess", 0.9f);
		// Both colours default to 0.2 grey with alpha 0 when their keys are missing.
		gl1.specColor = new Color((float)ini.ReadValue(secao, "specColorR", 0.2f), (float)ini.ReadValue(secao, "specColorG", 0.2f), (float)ini.ReadValue(secao, "specColorB", 0.2f), (float)ini.ReadValue(secao, "specColorA", 0d));
		gl1.reflectColor = new Color((float)ini.ReadValue(secao, "refColorR", 0.2f), (float)ini.ReadValue(secao, "refColorG", 0.2f), (float)ini.ReadValue(secao, "refColorB", 0.2f), (float)ini.ReadValue(secao, "refColorA", 0d));
		return gl1;
	}
}
