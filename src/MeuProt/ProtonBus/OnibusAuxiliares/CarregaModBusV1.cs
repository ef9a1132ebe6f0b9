/*
 * Builds a playable vehicle from a mod's INI description. LoadBusModV1 reads the main mod file,
 * instantiates one of the template prefabs from Resources, and fills its components from a chain
 * of secondary INI files (models, lights, engine, wheels, sounds, seats, doors), opening and
 * closing them one at a time on the same INIParser. Values read early are kept in locals and
 * applied only once the template and the 3DS models exist. One pass over every child transform
 * then routes mesh parts to wheels, pivots, emissive materials, door lists and button colliders by
 * substrings in their names. The vehicle controllers are enabled and the root activated last; the
 * root is returned, or null when a check fails.
 */
using System.Collections.Generic;
using UnityEngine;
using VehiclePhysics;

using System.IO;
using Leguar.DotMatrix;

using System.Linq;

using System.Linq;
using System.IO;

using UnityEngine.SceneManagement;
using System;
using Cyvevia;

public partial class CarregaModBusV1 : MonoBehaviour{

	/// <summary>
	/// Carrega um onibus e retorna a base dele
	/// </summary>
	/// <param name="idDoBus">ID do bus.</param>
	public GameObject LoadBusModV1(string idDoBus,string arqSkinDaPasta){

		// busFile is the main INI path, made by appending the bus id directly to the mods folder.
		// idDoBus must therefore hold the file name exactly as it sits in that folder, including
		// any extension.
		busFile = ProtonPaths.pastaModsBuses + idDoBus; //file to load

		// A missing main INI aborts before anything is instantiated. The scene at build index 0 is
		// loaded and null is returned, so callers must accept a null result.
		if(!File.Exists(busFile)){
			// Logging goes through Zebug only when Zebug.Zebugar is set, and the same guard
			// precedes every log call in this method.
			if (Zebug.Zebugar) Zebug.LogError ("MOD INEXISTENTE! "+busFile);
			// LoadScene only schedules the menu scene, so the explicit return right after it is
			// what stops this method from continuing.
			SceneManager.LoadScene (0);//retorna pra main menu
			return null;
		}

		// These locals buffer paths and settings read from the main INI. Most of them can be
		// applied only after the template prefab and the models exist, which happens much later in
		// the method.
		string arquivoC;
		string arquivoD;
		string arquivoE;
		string arquivoF;
		string arquivoF2;
		string arquivoF3;
		string file_models1; //arquivo do 3ds
		string file_models2; //arquivo do 3ds articulado
		string file_models3; //arquivo do 3ds biarticulado
		string file_sitting; //nome do arquivo dos sentados
		string file_standing; //nome do arquivo dos passageiros em pe
		bool semAcentos=false; //nao tem arquivo dos passageiros sentado
		string skinsFolder;
		string skinAtual;
		string fileA1;
		string fileA2;
		string fileA3;
		string fileA4;
		string fileA5;
		string fileA6;
		string fileB1;
		string fileB2;
		string fileB3;
		string fileB4;
		string fileB5;
		string fileB6;
		string arquivoScriptParaCarregar;
		// templateBus is also passed as the default to the data/template read, so a mod without
		// that key gets the 4x2 base.
		string templateBus="4x2";
		// qtdePneus is the number of wheel positions per side. The template switch overwrites it,
		// and the wheel INI section then configures leftwheel1..N and rightwheel1..N for that N.
		int qtdePneus = 2;
		// These initial masses are never used as fallbacks, because the data reads below pass
		// 14500 as their own default. A mod without mass1 therefore gets 14500, not 13500.
		float mass1=13500f;
		float mass2=8500f;
		float mass3=8500f;
		// Exhaust smoke settings all come from the posSmoke1 section. When its enabled key is 0,
		// the particle object is later hidden and the controller's smoke system destroyed.
		bool smokeEscEnabled=false;
		Vector3 newSmokePosition=Vector3.zero;
		Vector3 newSmokeRotation=Vector3.zero;
		float multFumaca=1f;
		Color corFumaca=new Color(0f,0.1393002f,0.3014706f,0.4235294f);
		// Turnstile position. When the section's enabled flag is false, the controller's
		// posCatraca reference is cleared instead of moved.
		bool temTornetaPos=false;
		Vector3 posTorneta=Vector3.zero;
		// Joint anchors between body parts and a center of mass per part. T0 is the base body; T1
		// and T2 are the trailing sections of articulated and biarticulated templates.
		Vector3 jointPosAnchorT1=Vector3.zero;
		Vector3 jointPosAnchorT2=Vector3.zero;
		Vector3 forcaGravCentroT0=Vector3.zero;
		Vector3 forcaGravCentroT1=Vector3.zero;
		Vector3 forcaGravCentroT2=Vector3.zero;
		// Camera and human placements, all applied as local positions on transforms exposed by the
		// template's SetupModsCyveviaBus.
		Vector3 left_cam_mirror_pos=Vector3.zero;
		Vector3 right_cam_mirror_pos=Vector3.zero;
		Vector3 middle_cam_mirror_pos=Vector3.zero;
		Vector3 rear_cam_mirror_pos=Vector3.zero;
		Vector3 rear_cam_mirror_rot=Vector3.zero;
		Vector3 posCamMotorista=Vector3.zero;
		Vector3 posCamPassageiro=Vector3.zero;
		Vector3 posHumanoMotorista=Vector3.zero;

		bool temCobradorPosicionado=false;
		Vector3 posHumanoCobrador=Vector3.zero;
		Vector3 rotHumanoCobrador=Vector3.zero;
		// Box collider center and size per body part, read from collision1..3 and applied to the
		// BoxCollider on the base, T1 and T2 roots.
		Vector3 posCol0=Vector3.zero;
		Vector3 scaleCol0=Vector3.zero;
		Vector3 posCol1=Vector3.zero;
		Vector3 scaleCol1=Vector3.zero;
		Vector3 posCol2=Vector3.zero;
		Vector3 scaleCol2=Vector3.zero;

		// Dashboard pivot data is read only while the models INI is open. It is consumed in the
		// child loop when a steering wheel or pointer mesh is found. Without that file, the meshes
		// get zero offsets and the ranges below keep their initial values.
		Vector3 posVolante=Vector3.zero;
		Vector3 posRotation=Vector3.zero;
		Vector3 posPointerSpeed=Vector3.zero;
		Vector3 posRotationSpeed=Vector3.zero;
		// speedkmhMax holds the speed pointer's maximum angle (speed/maxAngle), while
		// maxSpeedValue holds the speed that angle stands for. They end up in
		// PNSPDmaxAnguloPonteiro and in the controller's speedkmhMax respectively. Example:
		// maxAngle 230 and maxValue 120 pass through unchanged.
		float speedkmhMax=230f;
		float maxSpeedValue=120f;
		Vector3 posPointerRPM=Vector3.zero;
		Vector3 posRotationRPM=Vector3.zero;
		// RPM uses the same split. maxRPMValue is the pointer's maximum angle and maxLimitRPMValue
		// the RPM it stands for; they are stored in PNRPMmaxAnguloPonteiro and PNRPMmaxRPM.
		float maxRPMValue=230f;
		float maxLimitRPMValue=3010f;

		// One parser instance is reused for every INI this method touches. Each later file is
		// opened with Open and closed before the next one is opened, so any new read must happen
		// between the matching Open and Close.
		INIParser bp = new INIParser ();

		bp.Open (busFile);

		// busModVersion defaults to 1 when the mod does not declare it. It is a field, so the
		// result stays readable after this call returns.
		busModVersion = bp.ReadValue("mod","busModVersion",1);
		// A mod newer than currentBusBaseVersion is refused: the incompatibility-notice flag is
		// set, the menu scene loaded and null returned. Example: version 3 against a base version
		// of 2 is refused, while equal versions pass and clear the flag.
		if(busModVersion > currentBusBaseVersion){
			mostrarAvisoModIncompativel=true;
			if (Zebug.Zebugar) Zebug.LogError ("MOD DO FUTURO! NAO SUPORTADO NESTA VERSAO!!!");
			SceneManager.LoadScene (0);//retorna pra main menu
			return null;
		}else{
			mostrarAvisoModIncompativel=false;
		}

		// Every mod-relative path below is built on busBaseDir, which is the baseDir value under
		// the mods folder plus a trailing slash. File names inside the INI are therefore relative
		// to that folder.
		busBaseDir = ProtonPaths.pastaModsBuses+bp.ReadValue ("config", "baseDir", zzz)+"/";

		// busName later becomes the GameObject name of every imported model part.
		string busName = bp.ReadValue ("mod", "name", zzz);
		// Each secondary INI path is only composed here. Existence is checked with File.Exists at
		// the point of use, so a path that does not exist simply skips that whole part of the
		// setup.
		arquivoC = busBaseDir+bp.ReadValue ("config", "engine1auto", zzz);//arquivo do motor aut no onibus padrao
		arquivoD = busBaseDir+bp.ReadValue ("config", "engine1manual", zzz);//arquivo do motor aut no onibus padrao
		arquivoE = busBaseDir+bp.ReadValue ("config","lights1", zzz);//arquivo dos luzes do onibus padrao 4x2
		arquivoF = busBaseDir+bp.ReadValue ("config", "wheels1", zzz); //arquivo de rodas do onibus padrao 4x2
		arquivoF2 = busBaseDir+bp.ReadValue("config", "wheels2",zzz);//arquivo de rodas do onibus articulado
		arquivoF3 = busBaseDir+bp.ReadValue("config", "wheels3",zzz);//arquivo de rodas do onibus biarticulado
		string fileSom1 = busBaseDir+bp.ReadValue("config", "sounds1",zzz);//arquivo com os sons do onibus padrao 4x2
		string fileSom2 = busBaseDir+bp.ReadValue("config", "sounds2",zzz);//arquivo com os sons do onibus articulado
		string fileSom3 = busBaseDir+bp.ReadValue("config", "sounds3",zzz);//arquivo com os sons do onibus biarticulado
		file_models1=busBaseDir+bp.ReadValue("config","models1",zzz);
		file_models2=busBaseDir+bp.ReadValue("config","models2",zzz);
		file_models3=busBaseDir+bp.ReadValue("config","models3",zzz);

		// seats1 decides where passenger places come from, seats2 is composed alongside it, and
		// seats3s is read into a local for the biarticulated standing file.
		file_sitting=busBaseDir+bp.ReadValue ("config", "seats1",zzz);//posicao dos passageiros sentados
		file_standing=busBaseDir+bp.ReadValue ("config", "seats2",zzz);//posicao dos passageiros em pe
		string file_standing3=busBaseDir+bp.ReadValue ("config", "seats3s",zzz);//posicao dos passageiros em pe pra biart

		// The mesh-collider choice is on only when useMeshCollider equals 1. The three per-part
		// flags are reset here, so values left from a previous load do not carry over into this
		// one.
		usarMeshColliders=bp.ReadValue ("config", "useMeshCollider", 0) == 1;
		temMeshCollider1=false;
		temMeshCollider2=false;
		temMeshCollider3=false;

		// The Standard shader is used only when the mod asks for it and the device settings allow
		// it. usarShadersLeves forces it off, and so does disabled reflections. Example:
		// useStandardShader=1 with usarReflexos false gives false.
		bool useStandShader = (bp.ReadValue ("config", "useStandardShader", 0) == 1) ? true : false;
		if(CyveviaMobileControls.usarShadersLeves) useStandShader=false; //forca shader simples se for rodar em onboard ou note
		if(!CyveviaMobileControls.usarReflexos) useStandShader=false; //mesma coisa com reflexos, desativa o standard shader se nao pode usar reflexos
		// This is a static setting on the 3DS importer. It therefore affects every model imported
		// after this line, including all the parts loaded later in this method.
		_3DSReader.useStandardShader=useStandShader; //usa o standard shader nos modelos 3ds

		// semAcentos is true when the seats1 file is missing. In that case, passenger places are
		// taken from _sit_ and _stand_ child meshes of the model instead of from the file.
		semAcentos = (File.Exists(file_sitting) == false);

		// The skin and texture folders default to skins and textures under busBaseDir.
		// arqSkinDaPasta selects which skin INI inside that folder gets applied.
		skinsFolder=busBaseDir+bp.ReadValue("folders", "skins", "skins")+"/";
		skinAtual = skinsFolder+arqSkinDaPasta;
		filestexturesFolder=busBaseDir+bp.ReadValue("folders","textures","textures")+"/";
		// Door definition files, six per side. Each is handed to CriaEConfiguraPorta near the end,
		// together with its section name and door id.
		string tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "rightdoor1", zzz);
		fileA1=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "rightdoor2", zzz);
		fileA2=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "rightdoor3", zzz);
		fileA3=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "rightdoor4", zzz);
		fileA4=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "rightdoor5", zzz);
		fileA5=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "rightdoor6", zzz);
		fileA6=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "leftdoor1", zzz);
		fileB1=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "leftdoor2", zzz);
		fileB2=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "leftdoor3", zzz);
		fileB3=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "leftdoor4", zzz);
		fileB4=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "leftdoor5", zzz);
		fileB5=tempDoorMudancaArqAqui;
		tempDoorMudancaArqAqui = busBaseDir+bp.ReadValue ("doors", "leftdoor6", zzz);
		fileB6=tempDoorMudancaArqAqui;

		// Path of the mod's main script. It is passed to carregaModScript on the finished bus only
		// if the file exists.
		arquivoScriptParaCarregar = busBaseDir+bp.ReadValue ("config", "scriptMain1",zzz);
		// The template string must match one of the switch cases below exactly; matching is
		// case-sensitive.
		templateBus = bp.ReadValue ("data", "template",templateBus);
		// Masses are read as doubles and narrowed to float. mass2 and mass3 are applied only when
		// the template provides a T1 or T2 rigidbody.
		mass1 = (float)bp.ReadValue ("data", "mass1",14500d);
		mass2 = (float)bp.ReadValue ("data", "mass2",14500d);
		mass3 = (float)bp.ReadValue ("data", "mass3",14500d);
		// Position and rotation come from the same posSmoke1 section through the CyveviaUtils
		// readers.
		newSmokePosition = CyveviaUtils.LePosicaoVector3 (ref bp, "posSmoke1");
		newSmokeRotation = CyveviaUtils.LeRotacaoVector3 (ref bp, "posSmoke1");//LeRotacaoVector3
		// enabled defaults to 1, so smoke stays on unless the mod explicitly sets 0.
		smokeEscEnabled = (bp.ReadValue("posSmoke1","enabled",1)==1);
		multFumaca=(float)bp.ReadValue("posSmoke1","multiplier",1d);
		// The color defaults passed here equal the initial corFumaca value, so a mod without color
		// keys keeps that color.
		corFumaca = CyveviaUtils.LeCorRGB(ref bp,"posSmoke1",0,0.1393002f,0.3014706f,0.4235294f);
		posTorneta = CyveviaUtils.LePosicaoVector3 (ref bp, "pathTurnstile1_1");
		// Unlike most flags in this method, this one is read as a bool with default false. The
		// turnstile position is therefore applied only when the mod explicitly enables it.
		temTornetaPos = bp.ReadValue("pathTurnstile1_1","enabled",false);
		jointPosAnchorT1 = CyveviaUtils.LePosicaoVector3 (ref bp, "posJoint1");
		jointPosAnchorT2 = CyveviaUtils.LePosicaoVector3 (ref bp, "posJoint2");
		// Centers of mass per body part. The T1 and T2 values are applied inside try blocks later,
		// so templates without those transforms ignore them.
		forcaGravCentroT0 = CyveviaUtils.LePosicaoVector3 (ref bp, "posCenterOfMass1");
		forcaGravCentroT1 = CyveviaUtils.LePosicaoVector3 (ref bp, "posCenterOfMass2");
		forcaGravCentroT2 = CyveviaUtils.LePosicaoVector3 (ref bp, "posCenterOfMass3");
		// Mirror cameras and the reverse camera are positioned from their own sections; only the
		// reverse camera also reads a rotation.
		left_cam_mirror_pos = CyveviaUtils.LePosicaoVector3 (ref bp, "leftMirror");
		right_cam_mirror_pos = CyveviaUtils.LePosicaoVector3 (ref bp, "rightMirror");
		middle_cam_mirror_pos = CyveviaUtils.LePosicaoVector3 (ref bp, "middleMirror");
		rear_cam_mirror_pos = CyveviaUtils.LePosicaoVector3 (ref bp, "reverseCamera");
		rear_cam_mirror_rot = CyveviaUtils.LeRotacaoVector3 (ref bp, "reverseCamera");
		posCamMotorista = CyveviaUtils.LePosicaoVector3 (ref bp, "posDriverHead");
		posCamPassageiro= CyveviaUtils.LePosicaoVector3 (ref bp, "posPassengerCam1");
		posHumanoMotorista = CyveviaUtils.LePosicaoVector3 (ref bp, "posDriverHumanoid");

		// The ticket taker is placed only when enabled equals 1. Its position and rotation are
		// read either way.
		temCobradorPosicionado = (bp.ReadValue("posTicketTakerHumanoid","enabled",0)==1);
		posHumanoCobrador = CyveviaUtils.LePosicaoVector3(ref bp, "posTicketTakerHumanoid");
		rotHumanoCobrador = CyveviaUtils.LeRotacaoVector3(ref bp, "posTicketTakerHumanoid");

		// Each collision section gives a center through LePosicaoVector3 and a size through
		// LeTamanhoVector3.
		posCol0 = CyveviaUtils.LePosicaoVector3(ref bp, "collision1");
		scaleCol0 = CyveviaUtils.LeTamanhoVector3(ref bp,"collision1");

		posCol1 = CyveviaUtils.LePosicaoVector3(ref bp, "collision2");
		scaleCol1 = CyveviaUtils.LeTamanhoVector3(ref bp,"collision2");

		posCol2 = CyveviaUtils.LePosicaoVector3(ref bp, "collision3");
		scaleCol2 = CyveviaUtils.LeTamanhoVector3(ref bp,"collision3");

		// Light-state textures are paths under the textures folder. They are loaded later with
		// CarregaTextura; only the three multiplex textures are checked with File.Exists first.
		FiletxCockpitOn = filestexturesFolder+bp.ReadValue ("specialTextures", "cockpitLightsOn", zzz);
		FileCockpitBackgroundOn = filestexturesFolder+bp.ReadValue ("specialTextures", "cockpitBackgroundOn", zzz);
		FiletxPointersOn = filestexturesFolder+bp.ReadValue ("specialTextures", "pointersLightsOn", zzz);
		FiletxExternalOn = filestexturesFolder+bp.ReadValue ("specialTextures", "externalLightsOn", zzz);
		FiletxInternalOn = filestexturesFolder+bp.ReadValue ("specialTextures", "internalLightsOn", zzz);
		FiletxStopRequestOn = filestexturesFolder+bp.ReadValue ("specialTextures", "stopRequestLightsOn", zzz);
		FiletxPassengerOn = filestexturesFolder+bp.ReadValue ("specialTextures", "passengerLightsOn", zzz);
		FiletxMultiplexOff = filestexturesFolder+bp.ReadValue ("specialTextures", "multiplexOff", zzz);
		FiletxMultiplexOn = filestexturesFolder+bp.ReadValue ("specialTextures", "multiplexOn", zzz);
		FiletxMultiplexActive = filestexturesFolder+bp.ReadValue ("specialTextures", "multiplexActive", zzz);
		FiletxParticleSmoke1 = filestexturesFolder+bp.ReadValue ("specialTextures", "particleSystemSmoke1", zzz);
		// The automatic-gear button texture is stored in texBotoesCambio after the wheels are set
		// up.
		FiletAutoGearOn=filestexturesFolder+bp.ReadValue ("specialTextures", "autoGearOn", zzz);

		//materiais reflexivos
		reflexos001 = new Vector2 ((float)bp.ReadValue ("ref001","metallic",0.8),(float)bp.ReadValue ("ref001","glossiness",0.9));
		// Each reflexos field packs metallic in x and glossiness in y for one reflective slot,
		// defaulting to 0.8 and 0.9. All ten are set before any model is imported.
		reflexos002 = new Vector2 ((float)bp.ReadValue ("ref002","metallic",0.8),(float)bp.ReadValue ("ref002","glossiness",0.9));
		reflexos003 = new Vector2 ((float)bp.ReadValue ("ref003","metallic",0.8),(float)bp.ReadValue ("ref003","glossiness",0.9));
		reflexos004 = new Vector2 ((float)bp.ReadValue ("ref004","metallic",0.8),(float)bp.ReadValue ("ref004","glossiness",0.9));
		reflexos005 = new Vector2 ((float)bp.ReadValue ("ref005","metallic",0.8),(float)bp.ReadValue ("ref005","glossiness",0.9));
		reflexos006 = new Vector2 ((float)bp.ReadValue ("ref006","metallic",0.8),(float)bp.ReadValue ("ref006","glossiness",0.9));
		reflexos007 = new Vector2 ((float)bp.ReadValue ("ref007","metallic",0.8),(float)bp.ReadValue ("ref007","glossiness",0.9));
		reflexos008 = new Vector2 ((float)bp.ReadValue ("ref008","metallic",0.8),(float)bp.ReadValue ("ref008","glossiness",0.9));
		reflexos009 = new Vector2 ((float)bp.ReadValue ("ref009","metallic",0.8),(float)bp.ReadValue ("ref009","glossiness",0.9));
		reflexos010 = new Vector2 ((float)bp.ReadValue ("ref010","metallic",0.8),(float)bp.ReadValue ("ref010","glossiness",0.9));

		// Ten glass definitions are built by CriaNewGlass1 from sections glass001 to glass010,
		// also before the models are imported.
		newGlass1 = CriaNewGlass1(ref bp,"glass001");
		newGlass2 = CriaNewGlass1(ref bp,"glass002");
		newGlass3 = CriaNewGlass1(ref bp,"glass003");
		newGlass4 = CriaNewGlass1(ref bp,"glass004");
		newGlass5 = CriaNewGlass1(ref bp,"glass005");
		newGlass6 = CriaNewGlass1(ref bp,"glass006");
		newGlass7 = CriaNewGlass1(ref bp,"glass007");
		newGlass8 = CriaNewGlass1(ref bp,"glass008");
		newGlass9 = CriaNewGlass1(ref bp,"glass009");
		newGlass10 = CriaNewGlass1(ref bp,"glass010");

		// temCapRegeRevers marks the templates treated as extra content. The 8x2 variants, the
		// articulated, biarticulated and truck templates set it; the 4x2, 4x2_forward, 4x4 and 6x2
		// ones do not.
		bool temCapRegeRevers = false;

		//instancia a base do template escolhido
		switch (templateBus) {
		// Each case instantiates a template prefab from Resources, takes its SetupModsCyveviaBus,
		// and records the articulation flags and the wheel count per side. An unrecognised
		// template matches no case, so baseDoBus1 and the other fields keep whatever they held
		// before this call.
		case "4x2":
			// 4x2 is the rigid two-position base and is not counted as extra content.
			baseDoBus1 = Instantiate(Resources.Load ("baseBusMod4x2", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=false;
			ehBiarticulado=false;
			qtdePneus = 2;
			temCapRegeRevers=false;
			break;
		// The forward-drive variant differs from 4x2 only in the prefab it loads.
		case "4x2_forward":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusMod4x2forwarddrive", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=false;
			ehBiarticulado=false;
			qtdePneus = 2;
			temCapRegeRevers=false;
			break;
		case "4x4":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusMod4x4", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=false;
			ehBiarticulado=false;
			qtdePneus = 2;
			temCapRegeRevers=false;
			break;
		// Three wheel positions per side. The nodirectional variant below has the same counts and
		// differs only in its prefab.
		case "6x2":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusMod6x2", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=false;
			ehBiarticulado=false;
			qtdePneus = 3;
			temCapRegeRevers=false;
			break;
		case "6x2_nodirectional":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusMod6x2semdirecional", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=false;
			ehBiarticulado=false;
			qtdePneus = 3;
			temCapRegeRevers=false;
			break;
		// Four wheel positions per side, and the first template in this switch counted as extra
		// content.
		case "8x2":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusMod8x2", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=false;
			ehBiarticulado=false;
			qtdePneus = 4;
			temCapRegeRevers=true;
			break;
		case "8x2_nodirectional":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusMod8x2semdirecional", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=false;
			ehBiarticulado=false;
			qtdePneus = 4;
			temCapRegeRevers=true;
			break;
		// Articulated templates set ehArticulado. That flag later enables the T1 rigidbody,
		// lights, aero surfaces, mass, collider, seat holders and vehicle controller.
		case "articulated_puller":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModArticPuller", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 3;
			temCapRegeRevers=true;
			break;
		case "articulated_pusher":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModArticPusher", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 3;
			temCapRegeRevers=true;
			break;
		// The double-pusher articulated template uses four wheel positions per side, one more than
		// the other articulated ones.
		case "articulated_pusher_double":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModArticUDA", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 4;
			temCapRegeRevers=true;
			break;
		// Only this template sets ehBiarticulado, which enables the T2 setup in addition to T1.
		case "biarticulated":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModBiartic", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=true;
			qtdePneus = 4;
			temCapRegeRevers=true;
			break;
		// Truck templates also set ehArticulado, so their second body uses the T1 root. Their
		// wheel counts per side range from 4 to 6.
		case "truck_4x2_2":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModCarreta4x2_2eixost1", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 4;
			temCapRegeRevers=true;
			break;
		case "truck_4x2_3":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModCarreta4x2_3eixost1", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 5;
			temCapRegeRevers=true;
			break;
		case "truck_6x2_2":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModCarreta6x2_2eixost1", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 5;
			temCapRegeRevers=true;
			break;
		case "truck_6x2_3":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModCarreta6x2_3eixost1", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 6;
			temCapRegeRevers=true;
			break;
		case "truck_6x4_2":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModCarreta6x4_2eixost1", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 5;
			temCapRegeRevers=true;
			break;
		case "truck_6x4_3":
			baseDoBus1 = Instantiate(Resources.Load ("baseBusModCarreta6x4_3eixost1", typeof(GameObject))) as GameObject;
			scriptSetupMods = baseDoBus1.GetComponent<SetupModsCyveviaBus>();
			ehArticulado=true;
			ehBiarticulado=false;
			qtdePneus = 6;
			temCapRegeRevers=true;
			break;
		}

		// The access check decides two things here: which log line is written, and whether the
		// demo audio prefab is spawned. Loading continues in both cases.
		bool usuarioOuTemColaborador = ProtonConstantes.podeUsarOnibusBloqueados();
		bool podeContinuarCarregando = false;
		// The if/else below replaces this value, so the final flag depends only on
		// usuarioOuTemColaborador.
		if(usuarioOuTemColaborador || !temCapRegeRevers) podeContinuarCarregando = true;
		if(usuarioOuTemColaborador) {
			//tem acesso
			if(Zebug.Zebugar) Zebug.Log("Vai carregar recurso de colaborador: OK");
			podeContinuarCarregando=true;
		}else{
			if(Zebug.Zebugar) Zebug.Log("Recurso extra apenas para colaboradores!");
			podeContinuarCarregando=false;
		}
		// DesativaMsgDeTeste runs in both branches. Only the denied branch also instantiates
		// audioDemo, and only when ProtonConstantes reports more than 2 GB of RAM or a PC.
		if(podeContinuarCarregando){
			CyveviaMobileControls.instance.DesativaMsgDeTeste();
		}else{
			CyveviaMobileControls.instance.DesativaMsgDeTeste();
			if(ProtonConstantes.TemMaisde2GBdeRAMOuEhPC()) Instantiate(Resources.Load ("audioDemo"));
		}


		// A null base ends the load with null. Unlike the earlier failures, this path does not
		// change scene.
		if(baseDoBus1==null){
			if (Zebug.Zebugar) Zebug.LogError ("Nao achou a base do bus na pasta resources!");
			return null;
		}

		// The root is renamed to the bus id.
		baseDoBus1.name = idDoBus;//nome da base

		// scriptCyveviaControlesBusProsSons keeps the same controller reference for sound helpers
		// created later, such as the articulation scrape trigger.
		Cyvevia.CYVEVIAControlesBus scriptCyveviaCtrlBus = baseDoBus1.GetComponent<Cyvevia.CYVEVIAControlesBus> ();
		scriptCyveviaControlesBusProsSons = scriptCyveviaCtrlBus;//script com o Awake rodando

		CYVEVIACtrlPortasPeds scriptCtlPortas = baseDoBus1.GetComponent<CYVEVIACtrlPortasPeds> ();
		// rb1 is the base body. rb2 and rb3 stay null unless the template is articulated or
		// biarticulated and exposes rootT1Tech or rootT2Tech.
		Rigidbody rb1 = baseDoBus1.GetComponent<Rigidbody> ();
		Rigidbody rb2=null;
		if(ehArticulado){
			// If any lookup in this block throws, the assignments after it are skipped, and the
			// controller keeps its template values for those T1 lights.
			try{
				rb2 = scriptSetupMods.rootT1Tech.gameObject.GetComponent<Rigidbody>();
				scriptCyveviaCtrlBus.objluzFarolAltoT1 = scriptSetupMods.parentFarolAltoT1.gameObject;
				scriptCyveviaCtrlBus.objluzFarolBaixoT1 = scriptSetupMods.parentFarolBaixoT1.gameObject;
				scriptCyveviaCtrlBus.objluzSetaEsquerdaT1 = scriptSetupMods.parentSetaEsquerdaT1.gameObject;
				scriptCyveviaCtrlBus.objluzSetaDireitaT1 = scriptSetupMods.parentSetaDireitaT1.gameObject;
				scriptCyveviaCtrlBus.objluzReT1 = scriptSetupMods.parentReT1.gameObject;
				scriptCyveviaCtrlBus.objluzFreioT1 = scriptSetupMods.parentFreioT1.gameObject;
			}catch{}
		}
		Rigidbody rb3=null;
		if(ehBiarticulado){
			try{
				// This block follows the same pattern for the second trailing section and runs
				// only when ehBiarticulado is set.
				rb3 = scriptSetupMods.rootT2Tech.gameObject.GetComponent<Rigidbody>();
				scriptCyveviaCtrlBus.objluzFarolAltoT2 = scriptSetupMods.parentFarolAltoT2.gameObject;
				scriptCyveviaCtrlBus.objluzFarolBaixoT2 = scriptSetupMods.parentFarolBaixoT2.gameObject;
				scriptCyveviaCtrlBus.objluzSetaEsquerdaT2 = scriptSetupMods.parentSetaEsquerdaT2.gameObject;
				scriptCyveviaCtrlBus.objluzSetaDireitaT2 = scriptSetupMods.parentSetaDireitaT2.gameObject;
				scriptCyveviaCtrlBus.objluzReT2 = scriptSetupMods.parentReT2.gameObject;
				scriptCyveviaCtrlBus.objluzFreioT2 = scriptSetupMods.parentFreioT2.gameObject;
			}catch{}
		}

		scriptCyveviaCtrlBus.ehMod = true; //nao mudar este comando
		// Imported models are parented to the controller's meshRootPrasCamadas transform, so they
		// become part of the template's hierarchy.
		Transform posNosMesh = scriptCyveviaCtrlBus.meshRootPrasCamadas.transform;
		//variaveis da animacao custom
		scriptCyveviaCtrlBus.customAnimStartOn001 = bp.ReadValue("customAnim","anim001defaultOn",0)==1 ? true : false;
		// Each custom animation starts on only when its animNNNdefaultOn key is 1. Any other
		// value, or a missing key, leaves it off.
		scriptCyveviaCtrlBus.customAnimStartOn002 = bp.ReadValue("customAnim","anim002defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn003 = bp.ReadValue("customAnim","anim003defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn004 = bp.ReadValue("customAnim","anim004defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn005 = bp.ReadValue("customAnim","anim005defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn006 = bp.ReadValue("customAnim","anim006defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn007 = bp.ReadValue("customAnim","anim007defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn008 = bp.ReadValue("customAnim","anim008defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn009 = bp.ReadValue("customAnim","anim009defaultOn",0)==1 ? true : false;
		scriptCyveviaCtrlBus.customAnimStartOn010 = bp.ReadValue("customAnim","anim010defaultOn",0)==1 ? true : false;
			
		// Aero surfaces come from numbered sections aeroSurface1_1, aeroSurface1_2, and so on, and
		// the scan stops at the first missing number. Example: sections _1 and _3 without _2
		// create only one surface.
		bool continuar = true;
		int contadorContinuar = 0;
		while(continuar){
			contadorContinuar++;
			string cdreadAS = "aeroSurface1_"+contadorContinuar.ToString();
			try{
				if(bp.IsSectionExists(cdreadAS)){
					// Each surface is a new child of the base, positioned from its section and
					// bound to rb1, with drag defaulting to 0.1 and downforce to 0.4.
					GameObject gCriadoAS = new GameObject();
					gCriadoAS.name = cdreadAS;
					gCriadoAS.transform.SetParent (baseDoBus1.transform);
					Vector3 newPosAS = CyveviaUtils.LePosicaoVector3 (ref bp,cdreadAS);
					gCriadoAS.transform.localPosition = newPosAS;
					CyveviaVPAeroSurface cyveviaASt0 = gCriadoAS.AddComponent<CyveviaVPAeroSurface> ();
					cyveviaASt0.rb=rb1;
					cyveviaASt0.dragCoefficient = (float)bp.ReadValue(cdreadAS,"drag",0.1);
					cyveviaASt0.downforceCoefficient = (float)bp.ReadValue(cdreadAS,"downforce",0.4);
				}else{
					continuar=false;
				}
			}catch{
				// Any exception ends the scan instead of skipping on to the next number.
				continuar = false;
			}
		}//volta no while

		// The second set, aeroSurface2_N, is attached to the T1 root and to rb2. On rigid
		// templates rb2 is still null at this point.
		bool continuar1 = true;
		int contadorContinuar1 = 0;
		while(continuar1){
			contadorContinuar1++;
			string cdreadAS1 = "aeroSurface2_"+contadorContinuar1.ToString();
			try{
				if(bp.IsSectionExists(cdreadAS1)){
					GameObject gCriadoAS1 = new GameObject();
					gCriadoAS1.name = cdreadAS1;
					gCriadoAS1.transform.SetParent (scriptSetupMods.rootT1Tech);
					Vector3 newPosAS1 = CyveviaUtils.LePosicaoVector3 (ref bp,cdreadAS1);
					gCriadoAS1.transform.localPosition = newPosAS1;
					CyveviaVPAeroSurface cyveviaASt1 = gCriadoAS1.AddComponent<CyveviaVPAeroSurface> ();
					cyveviaASt1.rb=rb2;
					cyveviaASt1.dragCoefficient = (float)bp.ReadValue(cdreadAS1,"drag",0.1);
					cyveviaASt1.downforceCoefficient = (float)bp.ReadValue(cdreadAS1,"downforce",0.4);
				}else{
					continuar1=false;
				}
			}catch{
				continuar1 = false;
			}
		}

		// The third set, aeroSurface3_N, is attached to the T2 root and to rb3.
		bool continuar2 = true;
		int contadorContinuar2 = 0;
		while(continuar2){
			contadorContinuar2++;
			string cdreadAS2 = "aeroSurface3_"+contadorContinuar2.ToString();
			try{
				if(bp.IsSectionExists(cdreadAS2)){
					GameObject gCriadoAS2 = new GameObject();
					gCriadoAS2.name = cdreadAS2;
					gCriadoAS2.transform.SetParent (scriptSetupMods.rootT2Tech);
					Vector3 newPosAS2 = CyveviaUtils.LePosicaoVector3 (ref bp,cdreadAS2);
					gCriadoAS2.transform.localPosition = newPosAS2;
					CyveviaVPAeroSurface cyveviaASt2 = gCriadoAS2.AddComponent<CyveviaVPAeroSurface> ();
					cyveviaASt2.rb=rb3;
					cyveviaASt2.dragCoefficient = (float)bp.ReadValue(cdreadAS2,"drag",0.1);
					cyveviaASt2.downforceCoefficient = (float)bp.ReadValue(cdreadAS2,"downforce",0.4);
				}else{
					continuar2=false;
				}
			}catch{
				continuar2 = false;
			}
		}
				
		// The controller's complaint speed band defaults to 70 and 20.
		scriptCyveviaCtrlBus.maxSpeedToComplain = (float)bp.ReadValue("extras","maxSpeedToComplain",70d);
		scriptCyveviaCtrlBus.minSpeedToComplain = (float)bp.ReadValue("extras","minSpeedToComplain",20d);

		// Dashboard button cameras come from command_camera_1, command_camera_2, and so on. Each
		// gets a position and an Euler rotation local to the base.
		List<Transform> transformsctcmds = new List<Transform>();
		bool continuar3 = true;
		int contadorContinuar3 = 0;
		while(continuar3){
			contadorContinuar3++;
			string cdreadCC = "command_camera_"+contadorContinuar3.ToString();
			try{
				if(bp.IsSectionExists(cdreadCC)){
					GameObject gCriadoCC = new GameObject ();
					gCriadoCC.name =  cdreadCC;
					gCriadoCC.transform.SetParent (baseDoBus1.transform);
					Vector3 newPosCC = CyveviaUtils.LePosicaoVector3 (ref bp,cdreadCC);
					Vector3 newRotCC = CyveviaUtils.LeRotacaoVector3 (ref bp, cdreadCC);
					gCriadoCC.transform.localPosition = newPosCC;
					gCriadoCC.transform.localRotation = Quaternion.Euler (newRotCC);
					transformsctcmds.Add (gCriadoCC.transform);
				}else{
					continuar3=false;
				}
			}catch{
				continuar3 = false;
			}
		}//volta no while
		// The array is replaced only if at least one section was found, so a mod without these
		// sections keeps the template's button camera positions.
		if(transformsctcmds.Count>0){
			scriptCyveviaCtrlBus.posicaoCamBotoesPainel = transformsctcmds.ToArray();
		}

		//carrega o dotmatrix de ar condicionado se preciso
		try{
		// ehPraConfigurarArCondicionado is a field, and the lights, sounds and child loop below
		// check it again. Reading it inside this try means an exception leaves it at its previous
		// value.
		ehPraConfigurarArCondicionado = (bp.ReadValue("air_conditioner","enabled",0)==1);
		if(ehPraConfigurarArCondicionado){
			// The dot-matrix prefab is placed at the base origin. Its inner display object then
			// gets position, rotation and scale from the air_conditioner section.
			GameObject matrixAr = Instantiate (Resources.Load("basesModsBus/dotMatrixArCondicionado", typeof(GameObject))) as GameObject;
			if(matrixAr!=null){
				try{
					matrixAr.transform.SetParent (baseDoBus1.transform);
					matrixAr.transform.localPosition = Vector3.zero;
					CyveviaDotMatrix scriptDotMatrixAr = matrixAr.GetComponent<CyveviaDotMatrix>();
					scriptDotMatrixAr.scriptCtrlsBus = scriptCyveviaCtrlBus;
					scriptDotMatrixAr.objMatrixAr.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref bp,"air_conditioner");
					scriptDotMatrixAr.objMatrixAr.transform.localRotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref bp,"air_conditioner"));
					scriptDotMatrixAr.objMatrixAr.transform.localScale = CyveviaUtils.LeScaleVector3(ref bp,"air_conditioner");
					Display_Sprite script_displayAr = scriptDotMatrixAr.objMatrixAr.GetComponent<Display_Sprite>();
					// Display colors: index 1 uses air_conditioner_screen_on with default
					// (1,0,0,1), and index 0 uses air_conditioner_screen_off with default
					// (0.25,0,0,0.75).
					script_displayAr.SetColor(1,CyveviaUtils.LeCorRGB(ref bp,"air_conditioner_screen_on",1,0,0,1));
					script_displayAr.SetColor(0,CyveviaUtils.LeCorRGB(ref bp,"air_conditioner_screen_off",0.25f,0,0,0.75f));
				}catch{
				}
			}
		}
		}catch{}

		//abre o letreiro
		try{
			// The route canvas is created only when route_panel/enabled is 1. Its transform comes
			// from the route_panel section; the zero position set first is overwritten on the next
			// line.
			if(bp.ReadValue("route_panel","enabled",0)==1){
				GameObject itnCnv = Instantiate (Resources.Load("basesModsBus/CanvasItinerarioCyvevia", typeof(GameObject))) as GameObject;
				if(itnCnv!=null){
					try{
						itnCnv.transform.SetParent (baseDoBus1.transform);
						itnCnv.transform.localPosition = Vector3.zero;
						itnCnv.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref bp,"route_panel");
						itnCnv.transform.localRotation = Quaternion.Euler(CyveviaUtils.LeRotacaoVector3(ref bp,"route_panel"));
						itnCnv.transform.localScale = CyveviaUtils.LeScaleVector3(ref bp,"route_panel");
					}catch{
						if (Zebug.Zebugar) Zebug.LogError ("Erro ao carregar o canvas do painel do letreiro no try");
					}
				}else{
					if (Zebug.Zebugar) Zebug.LogError ("Erro ao carregar o canvas do painel do letreiro");
				}
			}
		}catch{}

		// The main INI is closed here. Everything still needed from it has already been copied
		// into locals or fields.
		bp.Close ();

		// The selected skin INI lists up to ten texture files, skin001 to skin010. Each is
		// relative to the skins folder and is loaded only if its file exists.
		try{
			if (Zebug.Zebugar) Zebug.Log ("Tentando carregar skins: " + skinAtual);
			if (File.Exists (skinAtual)) { 
				if (Zebug.Zebugar) Zebug.Log ("Carregando skins: " + skinAtual);
				// The parser is reused for the skin INI and closed at the end of the block, or in
				// the catch.
				bp.Open (skinAtual);
				string caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin001",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk1, ref temSk1, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin002",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk2, ref temSk2, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin003",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk3, ref temSk3, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin004",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk4, ref temSk4, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin005",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk5, ref temSk5, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin006",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk6, ref temSk6, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin007",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk7, ref temSk7, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin008",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk8, ref temSk8, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin009",zzz);
				if (File.Exists (caminhoskin)) {
					CarregaSkinAgora (ref sk9, ref temSk9, caminhoskin);
				}
				caminhoskin = skinsFolder + bp.ReadValue ("skin", "skin010",zzz);
				if (File.Exists (caminhoskin)) {
					// skin010 goes into sk0 and temSk0 rather than a tenth numbered slot.
					CarregaSkinAgora (ref sk0, ref temSk0, caminhoskin);
				}
				bp.Close ();
			}
		}catch{
			// Any failure closes the parser, and loading continues without the remaining skins.
			bp.Close ();
		}

		/// CARREGA O MODELO DO ONIBUS
		if (File.Exists (file_models1)) { //carrega o model

			// The models INI is the only source of model parts and dashboard pivot data. If it is
			// missing, no mesh is imported and the pivots and ranges keep their initial values.
			bp.Open (file_models1);
			// TexturePath is static on the importer, so it must be set before the first import for
			// textures to resolve from this mod's folder.
			_3DSReader.TexturePath = filestexturesFolder;//diz onde as texturas estao para o importador de modelo

			bool temMaisArquivos=true;
			int contagemarquivos=1;
			// The collaborator-resource warning is cleared before the loop and raised again only
			// if a restricted model part is skipped.
			CyveviaMobileControls.mostrarAvisoRecursoDeColaborador=false;
			//pegar se pode colocar os modelos bloqueados
			bool temGoldsOuBusLivre = ProtonConstantes.podeUsarOnibusBloqueados();

			// Models are read as model1, model2, and so on from part1_3ds. The loop imports
			// modelN, then looks one index ahead and stops if that file does not exist. Example:
			// model1 and model2 exist but model3 does not, so both are imported and the loop ends.
			while (temMaisArquivos) {
				string nomeModel = "model" + contagemarquivos.ToString ();
				string meuModel = busBaseDir + bp.ReadValue ("part1_3ds", nomeModel, "zzz");
				if (Zebug.Zebugar) Zebug.Log ("Carregar 3ds: " + meuModel);
				if (File.Exists (meuModel)) {
					GameObject objetoCarregado=null;
					// The MD5 of every model file is computed and passed to scriptModBan before
					// any import of that file.
					scriptModBan.ChecaHashMD5(CyveviaUtils.CalculateMD5FromFile(meuModel));

					// The format is decided by whether the path contains the sSufixoArquivoC1 or
					// sSufixoArquivoC2 text from CyveviaMobileControls.
					bool ehFormatoMEPc1 = meuModel.Contains (CyveviaMobileControls.sSufixoArquivoC1);
					bool ehFormatoMEPc2 = meuModel.Contains (CyveviaMobileControls.sSufixoArquivoC2);

					// For a file of neither format, the importer may also write a C1 and/or C2
					// copy when the matching generate flag is on. Failures in that step are
					// ignored and do not block the import.
					if(!ehFormatoMEPc1 && !ehFormatoMEPc2 && CyveviaMobileControls.gerarModCodificadoC1){
						try{
							_3DSReader.SalvaModeloC1(meuModel);
						}catch{}
					}
					if(!ehFormatoMEPc1 && !ehFormatoMEPc2 && CyveviaMobileControls.gerarModCodificadoC2){
						try{
							_3DSReader.SalvaModeloC2(meuModel);
						}catch{}
					}

					// C1 files use Import3DS_C1. C2 files use Import3DS_C2 only with access to
					// restricted buses. Any other file uses Import3DS. Without access, a C2 part
					// becomes an empty busvazio object and the warning flag is raised, so loading
					// goes on.
					try {
						if(ehFormatoMEPc1){
							objetoCarregado = _3DSReader.Import3DS_C1(meuModel);
						}else if(ehFormatoMEPc2){
							if(temGoldsOuBusLivre){
								objetoCarregado = _3DSReader.Import3DS_C2(meuModel);
							}else{
								objetoCarregado = new GameObject("busvazio");
								CyveviaMobileControls.mostrarAvisoRecursoDeColaborador=true;
							}
						}else{
							objetoCarregado = _3DSReader.Import3DS (meuModel);
						}
					} catch(Exception ex) {
						//se o arquivo estiver corrompido
						if (Zebug.Zebugar) Zebug.LogError ("DEU RUIM AO CARREGAR O 3D: " + meuModel + " " + ex.ToString());
						objetoCarregado = null;
					}
					// A failed import, whether it returned null or threw, aborts the whole load:
					// the menu scene is loaded and null returned.
					if(objetoCarregado==null){
						if (Zebug.Zebugar) Zebug.LogError ("Nao carregou o modelo!");
						SceneManager.LoadScene (0);//retorna pra main menu
						return null;
					}
					// The part takes the template's layer and the mod's name. Its offset comes
					// from modelN_posX, modelN_posY and modelN_posZ, each defaulting to 0, with
					// identity rotation.
					objetoCarregado.transform.SetParent (posNosMesh); //"BaseDoBus"
					objetoCarregado.name = busName;
					objetoCarregado.layer = baseDoBus1.layer; //layer igual a da base principal
					Vector3 posNModelo = Vector3.zero;
					posNModelo.x = (float)bp.ReadValue ("part1_3ds", nomeModel + "_posX", 0d);
					posNModelo.y = (float)bp.ReadValue ("part1_3ds", nomeModel + "_posY", 0d);
					posNModelo.z = (float)bp.ReadValue ("part1_3ds", nomeModel + "_posZ", 0d);
					objetoCarregado.transform.localPosition = posNModelo;
					objetoCarregado.transform.localRotation = Quaternion.identity;
					//adiciona materiais reflexivos e ajeita a skin
					AjeitaShadersMateriais(ref objetoCarregado);
					// AjeitaSkin runs after the material pass for every part, using the skin slots
					// filled from the skin INI above.
					AjeitaSkin (ref objetoCarregado);
					contagemarquivos++;
					string nomeModel2 = "model" + contagemarquivos.ToString ();
					string meuModel2 = busBaseDir + bp.ReadValue ("part1_3ds", nomeModel2, "zzz");
					if (!File.Exists (meuModel2)) {
						temMaisArquivos = false;
					}
				} else {
					temMaisArquivos = false;
				}
			}

			// The steering wheel pivot position and rotation are read from the same models INI
			// while it is still open.
			posVolante = CyveviaUtils.LePosicaoVector3 (ref bp, "steering_wheel");
			posRotation = CyveviaUtils.LeRotacaoVector3 (ref bp, "steering_wheel");
			//carrega o volante + ponteiros velocidade e rpm e configura
			scriptCyveviaCtrlBus.rotateSteeringWheelOnX = bp.ReadValue ("steering_wheel", "rotate_on_X", 0) == 1;
			scriptCyveviaCtrlBus.rotateSteeringWheelOnY = bp.ReadValue ("steering_wheel", "rotate_on_Y", 0) == 1;
			scriptCyveviaCtrlBus.rotateSteeringWheelOnZ = bp.ReadValue ("steering_wheel", "rotate_on_Z", scriptCyveviaCtrlBus.rotateSteeringWheelOnZ ? 1 : 0) == 1;
			// totalTurningAngle likewise defaults to the controller's existing
			// maxGrausGiroVolante.
			scriptCyveviaCtrlBus.maxGrausGiroVolante = (float)bp.ReadValue ("steering_wheel", "totalTurningAngle", scriptCyveviaCtrlBus.maxGrausGiroVolante);
			posPointerSpeed = CyveviaUtils.LePosicaoVector3(ref bp,"speed");
			posRotationSpeed = CyveviaUtils.LeRotacaoVector3 (ref bp, "speed");
			// Pointer ranges default to the locals' initial values: 230 and 120 for speed, 230 and
			// 3010 for RPM.
			speedkmhMax = (float)bp.ReadValue("speed","maxAngle",speedkmhMax);
			maxSpeedValue = (float)bp.ReadValue("speed","maxValue",maxSpeedValue);

			posPointerRPM = CyveviaUtils.LePosicaoVector3(ref bp,"rpm");
			posRotationRPM = CyveviaUtils.LeRotacaoVector3 (ref bp, "rpm");
			maxRPMValue = (float)bp.ReadValue("rpm","maxAngle",maxRPMValue);
			maxLimitRPMValue = (float)bp.ReadValue("rpm","maxValue",maxLimitRPMValue);

			bp.Close ();
		}//termina o carregamento 3ds

		// With smoke enabled, the template's particle transform is moved, the controller receives
		// the multiplier and start color, and the particle texture is replaced when its file
		// exists.
		if(smokeEscEnabled){
			scriptSetupMods.smokeParticles.localPosition = newSmokePosition; //carrega a posicao da fumaca
			scriptSetupMods.smokeParticles.localRotation = Quaternion.Euler(newSmokeRotation); //e a rot
			scriptCyveviaCtrlBus.multiplicadorFumacaEscapamento = multFumaca; //carrega a pot
			scriptCyveviaCtrlBus.fumacaEscapamento.startColor = corFumaca; //carrega a cor
			//troca a textura se houver
			try{
				if(File.Exists(FiletxParticleSmoke1)){
					// ParticleSystemRenderer.material returns an instance, so the new texture is
					// set on that instance and then assigned back to the renderer.
					Material matCSP = scriptCyveviaCtrlBus.fumacaEscapamento.GetComponent<ParticleSystemRenderer>().material;
					matCSP.mainTexture = CyveviaUtils.CarregaTextura(FiletxParticleSmoke1,true);
					scriptCyveviaCtrlBus.fumacaEscapamento.GetComponent<ParticleSystemRenderer>().material = matCSP;
				}
			}catch{}
		}else{
			// With smoke disabled, the particle object is deactivated, the controller's particle
			// system destroyed, and its smoke animation flag cleared.
			scriptSetupMods.smokeParticles.gameObject.SetActive(false);
			try{
				Destroy(scriptCyveviaCtrlBus.fumacaEscapamento.gameObject);
			}catch{}
			scriptCyveviaCtrlBus.animarFumacaEscapamento=false;
		}
		// With the turnstile disabled, the controller's posCatraca becomes null instead of staying
		// at the template position.
		if(temTornetaPos){
			scriptCyveviaCtrlBus.posCatraca.localPosition = posTorneta;
		}else{
			scriptCyveviaCtrlBus.posCatraca=null;
		}
		// The base center of mass is set without a guard. The T1 and T2 centers and the joint
		// anchors are guarded, so templates without them pass silently.
		scriptSetupMods.CoM.localPosition = forcaGravCentroT0;
		try{
			scriptSetupMods.CoMT1.localPosition = forcaGravCentroT1;
		}catch{}
		try{
			scriptSetupMods.CoMT2.localPosition = forcaGravCentroT2;
		}catch{}
		try{
			if(scriptSetupMods.jointT1!=null){scriptSetupMods.jointT1.anchor = jointPosAnchorT1;}//configura integracao t0 e t1
		}catch{}
		try{
			if(scriptSetupMods.jointT2!=null){scriptSetupMods.jointT2.anchor = jointPosAnchorT2;}//configura integracao t1 e t2
		}catch{}
			
		// Mirror cameras, reverse camera, driver head and humanoid are placed on template
		// transforms without guards, so every template must expose them.
		scriptSetupMods.camLeftMirror.localPosition = left_cam_mirror_pos;
		scriptSetupMods.camRightMirror.localPosition = right_cam_mirror_pos;
		scriptSetupMods.camMiddleMirror.localPosition = middle_cam_mirror_pos;
		scriptSetupMods.camReverse.localPosition = rear_cam_mirror_pos;
		scriptSetupMods.camReverse.localRotation = Quaternion.Euler(rear_cam_mirror_rot);
		scriptSetupMods.posDriverHead.localPosition = posCamMotorista;
		// The head joint is created on the driver head against rb1 only when head movement is
		// enabled. usarNovoMovimentoCabeca is passed through to CriaJoint.
		if(CyveviaMobileControls.usarMovimentoDaCabeca){
			CyveviaConfiguraJointDaCabeca.CriaJoint(CyveviaMobileControls.usarNovoMovimentoCabeca,rb1,scriptSetupMods.posDriverHead.gameObject); //cria o joint da cabeca
		}

		scriptSetupMods.posPassengerCam.localPosition = posCamPassageiro;
		scriptSetupMods.posDriverHumanoid.localPosition = posHumanoMotorista;

		// The ticket taker is positioned with world eulerAngles, unlike the local values used
		// elsewhere. It is instantiated only when enabled.
		scriptCyveviaCtrlBus.temCobrador = temCobradorPosicionado;
		if(scriptCyveviaCtrlBus.temCobrador){
			scriptSetupMods.posTicketTakerHumanoid.localPosition = posHumanoCobrador;
			scriptSetupMods.posTicketTakerHumanoid.eulerAngles = rotHumanoCobrador;
			scriptCyveviaCtrlBus.posCobrador = scriptSetupMods.posTicketTakerHumanoid;
			scriptCyveviaCtrlBus.InstanciaCobrador();
		}

		// The lights INI holds flat-texture lights by name prefix, interior point lights, and
		// headlight and reverse spotlights.
		if (File.Exists (arquivoE)) { //carrega luzes
			bp.Open (arquivoE);
			//pega informacoes de configuracao

			scriptCyveviaCtrlBus.intervaloDasSetas = (float)bp.ReadValue ("lights_settings", "blinking_speed", 0.8);
			// Each call receives a section-name prefix and a TiposDeLuz kind; the last argument is
			// null for every call here.
			CriaLuzesDeTexturaPlana (ref bp, "right_blinker_", TiposDeLuz.setaDireita, null);
			CriaLuzesDeTexturaPlana (ref bp, "left_blinker_", TiposDeLuz.setaEsquerda, null);
			CriaLuzesDeTexturaPlana (ref bp, "reverse_", TiposDeLuz.re, null);
			CriaLuzesDeTexturaPlana (ref bp, "low_beam_", TiposDeLuz.farolBaixo, null);
			CriaLuzesDeTexturaPlana (ref bp, "high_beam_", TiposDeLuz.farolAlto, null);
			CriaLuzesDeTexturaPlana (ref bp, "brake_", TiposDeLuz.freio, null);
			CriaLuzesDeTexturaPlana (ref bp, "stop_request_", TiposDeLuz.paradaSolicitada, null);
			CriaLuzesDeTexturaPlana (ref bp, "emergency_lights_", TiposDeLuz.piscaAlerta, null);
			//luz do ar
			if(ehPraConfigurarArCondicionado){
				// The air-conditioner indicator lights are created only when the main INI enabled
				// the air conditioner.
				CriaLuzesDeTexturaPlana (ref bp, "air_conditioner_on_", TiposDeLuz.arCondicionadoLigado, null);
				CriaLuzesDeTexturaPlana (ref bp, "air_conditioner_fan_", TiposDeLuz.arCondicionadoVentilador, null);
			}

			// Three interior point lights plus a combined one are configured, each with the
			// template's parent and light pair.
			ConfiguraPointLight (ref bp, "interior_light_1", scriptSetupMods.parentLuzInterna1, scriptSetupMods.luzInterna1);
			ConfiguraPointLight (ref bp, "interior_light_2", scriptSetupMods.parentLuzInterna2, scriptSetupMods.luzInterna2);
			ConfiguraPointLight (ref bp, "interior_light_3", scriptSetupMods.parentLuzInterna3, scriptSetupMods.luzInterna3);
			ConfiguraPointLight (ref bp, "interior_lights_combined", scriptSetupMods.parentLuzUnicaMobile, scriptSetupMods.luzInternaUnicaMobile);

			//pega se pode colocar os spots de lanterninhas
			bool temGoldsOuBusLivreSpots = !CyveviaMobileControls.TemLuzReal();
			// The flag passed to ConfiguraSpotLight is the negation of TemLuzReal. When TemLuzReal
			// is true, a second spotlight per group is also configured; otherwise only spotlight_1
			// of each group is.
			ConfiguraSpotLight (ref bp, "low_beam_spotlight_1", scriptSetupMods.parentFarolBaixo, temGoldsOuBusLivreSpots);
			if(!temGoldsOuBusLivreSpots) ConfiguraSpotLight (ref bp, "low_beam_spotlight_2", scriptSetupMods.parentFarolBaixo, temGoldsOuBusLivreSpots);
			ConfiguraSpotLight (ref bp, "high_beam_spotlight_1", scriptSetupMods.parentFarolAlto, temGoldsOuBusLivreSpots);
			if(!temGoldsOuBusLivreSpots) ConfiguraSpotLight (ref bp, "high_beam_spotlight_2", scriptSetupMods.parentFarolAlto, temGoldsOuBusLivreSpots);
			// The reverse spotlight is attached to the rearmost part: T2 for biarticulated
			// templates, T1 for articulated ones, the base otherwise.
			Transform qualSpotRe = scriptSetupMods.parentRe;
			if(ehBiarticulado){
				qualSpotRe = scriptSetupMods.parentReT2;
			}else if(ehArticulado){
				qualSpotRe = scriptSetupMods.parentReT1;
			}
			ConfiguraSpotLight (ref bp, "reverse_spotlight_1", qualSpotRe, temGoldsOuBusLivreSpots);
			if(!temGoldsOuBusLivreSpots) ConfiguraSpotLight (ref bp, "reverse_spotlight_2", qualSpotRe, temGoldsOuBusLivreSpots);

			// If the mod defines either headlight spotlight, the template projectors are
			// destroyed. Otherwise they are kept and moved to the projector sections.
			if (bp.IsSectionExists ("low_beam_spotlight_1") || bp.IsSectionExists ("high_beam_spotlight_1")) {
				//desativa os spot light caso tenha colocado via file .ini
				Destroy(scriptSetupMods.posProjectorFarolAlto.gameObject);
				Destroy(scriptSetupMods.posProjectorFarolBaixo.gameObject);
			} else {
				//configura a posicao do projetor dos faroes
				scriptSetupMods.posProjectorFarolAlto.localPosition = CyveviaUtils.LePosicaoVector3 (ref bp, "high_beam_projector");
				scriptSetupMods.posProjectorFarolBaixo.localPosition = CyveviaUtils.LePosicaoVector3 (ref bp, "low_beam_projector");
			}

			bp.Close ();
		} //termina carregamento do luzes


		//pega os scripts VP Vehicle Controller
		scriptVPVehicle = baseDoBus1.GetComponent<VPVehicleController>();
		// The trailing-part controllers are reset first, so a previous load does not leave them
		// set, and are looked up only for articulated templates.
		scriptVPVehicleT1 = null;
		scriptVPVehicleT2 = null;
		if(ehArticulado){
			try{
				scriptVPVehicleT1 = scriptSetupMods.rootT1Tech.gameObject.GetComponent<VPVehicleController>();
			}catch{}
		}
		if(ehBiarticulado){
			try{
				scriptVPVehicleT2 = scriptSetupMods.rootT2Tech.gameObject.GetComponent<VPVehicleController>();
			}catch{}
		}
			
		// Masses and box colliders are set per body part; T1 and T2 are set only when their
		// rigidbody was found.
		rb1.mass = mass1; //carrega a massa do bus t0
		BoxCollider bxcl1 = baseDoBus1.GetComponent<BoxCollider>();
		bxcl1.center = posCol0;
		bxcl1.size = scaleCol0;
		if(ehArticulado) {
			try{
				if (rb2 != null) { //carrega a massa do bus t1
					rb2.mass = mass2;
					BoxCollider bxcl2 = scriptSetupMods.rootT1Tech.gameObject.GetComponent<BoxCollider>();
					bxcl2.center = posCol1;
					bxcl2.size = scaleCol1;
				}
			}catch{}
		}
		if(ehBiarticulado) {
			try{
				if (rb3 != null) { //carrega a massa do bus t2
					rb3.mass = mass3;
					BoxCollider bxcl3 = scriptSetupMods.rootT2Tech.gameObject.GetComponent<BoxCollider>();
					bxcl3.center = posCol2;
					bxcl3.size = scaleCol2;
				}
			}catch{}
		}
		//Inicia as configuracoes do motor
		bool abriuMotorAutomatico = false;
		// The global usarBusManual setting picks the manual or the automatic engine file, and
		// ehCambioManual follows that choice. abriuMotorAutomatico means that either file was
		// opened.
		try{
			if (CyveviaMobileControls.usarBusManual) {
				if (File.Exists (arquivoD)) {
					bp.Open (arquivoD);
					scriptCyveviaCtrlBus.ehCambioManual = true;
					abriuMotorAutomatico = true;
				}
			} else {
				if (File.Exists (arquivoC)) {
					bp.Open (arquivoC);
					scriptCyveviaCtrlBus.ehCambioManual = false;
					abriuMotorAutomatico = true;
				}
			}
		}catch{
			abriuMotorAutomatico = false;
		}
		// The same open engine INI configures the base controller and, when present, the T1 and T2
		// controllers, and is then closed once.
		if (abriuMotorAutomatico) {
			if(Zebug.Zebugar) Zebug.Log ("vai configurar o motor...");
			ConfiguraMotorAgora(scriptVPVehicle,ref bp);
			if(ehArticulado && scriptVPVehicleT1!=null) ConfiguraMotorAgora(scriptVPVehicleT1,ref bp);
			if(ehBiarticulado && scriptVPVehicleT2!=null) ConfiguraMotorAgora(scriptVPVehicleT2,ref bp);
			bp.Close ();
		}

		// Sections leftwheelN and rightwheelN are configured for N from 1 to qtdePneus into the
		// template's matching collider and parent fields. Example: 6x2 has qtdePneus 3, so six
		// wheels are configured. A count outside 2 to 6 configures none.
		if (File.Exists (arquivoF)) { //carrega as rodas
			bp.Open (arquivoF);
			switch (qtdePneus) {
			case 2:
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel1, ref bp, "leftwheel1", scriptSetupMods.parentLeftWheel1);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel2, ref bp, "leftwheel2", scriptSetupMods.parentLeftWheel2);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel1, ref bp, "rightwheel1", scriptSetupMods.parentRightWheel1);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel2, ref bp, "rightwheel2", scriptSetupMods.parentRightWheel2);
				break;
			case 3:
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel1, ref bp, "leftwheel1", scriptSetupMods.parentLeftWheel1);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel2, ref bp, "leftwheel2", scriptSetupMods.parentLeftWheel2);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel3, ref bp, "leftwheel3", scriptSetupMods.parentLeftWheel3);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel1, ref bp, "rightwheel1", scriptSetupMods.parentRightWheel1);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel2, ref bp, "rightwheel2", scriptSetupMods.parentRightWheel2);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel3, ref bp, "rightwheel3", scriptSetupMods.parentRightWheel3);
				break;
			case 4:
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel1, ref bp, "leftwheel1", scriptSetupMods.parentLeftWheel1);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel2, ref bp, "leftwheel2", scriptSetupMods.parentLeftWheel2);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel3, ref bp, "leftwheel3", scriptSetupMods.parentLeftWheel3);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel4, ref bp, "leftwheel4", scriptSetupMods.parentLeftWheel4);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel1, ref bp, "rightwheel1", scriptSetupMods.parentRightWheel1);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel2, ref bp, "rightwheel2", scriptSetupMods.parentRightWheel2);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel3, ref bp, "rightwheel3", scriptSetupMods.parentRightWheel3);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel4, ref bp, "rightwheel4", scriptSetupMods.parentRightWheel4);
				break;
			case 5:
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel1, ref bp, "leftwheel1", scriptSetupMods.parentLeftWheel1);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel2, ref bp, "leftwheel2", scriptSetupMods.parentLeftWheel2);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel3, ref bp, "leftwheel3", scriptSetupMods.parentLeftWheel3);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel4, ref bp, "leftwheel4", scriptSetupMods.parentLeftWheel4);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel5, ref bp, "leftwheel5", scriptSetupMods.parentLeftWheel5);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel1, ref bp, "rightwheel1", scriptSetupMods.parentRightWheel1);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel2, ref bp, "rightwheel2", scriptSetupMods.parentRightWheel2);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel3, ref bp, "rightwheel3", scriptSetupMods.parentRightWheel3);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel4, ref bp, "rightwheel4", scriptSetupMods.parentRightWheel4);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel5, ref bp, "rightwheel5", scriptSetupMods.parentRightWheel5);
				break;
			case 6:
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel1, ref bp, "leftwheel1", scriptSetupMods.parentLeftWheel1);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel2, ref bp, "leftwheel2", scriptSetupMods.parentLeftWheel2);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel3, ref bp, "leftwheel3", scriptSetupMods.parentLeftWheel3);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel4, ref bp, "leftwheel4", scriptSetupMods.parentLeftWheel4);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel5, ref bp, "leftwheel5", scriptSetupMods.parentLeftWheel5);
				ConfiguraRoda (ref scriptSetupMods.clLeftWheel6, ref bp, "leftwheel6", scriptSetupMods.parentLeftWheel6);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel1, ref bp, "rightwheel1", scriptSetupMods.parentRightWheel1);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel2, ref bp, "rightwheel2", scriptSetupMods.parentRightWheel2);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel3, ref bp, "rightwheel3", scriptSetupMods.parentRightWheel3);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel4, ref bp, "rightwheel4", scriptSetupMods.parentRightWheel4);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel5, ref bp, "rightwheel5", scriptSetupMods.parentRightWheel5);
				ConfiguraRoda (ref scriptSetupMods.clRightWheel6, ref bp, "rightwheel6", scriptSetupMods.parentRightWheel6);
				break;
			}

			bp.Close ();
		} //termina carregmento das rodas

		//Atualiza materiais 
		scriptCyveviaCtrlBus.imgPainelAceso = CyveviaUtils.CarregaTextura (FiletxCockpitOn,true);
		// The cockpit background falls back to the cockpit-lights texture when its own file does
		// not load.
		scriptCyveviaCtrlBus.imgFundoPainelAceso = CyveviaUtils.CarregaTextura (FileCockpitBackgroundOn,true);
		try{
			if(scriptCyveviaCtrlBus.imgFundoPainelAceso==null){
				scriptCyveviaCtrlBus.imgFundoPainelAceso = scriptCyveviaCtrlBus.imgPainelAceso;
			}
		}catch{
		}
		// The remaining light-state textures are loaded without existence checks; CarregaTextura
		// receives each composed path as it is.
		scriptCyveviaCtrlBus.imgPonteirosAcesos = CyveviaUtils.CarregaTextura (FiletxPointersOn,true);
		scriptCyveviaCtrlBus.texLanternasExtAcesas = CyveviaUtils.CarregaTextura (FiletxExternalOn,true);
		scriptCyveviaCtrlBus.imgInteriorAceso = CyveviaUtils.CarregaTextura (FiletxInternalOn,true);
		scriptCyveviaCtrlBus.imgParadaSolicitadaAcesa = CyveviaUtils.CarregaTextura (FiletxStopRequestOn,true);
		scriptCyveviaCtrlBus.texLampadasAcesa = CyveviaUtils.CarregaTextura (FiletxPassengerOn,true);
		scriptCyveviaCtrlBus.texBotoesCambio = CyveviaUtils.CarregaTextura (FiletAutoGearOn,true);
		// The route-sign component is fetched here and filled in the child loop from display
		// meshes.
		TrocaItinerario scriptTrocaLetreiro = baseDoBus1.GetComponent<TrocaItinerario>();

		//Le as informacoes dos sons
		try{
			// For the sounds INI, a sound manager child of the base is created, linked to the
			// controller, and the realistic sound script switched on. max_rpm defaults to 3000. An
			// exception anywhere in this block ends the remaining sound setup.
			if (File.Exists (fileSom1)) {
				bp.Open (fileSom1);
				objSomManager = new GameObject ();
				objSomManager.name = "SomMotorManager";
				objSomManager.transform.SetParent (baseDoBus1.transform);
				objSomManager.transform.localPosition = Vector3.zero;
				objSomManager.transform.localRotation = Quaternion.identity;
				CyveviaSomMotorManager manager = objSomManager.AddComponent<CyveviaSomMotorManager> ();
				manager.maxRPMLimit = (float)bp.ReadValue ("sound_manager", "max_rpm", 3000d);

				scriptCyveviaCtrlBus.scriptRES = manager;
				scriptCyveviaCtrlBus.useRealisticSoundScript = true;

				// engine_location is the shared default position for engine sounds and the engine
				// on/off sounds, and is also kept in posicaoSomMotorProSom.
				Vector3 newPosSmokeSomA = CyveviaUtils.LePosicaoVector3 (ref bp, "engine_location");
				posicaoSomMotorProSom = newPosSmokeSomA;
				try{
					bool temMaisSons=true;
					int contadorSons=0;
					// Engine sounds are read from sound1, sound2, and so on until a section is
					// missing. A section whose file does not exist is skipped, but the scan
					// continues.
					while(temMaisSons){
						contadorSons++;
						string cdreadS = "sound"+contadorSons.ToString();
						try{
							if(bp.IsSectionExists(cdreadS)){
								string newFileSom = busBaseDir + bp.ReadValue (cdreadS, "file", "zzz");
								if (File.Exists (newFileSom)) {
									GameObject gCriadoSom = new GameObject ();
									gCriadoSom.name =  cdreadS;
									int articulatedPartI = bp.ReadValue(cdreadS, "articulated_part",1);
									// articulated_part picks the parent: 1 is the sound manager, 2
									// the T1 root, 3 the T2 root. Any other value leaves the
									// object without a parent.
									switch(articulatedPartI){
									case 1:
										gCriadoSom.transform.SetParent (objSomManager.transform);
										break;
									case 2:
										gCriadoSom.transform.SetParent (scriptSetupMods.rootT1Tech);
										break;
									case 3:
										gCriadoSom.transform.SetParent (scriptSetupMods.rootT2Tech);
										break;
									}
									// usePosEngine defaults to true, so a sound sits at
									// engine_location unless its section sets it false and
									// supplies its own position.
									if(bp.ReadValue(cdreadS, "usePosEngine",true)){
										gCriadoSom.transform.localPosition = newPosSmokeSomA;
									}else{
										gCriadoSom.transform.localPosition = CyveviaUtils.LePosicaoVector3 (ref bp,cdreadS);
									}
									gCriadoSom.transform.localRotation = Quaternion.identity;
									CyveviaSomMotor motorReal1 = gCriadoSom.AddComponent<CyveviaSomMotor> ();
									motorReal1.somMng = manager;
									// Each engine sound references the shared manager and loads
									// its clip from the section's file.
									motorReal1.onClip = CyveviaUtils.CarregaSom (newFileSom);
									// whenToPlay maps to the CyveviaSomMotor enum by exact name.
									// An unknown value leaves typeCam at the component's default.
									string ctrlWhenToPlay = bp.ReadValue(cdreadS, "whenToPlay", "allCams");
									switch (ctrlWhenToPlay) {
									case "allCams":
										motorReal1.typeCam = CyveviaSomMotor.whenToPlay.allCams;
										break;
									case "driverCam":
										motorReal1.typeCam = CyveviaSomMotor.whenToPlay.driverCam;
										break;
									case "passengerCam":
										motorReal1.typeCam = CyveviaSomMotor.whenToPlay.passengerCam;
										break;
									case "externalCam":
										motorReal1.typeCam = CyveviaSomMotor.whenToPlay.externalCam;
										break;
									case "internalCam":
										motorReal1.typeCam = CyveviaSomMotor.whenToPlay.internalCam;
										break;
									}
									// Filter, pitch, volume and distance parameters are read with
									// their defaults; the spatialBlend key is stored in
									// dopplerAmount.
									motorReal1.useLowPassFilterOn = (bp.ReadValue(cdreadS,"useLowPassFilter",0)==1);
									motorReal1.lowPassFilterCutoffOn = (float)bp.ReadValue(cdreadS,"lowPassFilterCuttoff",5000d);
									motorReal1.onPitchMultiplier = (float)bp.ReadValue(cdreadS,"pitchMultiplier",1d);	
									motorReal1.volMultiplier = (float)bp.ReadValue(cdreadS,"volumeMultiplier",1d);
									motorReal1.onMinDist = (float)bp.ReadValue(cdreadS,"minDist",1d);
									motorReal1.onMaxDist = (float)bp.ReadValue(cdreadS,"maxDist",100d);
									motorReal1.dopplerAmount = (float)bp.ReadValue(cdreadS,"spatialBlend",0.5);
									motorReal1.isIdle=(bp.ReadValue(cdreadS, "is_idle",0)==1);
									motorReal1.isRetarder=(bp.ReadValue(cdreadS, "is_retarder",0)==1);
									motorReal1.isRetarderV2=(bp.ReadValue(cdreadS, "is_retarder_v2",0)==1);
									// Retarder v2 and transmission ranges are read only when their
									// own flag is set.
									if(motorReal1.isRetarderV2){
										motorReal1.retarderMinPitch=(float)bp.ReadValue(cdreadS,"retarderMinPitch",0.5);
										motorReal1.retarderMaxPitch=(float)bp.ReadValue(cdreadS,"retarderMaxPitch",1.2);
										motorReal1.retarderMinVolume=(float)bp.ReadValue(cdreadS,"retarderMinVolume",0.0);
										motorReal1.retarderMaxVolume=(float)bp.ReadValue(cdreadS,"retarderMaxVolume",1.0);
									}
									motorReal1.isTransmission=(bp.ReadValue(cdreadS, "is_transmission",0)==1);
									if(motorReal1.isTransmission){
										motorReal1.transmissionMinPitch=(float)bp.ReadValue(cdreadS,"transmissionMinPitch",0.2);
										motorReal1.transmissionMaxPitch=(float)bp.ReadValue(cdreadS,"transmissionMaxPitch",1.1);
										motorReal1.transmissionMinVolume=(float)bp.ReadValue(cdreadS,"transmissionMinVolume",0.1);
										motorReal1.transmissionMaxVolume=(float)bp.ReadValue(cdreadS,"transmissionMaxVolume",0.2);
									}
									motorReal1.isOptionalTurbo=(bp.ReadValue(cdreadS, "is_turbo",0)==1);
									motorReal1.playOnlyWhenAccelerating=(bp.ReadValue(cdreadS, "playOnlyWhenAccelerating",0)==1);
									motorReal1.playOnlyOnSelectedGears=(bp.ReadValue(cdreadS, "playOnlyOnSelectedGears",0)==1);
									// Gear limits are read only when playOnlyOnSelectedGears is 1,
									// and default to gears 1 through 3.
									if(motorReal1.playOnlyOnSelectedGears){
										motorReal1.minGearToPlay=bp.ReadValue(cdreadS,"minGearToPlay",1);
										motorReal1.maxGearToPlay=bp.ReadValue(cdreadS,"maxGearToPlay",3);
									}
									//aplica as curvas de volume e pitch
									AnimationCurve defaultAnimCurve = new AnimationCurve (new Keyframe (0, 0), new Keyframe (1, 1));
									// Volume keys come from v1x/v1y, v2x/v2y, and so on. Reading
									// stops at the first pair where both values are below -1,
									// which includes both being absent (default -999). Example:
									// v1=(0,0.2) and v2=(1,1) with no v3 give two keys. If v1 is
									// absent, the curve has no keys.
									try{
										AnimationCurve newAnimCurveV = new AnimationCurve ();
										bool continuar404=true;
										int contKeyV=0;
										while(continuar404){
											try{
												contKeyV++;
												float xV = (float)bp.ReadValue(cdreadS,"v"+contKeyV.ToString()+"x",-999d);
												float yV = (float)bp.ReadValue(cdreadS,"v"+contKeyV.ToString()+"y",-999d);
												if(xV>=-1 || yV>=-1){
													newAnimCurveV.AddKey(xV,yV);
												}else{
													continuar404=false;
												}
											}catch{
												continuar404=false;
											}
										}
										motorReal1.volCurve = newAnimCurveV;
									}catch{
										if(Zebug.Zebugar) Zebug.LogError("Aplicando curva default ao volume do som "+cdreadS);
										// The linear 0-to-1 default curve is assigned only when
										// the outer try catches an exception.
										motorReal1.volCurve = defaultAnimCurve;
									}

									// Pitch keys follow the same rule with p1x/p1y, p2x/p2y, and
									// so on. A key is still added when only one of its two values
									// is set, the other then being -999.
									try{
										AnimationCurve newAnimCurveP = new AnimationCurve ();
										bool continuar405=true;
										int contKeyP=0;
										while(continuar405){
											try{
												contKeyP++;
												float xP = (float)bp.ReadValue(cdreadS,"p"+contKeyP.ToString()+"x",-999d);
												float yP = (float)bp.ReadValue(cdreadS,"p"+contKeyP.ToString()+"y",-999d);
												if(xP>=-1 || yP>=-1){
													newAnimCurveP.AddKey(xP,yP);
												}else{
													continuar405=false;
												}
											}catch{
												continuar405=false;
											}
										}
										motorReal1.pitchCurve = newAnimCurveP;
									}catch{
										if(Zebug.Zebugar) Zebug.LogError("Aplicando curva default ao pitch do som "+cdreadS);
										motorReal1.pitchCurve = defaultAnimCurve;
									}
								}
							}else{
								temMaisSons=false;
							}
						}catch{
							temMaisSons=false;
							if(Zebug.Zebugar) Zebug.LogError("Deu ruim no carregamento dos sons!");
						}
					}//volta while
				}catch{}

				//Inicia sons comuns

				//1: buzina
				if (bp.IsSectionExists ("horn")) {
					// Fixed sounds share one pattern: the file is relative to busBaseDir,
					// articulated_part defaults to 1, position comes from the section, volume and
					// pitch default to 1, distances to 1 and 100, and spatialBlend to 0.5.
					// CriaAudioSource is then called with the matching TiposDeSons kind.
					string fileSom_1 = busBaseDir + bp.ReadValue ("horn", "file", "zzz");
					int parteSom_1 = bp.ReadValue ("horn", "articulated_part", 1);
					Vector3 pos_1 = CyveviaUtils.LePosicaoVector3(ref bp,"horn");
					float vol_1 = (float)bp.ReadValue ("horn", "volume", 1f);
					float pitch_1 = (float)bp.ReadValue ("horn", "pitch", 1f);
					float minDist_1 = (float)bp.ReadValue ("horn", "minDist", 1f);
					float maxDist_1 = (float)bp.ReadValue ("horn", "maxDist", 100f);
					float doppler_1 = (float)bp.ReadValue ("horn", "spatialBlend", 0.5f);
					// The fifth argument of CriaAudioSource is true for the horn, open-door
					// warning, reverse, braking wheels, extra noise, people talking, air
					// conditioning and articulation sounds, and false for every other sound here.
					CriaAudioSource (fileSom_1, TiposDeSons.horn, parteSom_1, pos_1, true, vol_1, pitch_1, minDist_1, maxDist_1, doppler_1);
				}

				//2: porta aberta
				if (bp.IsSectionExists ("hasOpenDoor")) {
					// The open-door warning uses the same defaults as the horn under its own
					// section name.
					string fileSom_1_5 = busBaseDir + bp.ReadValue ("hasOpenDoor", "file", "zzz");
					int parteSom_1_5 = bp.ReadValue ("hasOpenDoor", "articulated_part", 1);
					Vector3 pos_1_5 = CyveviaUtils.LePosicaoVector3(ref bp,"hasOpenDoor");
					float vol_1_5 = (float)bp.ReadValue ("hasOpenDoor", "volume", 1f);
					float pitch_1_5 = (float)bp.ReadValue ("hasOpenDoor", "pitch", 1f);
					float minDist_1_5 = (float)bp.ReadValue ("hasOpenDoor", "minDist", 1f);
					float maxDist_1_5 = (float)bp.ReadValue ("hasOpenDoor", "maxDist", 100f);
					float doppler_1_5 = (float)bp.ReadValue ("hasOpenDoor", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_1_5, TiposDeSons.hasOpenDoor, parteSom_1_5, pos_1_5, true, vol_1_5, pitch_1_5, minDist_1_5, maxDist_1_5, doppler_1_5);
				}

				//3: chave de ignicao ligando
				if (bp.IsSectionExists ("turnElectricOn")) {
					string fileSom_2 = busBaseDir + bp.ReadValue ("turnElectricOn", "file", "zzz");
					int parteSom_2 = bp.ReadValue ("turnElectricOn", "articulated_part", 1);
					Vector3 pos_2 = CyveviaUtils.LePosicaoVector3(ref bp,"turnElectricOn");
					float vol_2 = (float)bp.ReadValue ("turnElectricOn", "volume", 1f);
					float pitch_2 = (float)bp.ReadValue ("turnElectricOn", "pitch", 1f);
					float minDist_2 = (float)bp.ReadValue ("turnElectricOn", "minDist", 1f);
					float maxDist_2 = (float)bp.ReadValue ("turnElectricOn", "maxDist", 100f);
					float doppler_2 = (float)bp.ReadValue ("turnElectricOn", "spatialBlend", 0.5f);
					// The ignition sounds take their position straight from their own section.
					CriaAudioSource (fileSom_2, TiposDeSons.turnElectricOn, parteSom_2, pos_2, false, vol_2, pitch_2, minDist_2, maxDist_2, doppler_2);
				}

				//4: chave de ignicao desligando
				if (bp.IsSectionExists ("turnElectricOff")) {
					string fileSom_3 = busBaseDir + bp.ReadValue ("turnElectricOff", "file", "zzz");
					int parteSom_3 = bp.ReadValue ("turnElectricOff", "articulated_part", 1);
					Vector3 pos_3 = CyveviaUtils.LePosicaoVector3(ref bp,"turnElectricOff");
					float vol_3 = (float)bp.ReadValue ("turnElectricOff", "volume", 1f);
					float pitch_3 = (float)bp.ReadValue ("turnElectricOff", "pitch", 1f);
					float minDist_3 = (float)bp.ReadValue ("turnElectricOff", "minDist", 1f);
					float maxDist_3 = (float)bp.ReadValue ("turnElectricOff", "maxDist", 100f);
					float doppler_3 = (float)bp.ReadValue ("turnElectricOff", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_3, TiposDeSons.turnElectricOff, parteSom_3, pos_3, false, vol_3, pitch_3, minDist_3, maxDist_3, doppler_3);
				}

				//5: ignicao de ignicao ligando
				if (bp.IsSectionExists ("turnEngineOn")) {
					string fileSom_4 = busBaseDir + bp.ReadValue ("turnEngineOn", "file", "zzz");
					int parteSom_4 = bp.ReadValue ("turnEngineOn", "articulated_part", 1);
					// Engine start defaults to engine_location and reads its own position only
					// when usePosEngine is false.
					Vector3 pos_4 = newPosSmokeSomA;
					if(!bp.ReadValue ("turnEngineOn", "usePosEngine",true)){
						pos_4 = CyveviaUtils.LePosicaoVector3(ref bp,"turnEngineOn");
					}
					float vol_4 = (float)bp.ReadValue ("turnEngineOn", "volume", 1f);
					float pitch_4 = (float)bp.ReadValue ("turnEngineOn", "pitch", 1f);
					float minDist_4 = (float)bp.ReadValue ("turnEngineOn", "minDist", 1f);
					float maxDist_4 = (float)bp.ReadValue ("turnEngineOn", "maxDist", 100f);
					float doppler_4 = (float)bp.ReadValue ("turnEngineOn", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_4, TiposDeSons.turnEngineOn, parteSom_4, pos_4, false, vol_4, pitch_4, minDist_4, maxDist_4, doppler_4);
				}

				//6: ignicao de ignicao desligando
				if (bp.IsSectionExists ("turnEngineOff")) {
					string fileSom_5 = busBaseDir + bp.ReadValue ("turnEngineOff", "file", "zzz");
					int parteSom_5 = bp.ReadValue ("turnEngineOff", "articulated_part", 1);
					// Engine stop uses the same engine_location rule as engine start.
					Vector3 pos_5 = newPosSmokeSomA;
					if(!bp.ReadValue ("turnEngineOff", "usePosEngine",true)){
						pos_5 = CyveviaUtils.LePosicaoVector3(ref bp,"turnEngineOff");
					}
					float vol_5 = (float)bp.ReadValue ("turnEngineOff", "volume", 1f);
					float pitch_5 = (float)bp.ReadValue ("turnEngineOff", "pitch", 1f);
					float minDist_5 = (float)bp.ReadValue ("turnEngineOff", "minDist", 1f);
					float maxDist_5 = (float)bp.ReadValue ("turnEngineOff", "maxDist", 100f);
					float doppler_5 = (float)bp.ReadValue ("turnEngineOff", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_5, TiposDeSons.turnEngineOff, parteSom_5, pos_5, false, vol_5, pitch_5, minDist_5, maxDist_5, doppler_5);
				}

				//7: car going backwards
				if (bp.IsSectionExists ("reverse")) {
					string fileSom_6 = busBaseDir + bp.ReadValue ("reverse", "file", "zzz");
					int parteSom_6 = bp.ReadValue ("reverse", "articulated_part", 1);
					Vector3 pos_6 = CyveviaUtils.LePosicaoVector3(ref bp,"reverse");
					float vol_6 = (float)bp.ReadValue ("reverse", "volume", 1f);
					float pitch_6 = (float)bp.ReadValue ("reverse", "pitch", 1f);
					float minDist_6 = (float)bp.ReadValue ("reverse", "minDist", 1f);
					float maxDist_6 = (float)bp.ReadValue ("reverse", "maxDist", 100f);
					float doppler_6 = (float)bp.ReadValue ("reverse", "spatialBlend", 0.5f);
					// The reverse sound is positioned from its own section.
					CriaAudioSource (fileSom_6, TiposDeSons.reverse, parteSom_6, pos_6, true, vol_6, pitch_6, minDist_6, maxDist_6, doppler_6);
				}

				//8: generic button pressed / released
				if (bp.IsSectionExists ("genericButtonOn")) {
					string fileSom_7 = busBaseDir + bp.ReadValue ("genericButtonOn", "file", "zzz");
					int parteSom_7 = bp.ReadValue ("genericButtonOn", "articulated_part", 1);
					Vector3 pos_7 = CyveviaUtils.LePosicaoVector3(ref bp,"genericButtonOn");
					float vol_7 = (float)bp.ReadValue ("genericButtonOn", "volume", 1f);
					float pitch_7 = (float)bp.ReadValue ("genericButtonOn", "pitch", 1f);
					float minDist_7 = (float)bp.ReadValue ("genericButtonOn", "minDist", 1f);
					float maxDist_7 = (float)bp.ReadValue ("genericButtonOn", "maxDist", 100f);
					float doppler_7 = (float)bp.ReadValue ("genericButtonOn", "spatialBlend", 0.5f);
					// Generic button press and release are separate sections with separate
					// TiposDeSons values.
					CriaAudioSource (fileSom_7, TiposDeSons.genericButtonOn, parteSom_7, pos_7, false, vol_7, pitch_7, minDist_7, maxDist_7, doppler_7);
				}
				if (bp.IsSectionExists ("genericButtonOff")) {
					string fileSom_7off = busBaseDir + bp.ReadValue ("genericButtonOff", "file", "zzz");
					int parteSom_7off = bp.ReadValue ("genericButtonOff", "articulated_part", 1);
					Vector3 pos_7off = CyveviaUtils.LePosicaoVector3(ref bp,"genericButtonOff");
					float vol_7off = (float)bp.ReadValue ("genericButtonOff", "volume", 1f);
					float pitch_7off = (float)bp.ReadValue ("genericButtonOff", "pitch", 1f);
					float minDist_7off = (float)bp.ReadValue ("genericButtonOff", "minDist", 1f);
					float maxDist_7off = (float)bp.ReadValue ("genericButtonOff", "maxDist", 100f);
					float doppler_7off = (float)bp.ReadValue ("genericButtonOff", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_7off, TiposDeSons.genericButtonOff, parteSom_7off, pos_7off, false, vol_7off, pitch_7off, minDist_7off, maxDist_7off, doppler_7off);
				}

				//9: gear button
				if (bp.IsSectionExists ("gearButton")) {
					string fileSom_8 = busBaseDir + bp.ReadValue ("gearButton", "file", "zzz");
					int parteSom_8 = bp.ReadValue ("gearButton", "articulated_part", 1);
					Vector3 pos_8 = CyveviaUtils.LePosicaoVector3(ref bp,"gearButton");
					float vol_8 = (float)bp.ReadValue ("gearButton", "volume", 1f);
					float pitch_8 = (float)bp.ReadValue ("gearButton", "pitch", 1f);
					float minDist_8 = (float)bp.ReadValue ("gearButton", "minDist", 1f);
					float maxDist_8 = (float)bp.ReadValue ("gearButton", "maxDist", 100f);
					float doppler_8 = (float)bp.ReadValue ("gearButton", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_8, TiposDeSons.gearButton, parteSom_8, pos_8, false, vol_8, pitch_8, minDist_8, maxDist_8, doppler_8);
				}

				//10: parking brake on
				if (bp.IsSectionExists ("parkingBrakeOn")) {
					string fileSom_9 = busBaseDir + bp.ReadValue ("parkingBrakeOn", "file", "zzz");
					int parteSom_9 = bp.ReadValue ("parkingBrakeOn", "articulated_part", 1);
					Vector3 pos_9 = CyveviaUtils.LePosicaoVector3(ref bp,"parkingBrakeOn");
					float vol_9 = (float)bp.ReadValue ("parkingBrakeOn", "volume", 1f);
					float pitch_9 = (float)bp.ReadValue ("parkingBrakeOn", "pitch", 1f);
					float minDist_9 = (float)bp.ReadValue ("parkingBrakeOn", "minDist", 1f);
					float maxDist_9 = (float)bp.ReadValue ("parkingBrakeOn", "maxDist", 100f);
					float doppler_9 = (float)bp.ReadValue ("parkingBrakeOn", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_9, TiposDeSons.parkingBrakeOn, parteSom_9, pos_9, false, vol_9, pitch_9, minDist_9, maxDist_9, doppler_9);
				}

				//11: parking brake off
				if (bp.IsSectionExists ("parkingBrakeOff")) {
					string fileSom_10 = busBaseDir + bp.ReadValue ("parkingBrakeOff", "file", "zzz");
					int parteSom_10 = bp.ReadValue ("parkingBrakeOff", "articulated_part", 1);
					Vector3 pos_10 = CyveviaUtils.LePosicaoVector3(ref bp,"parkingBrakeOff");
					float vol_10 = (float)bp.ReadValue ("parkingBrakeOff", "volume", 1f);
					float pitch_10 = (float)bp.ReadValue ("parkingBrakeOff", "pitch", 1f);
					float minDist_10 = (float)bp.ReadValue ("parkingBrakeOff", "minDist", 1f);
					float maxDist_10 = (float)bp.ReadValue ("parkingBrakeOff", "maxDist", 100f);
					float doppler_10 = (float)bp.ReadValue ("parkingBrakeOff", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_10, TiposDeSons.parkingBrakeOff, parteSom_10, pos_10, false, vol_10, pitch_10, minDist_10, maxDist_10, doppler_10);
				}

				//12: bip electronico
				if (bp.IsSectionExists ("genericBeep")) {
					string fileSom_11 = busBaseDir + bp.ReadValue ("genericBeep", "file", "zzz");
					int parteSom_11 = bp.ReadValue ("genericBeep", "articulated_part", 1);
					Vector3 pos_11 = CyveviaUtils.LePosicaoVector3(ref bp,"genericBeep");
					float vol_11 = (float)bp.ReadValue ("genericBeep", "volume", 1f);
					float pitch_11 = (float)bp.ReadValue ("genericBeep", "pitch", 1f);
					float minDist_11 = (float)bp.ReadValue ("genericBeep", "minDist", 1f);
					float maxDist_11 = (float)bp.ReadValue ("genericBeep", "maxDist", 100f);
					float doppler_11 = (float)bp.ReadValue ("genericBeep", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_11, TiposDeSons.genericBeep, parteSom_11, pos_11, false, vol_11, pitch_11, minDist_11, maxDist_11, doppler_11);
				}

				//13: catraca digital
				if (bp.IsSectionExists ("turnstile")) {
					string fileSom_12 = busBaseDir + bp.ReadValue ("turnstile", "file", "zzz");
					int parteSom_12 = bp.ReadValue ("turnstile", "articulated_part", 1);
					Vector3 pos_12 = CyveviaUtils.LePosicaoVector3(ref bp,"turnstile");
					float vol_12 = (float)bp.ReadValue ("turnstile", "volume", 1f);
					float pitch_12 = (float)bp.ReadValue ("turnstile", "pitch", 1f);
					float minDist_12 = (float)bp.ReadValue ("turnstile", "minDist", 1f);
					float maxDist_12 = (float)bp.ReadValue ("turnstile", "maxDist", 100f);
					float doppler_12 = (float)bp.ReadValue ("turnstile", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_12, TiposDeSons.turnstile, parteSom_12, pos_12, false, vol_12, pitch_12, minDist_12, maxDist_12, doppler_12);
				}

				//14: catraca mecanica
				if (bp.IsSectionExists ("ticketMachine")) {
					string fileSom_13 = busBaseDir + bp.ReadValue ("ticketMachine", "file", "zzz");
					int parteSom_13 = bp.ReadValue ("ticketMachine", "articulated_part", 1);
					Vector3 pos_13 = CyveviaUtils.LePosicaoVector3(ref bp,"ticketMachine");
					float vol_13 = (float)bp.ReadValue ("ticketMachine", "volume", 1f);
					float pitch_13 = (float)bp.ReadValue ("ticketMachine", "pitch", 1f);
					float minDist_13 = (float)bp.ReadValue ("ticketMachine", "minDist", 1f);
					float maxDist_13 = (float)bp.ReadValue ("ticketMachine", "maxDist", 100f);
					float doppler_13 = (float)bp.ReadValue ("ticketMachine", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_13, TiposDeSons.ticketMachine, parteSom_13, pos_13, false, vol_13, pitch_13, minDist_13, maxDist_13, doppler_13);
				}

				//15: modos do farol
				if (bp.IsSectionExists ("beamsButton")) {
					string fileSom_14 = busBaseDir + bp.ReadValue ("beamsButton", "file", "zzz");
					int parteSom_14 = bp.ReadValue ("beamsButton", "articulated_part", 1);
					Vector3 pos_14 = CyveviaUtils.LePosicaoVector3(ref bp,"beamsButton");
					float vol_14 = (float)bp.ReadValue ("beamsButton", "volume", 1f);
					float pitch_14 = (float)bp.ReadValue ("beamsButton", "pitch", 1f);
					float minDist_14 = (float)bp.ReadValue ("beamsButton", "minDist", 1f);
					float maxDist_14 = (float)bp.ReadValue ("beamsButton", "maxDist", 100f);
					float doppler_14 = (float)bp.ReadValue ("beamsButton", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_14, TiposDeSons.beamsButton, parteSom_14, pos_14, false, vol_14, pitch_14, minDist_14, maxDist_14, doppler_14);
				}

				//16: settings blinkers button
				if (bp.IsSectionExists ("blinkersButton")) {
					string fileSom_15 = busBaseDir + bp.ReadValue ("blinkersButton", "file", "zzz");
					int parteSom_15 = bp.ReadValue ("blinkersButton", "articulated_part", 1);
					Vector3 pos_15 = CyveviaUtils.LePosicaoVector3(ref bp,"blinkersButton");
					float vol_15 = (float)bp.ReadValue ("blinkersButton", "volume", 1f);
					float pitch_15 = (float)bp.ReadValue ("blinkersButton", "pitch", 1f);
					float minDist_15 = (float)bp.ReadValue ("blinkersButton", "minDist", 1f);
					float maxDist_15 = (float)bp.ReadValue ("blinkersButton", "maxDist", 100f);
					float doppler_15 = (float)bp.ReadValue ("blinkersButton", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_15, TiposDeSons.blinkersButton, parteSom_15, pos_15, false, vol_15, pitch_15, minDist_15, maxDist_15, doppler_15);
				}

				//Portas

				//1: right 1 open 
				if (bp.IsSectionExists ("rightDoor1Open")) {
					// Door sounds exist for right doors 1 to 6, each with an Open and a Close
					// section mapped to the TiposDeSons value of the same name. A missing section
					// just leaves that sound out.
					string fileSom_16 = busBaseDir + bp.ReadValue ("rightDoor1Open", "file", "zzz");
					int parteSom_16 = bp.ReadValue ("rightDoor1Open", "articulated_part", 1);
					Vector3 pos_16 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor1Open");
					float vol_16 = (float)bp.ReadValue ("rightDoor1Open", "volume", 1f);
					float pitch_16 = (float)bp.ReadValue ("rightDoor1Open", "pitch", 1f);
					float minDist_16 = (float)bp.ReadValue ("rightDoor1Open", "minDist", 1f);
					float maxDist_16 = (float)bp.ReadValue ("rightDoor1Open", "maxDist", 100f);
					float doppler_16 = (float)bp.ReadValue ("rightDoor1Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_16, TiposDeSons.rightDoor1Open, parteSom_16, pos_16, false, vol_16, pitch_16, minDist_16, maxDist_16, doppler_16);
				}

				//2: right 1 close 
				if (bp.IsSectionExists ("rightDoor1Close")) {
					string fileSom_17 = busBaseDir + bp.ReadValue ("rightDoor1Close", "file", "zzz");
					int parteSom_17 = bp.ReadValue ("rightDoor1Close", "articulated_part", 1);
					Vector3 pos_17 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor1Close");
					float vol_17 = (float)bp.ReadValue ("rightDoor1Close", "volume", 1f);
					float pitch_17 = (float)bp.ReadValue ("rightDoor1Close", "pitch", 1f);
					float minDist_17 = (float)bp.ReadValue ("rightDoor1Close", "minDist", 1f);
					float maxDist_17 = (float)bp.ReadValue ("rightDoor1Close", "maxDist", 100f);
					float doppler_17 = (float)bp.ReadValue ("rightDoor1Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_17, TiposDeSons.rightDoor1Close, parteSom_17, pos_17, false, vol_17, pitch_17, minDist_17, maxDist_17, doppler_17);
				}

				//3: right 2 open 
				if (bp.IsSectionExists ("rightDoor2Open")) {
					string fileSom_18 = busBaseDir + bp.ReadValue ("rightDoor2Open", "file", "zzz");
					int parteSom_18 = bp.ReadValue ("rightDoor2Open", "articulated_part", 1);
					Vector3 pos_18 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor2Open");
					float vol_18 = (float)bp.ReadValue ("rightDoor2Open", "volume", 1f);
					float pitch_18 = (float)bp.ReadValue ("rightDoor2Open", "pitch", 1f);
					float minDist_18 = (float)bp.ReadValue ("rightDoor2Open", "minDist", 1f);
					float maxDist_18 = (float)bp.ReadValue ("rightDoor2Open", "maxDist", 100f);
					float doppler_18 = (float)bp.ReadValue ("rightDoor2Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_18, TiposDeSons.rightDoor2Open, parteSom_18, pos_18, false, vol_18, pitch_18, minDist_18, maxDist_18, doppler_18);
				}

				//4: right 2 close 
				if (bp.IsSectionExists ("rightDoor2Close")) {
					string fileSom_19 = busBaseDir + bp.ReadValue ("rightDoor2Close", "file", "zzz");
					int parteSom_19 = bp.ReadValue ("rightDoor2Close", "articulated_part", 1);
					Vector3 pos_19 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor2Close");
					float vol_19 = (float)bp.ReadValue ("rightDoor2Close", "volume", 1f);
					float pitch_19 = (float)bp.ReadValue ("rightDoor2Close", "pitch", 1f);
					float minDist_19 = (float)bp.ReadValue ("rightDoor2Close", "minDist", 1f);
					float maxDist_19 = (float)bp.ReadValue ("rightDoor2Close", "maxDist", 100f);
					float doppler_19 = (float)bp.ReadValue ("rightDoor2Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_19, TiposDeSons.rightDoor2Close, parteSom_19, pos_19, false, vol_19, pitch_19, minDist_19, maxDist_19, doppler_19);
				}

				//5: right 3 open 
				if (bp.IsSectionExists ("rightDoor3Open")) {
					string fileSom_20 = busBaseDir + bp.ReadValue ("rightDoor3Open", "file", "zzz");
					int parteSom_20 = bp.ReadValue ("rightDoor3Open", "articulated_part", 1);
					Vector3 pos_20 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor3Open");
					float vol_20 = (float)bp.ReadValue ("rightDoor3Open", "volume", 1f);
					float pitch_20 = (float)bp.ReadValue ("rightDoor3Open", "pitch", 1f);
					float minDist_20 = (float)bp.ReadValue ("rightDoor3Open", "minDist", 1f);
					float maxDist_20 = (float)bp.ReadValue ("rightDoor3Open", "maxDist", 100f);
					float doppler_20 = (float)bp.ReadValue ("rightDoor3Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_20, TiposDeSons.rightDoor3Open, parteSom_20, pos_20, false, vol_20, pitch_20, minDist_20, maxDist_20, doppler_20);
				}

				//6: right 3 close 
				if (bp.IsSectionExists ("rightDoor3Close")) {
					string fileSom_21 = busBaseDir + bp.ReadValue ("rightDoor3Close", "file", "zzz");
					int parteSom_21 = bp.ReadValue ("rightDoor3Close", "articulated_part", 1);
					Vector3 pos_21 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor3Close");
					float vol_21 = (float)bp.ReadValue ("rightDoor3Close", "volume", 1f);
					float pitch_21 = (float)bp.ReadValue ("rightDoor3Close", "pitch", 1f);
					float minDist_21 = (float)bp.ReadValue ("rightDoor3Close", "minDist", 1f);
					float maxDist_21 = (float)bp.ReadValue ("rightDoor3Close", "maxDist", 100f);
					float doppler_21 = (float)bp.ReadValue ("rightDoor3Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_21, TiposDeSons.rightDoor3Close, parteSom_21, pos_21, false, vol_21, pitch_21, minDist_21, maxDist_21, doppler_21);
				}

				//7: right 4 open 
				if (bp.IsSectionExists ("rightDoor4Open")) {
					string fileSom_22 = busBaseDir + bp.ReadValue ("rightDoor4Open", "file", "zzz");
					int parteSom_22 = bp.ReadValue ("rightDoor4Open", "articulated_part", 1);
					Vector3 pos_22 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor4Open");
					float vol_22 = (float)bp.ReadValue ("rightDoor4Open", "volume", 1f);
					float pitch_22 = (float)bp.ReadValue ("rightDoor4Open", "pitch", 1f);
					float minDist_22 = (float)bp.ReadValue ("rightDoor4Open", "minDist", 1f);
					float maxDist_22 = (float)bp.ReadValue ("rightDoor4Open", "maxDist", 100f);
					float doppler_22 = (float)bp.ReadValue ("rightDoor4Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_22, TiposDeSons.rightDoor4Open, parteSom_22, pos_22, false, vol_22, pitch_22, minDist_22, maxDist_22, doppler_22);
				}

				//8: right 4 close 
				if (bp.IsSectionExists ("rightDoor4Close")) {
					string fileSom_23 = busBaseDir + bp.ReadValue ("rightDoor4Close", "file", "zzz");
					int parteSom_23 = bp.ReadValue ("rightDoor4Close", "articulated_part", 1);
					Vector3 pos_23 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor4Close");
					float vol_23 = (float)bp.ReadValue ("rightDoor4Close", "volume", 1f);
					float pitch_23 = (float)bp.ReadValue ("rightDoor4Close", "pitch", 1f);
					float minDist_23 = (float)bp.ReadValue ("rightDoor4Close", "minDist", 1f);
					float maxDist_23 = (float)bp.ReadValue ("rightDoor4Close", "maxDist", 100f);
					float doppler_23 = (float)bp.ReadValue ("rightDoor4Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_23, TiposDeSons.rightDoor4Close, parteSom_23, pos_23, false, vol_23, pitch_23, minDist_23, maxDist_23, doppler_23);
				}

				//9: right 5 open 
				if (bp.IsSectionExists ("rightDoor5Open")) {
					string fileSom_24 = busBaseDir + bp.ReadValue ("rightDoor5Open", "file", "zzz");
					int parteSom_24 = bp.ReadValue ("rightDoor5Open", "articulated_part", 1);
					Vector3 pos_24 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor5Open");
					float vol_24 = (float)bp.ReadValue ("rightDoor5Open", "volume", 1f);
					float pitch_24 = (float)bp.ReadValue ("rightDoor5Open", "pitch", 1f);
					float minDist_24 = (float)bp.ReadValue ("rightDoor5Open", "minDist", 1f);
					float maxDist_24 = (float)bp.ReadValue ("rightDoor5Open", "maxDist", 100f);
					float doppler_24 = (float)bp.ReadValue ("rightDoor5Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_24, TiposDeSons.rightDoor5Open, parteSom_24, pos_24, false, vol_24, pitch_24, minDist_24, maxDist_24, doppler_24);
				}

				//10: right 5 close 
				if (bp.IsSectionExists ("rightDoor5Close")) {
					string fileSom_25 = busBaseDir + bp.ReadValue ("rightDoor5Close", "file", "zzz");
					int parteSom_25 = bp.ReadValue ("rightDoor5Close", "articulated_part", 1);
					Vector3 pos_25 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor5Close");
					float vol_25 = (float)bp.ReadValue ("rightDoor5Close", "volume", 1f);
					float pitch_25 = (float)bp.ReadValue ("rightDoor5Close", "pitch", 1f);
					float minDist_25 = (float)bp.ReadValue ("rightDoor5Close", "minDist", 1f);
					float maxDist_25 = (float)bp.ReadValue ("rightDoor5Close", "maxDist", 100f);
					float doppler_25 = (float)bp.ReadValue ("rightDoor5Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_25, TiposDeSons.rightDoor5Close, parteSom_25, pos_25, false, vol_25, pitch_25, minDist_25, maxDist_25, doppler_25);
				}

				//11: right 6 open 
				if (bp.IsSectionExists ("rightDoor6Open")) {
					string fileSom_26 = busBaseDir + bp.ReadValue ("rightDoor6Open", "file", "zzz");
					int parteSom_26 = bp.ReadValue ("rightDoor6Open", "articulated_part", 1);
					Vector3 pos_26 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor6Open");
					float vol_26 = (float)bp.ReadValue ("rightDoor6Open", "volume", 1f);
					float pitch_26 = (float)bp.ReadValue ("rightDoor6Open", "pitch", 1f);
					float minDist_26 = (float)bp.ReadValue ("rightDoor6Open", "minDist", 1f);
					float maxDist_26 = (float)bp.ReadValue ("rightDoor6Open", "maxDist", 100f);
					float doppler_26 = (float)bp.ReadValue ("rightDoor6Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_26, TiposDeSons.rightDoor6Open, parteSom_26, pos_26, false, vol_26, pitch_26, minDist_26, maxDist_26, doppler_26);
				}

				//12: right 6 close 
				if (bp.IsSectionExists ("rightDoor6Close")) {
					string fileSom_27 = busBaseDir + bp.ReadValue ("rightDoor6Close", "file", "zzz");
					int parteSom_27 = bp.ReadValue ("rightDoor6Close", "articulated_part", 1);
					Vector3 pos_27 = CyveviaUtils.LePosicaoVector3(ref bp,"rightDoor6Close");
					float vol_27 = (float)bp.ReadValue ("rightDoor6Close", "volume", 1f);
					float pitch_27 = (float)bp.ReadValue ("rightDoor6Close", "pitch", 1f);
					float minDist_27 = (float)bp.ReadValue ("rightDoor6Close", "minDist", 1f);
					float maxDist_27 = (float)bp.ReadValue ("rightDoor6Close", "maxDist", 100f);
					float doppler_27 = (float)bp.ReadValue ("rightDoor6Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_27, TiposDeSons.rightDoor6Close, parteSom_27, pos_27, false, vol_27, pitch_27, minDist_27, maxDist_27, doppler_27);
				}

				//1: left 1 open 
				if (bp.IsSectionExists ("leftDoor1Open")) {
					// Left door sounds mirror the right ones, from leftDoor1Open to
					// leftDoor6Close.
					string fileSom_28 = busBaseDir + bp.ReadValue ("leftDoor1Open", "file", "zzz");
					int parteSom_28 = bp.ReadValue ("leftDoor1Open", "articulated_part", 1);
					Vector3 pos_28 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor1Open");
					float vol_28 = (float)bp.ReadValue ("leftDoor1Open", "volume", 1f);
					float pitch_28 = (float)bp.ReadValue ("leftDoor1Open", "pitch", 1f);
					float minDist_28 = (float)bp.ReadValue ("leftDoor1Open", "minDist", 1f);
					float maxDist_28 = (float)bp.ReadValue ("leftDoor1Open", "maxDist", 100f);
					float doppler_28 = (float)bp.ReadValue ("leftDoor1Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_28, TiposDeSons.leftDoor1Open, parteSom_28, pos_28, false, vol_28, pitch_28, minDist_28, maxDist_28, doppler_28);
				}

				//2: left 1 close 
				if (bp.IsSectionExists ("leftDoor1Close")) {
					string fileSom_29 = busBaseDir + bp.ReadValue ("leftDoor1Close", "file", "zzz");
					int parteSom_29 = bp.ReadValue ("leftDoor1Close", "articulated_part", 1);
					Vector3 pos_29 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor1Close");
					float vol_29 = (float)bp.ReadValue ("leftDoor1Close", "volume", 1f);
					float pitch_29 = (float)bp.ReadValue ("leftDoor1Close", "pitch", 1f);
					float minDist_29 = (float)bp.ReadValue ("leftDoor1Close", "minDist", 1f);
					float maxDist_29 = (float)bp.ReadValue ("leftDoor1Close", "maxDist", 100f);
					float doppler_29 = (float)bp.ReadValue ("leftDoor1Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_29, TiposDeSons.leftDoor1Close, parteSom_29, pos_29, false, vol_29, pitch_29, minDist_29, maxDist_29, doppler_29);
				}

				//3: left 2 open 
				if (bp.IsSectionExists ("leftDoor2Open")) {
					string fileSom_30 = busBaseDir + bp.ReadValue ("leftDoor2Open", "file", "zzz");
					int parteSom_30 = bp.ReadValue ("leftDoor2Open", "articulated_part", 1);
					Vector3 pos_30 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor2Open");
					float vol_30 = (float)bp.ReadValue ("leftDoor2Open", "volume", 1f);
					float pitch_30 = (float)bp.ReadValue ("leftDoor2Open", "pitch", 1f);
					float minDist_30 = (float)bp.ReadValue ("leftDoor2Open", "minDist", 1f);
					float maxDist_30 = (float)bp.ReadValue ("leftDoor2Open", "maxDist", 100f);
					float doppler_30 = (float)bp.ReadValue ("leftDoor2Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_30, TiposDeSons.leftDoor2Open, parteSom_30, pos_30, false, vol_30, pitch_30, minDist_30, maxDist_30, doppler_30);
				}

				//4: left 2 close 
				if (bp.IsSectionExists ("leftDoor2Close")) {
					string fileSom_31 = busBaseDir + bp.ReadValue ("leftDoor2Close", "file", "zzz");
					int parteSom_31 = bp.ReadValue ("leftDoor2Close", "articulated_part", 1);
					Vector3 pos_31 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor2Close");
					float vol_31 = (float)bp.ReadValue ("leftDoor2Close", "volume", 1f);
					float pitch_31 = (float)bp.ReadValue ("leftDoor2Close", "pitch", 1f);
					float minDist_31 = (float)bp.ReadValue ("leftDoor2Close", "minDist", 1f);
					float maxDist_31 = (float)bp.ReadValue ("leftDoor2Close", "maxDist", 100f);
					float doppler_31 = (float)bp.ReadValue ("leftDoor2Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_31, TiposDeSons.leftDoor2Close, parteSom_31, pos_31, false, vol_31, pitch_31, minDist_31, maxDist_31, doppler_31);
				}

				//5: left 3 open 
				if (bp.IsSectionExists ("leftDoor3Open")) {
					string fileSom_32 = busBaseDir + bp.ReadValue ("leftDoor3Open", "file", "zzz");
					int parteSom_32 = bp.ReadValue ("leftDoor3Open", "articulated_part", 1);
					Vector3 pos_32 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor3Open");
					float vol_32 = (float)bp.ReadValue ("leftDoor3Open", "volume", 1f);
					float pitch_32 = (float)bp.ReadValue ("leftDoor3Open", "pitch", 1f);
					float minDist_32 = (float)bp.ReadValue ("leftDoor3Open", "minDist", 1f);
					float maxDist_32 = (float)bp.ReadValue ("leftDoor3Open", "maxDist", 100f);
					float doppler_32 = (float)bp.ReadValue ("leftDoor3Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_32, TiposDeSons.leftDoor3Open, parteSom_32, pos_32, false, vol_32, pitch_32, minDist_32, maxDist_32, doppler_32);
				}

				//6: left 3 close 
				if (bp.IsSectionExists ("leftDoor3Close")) {
					string fileSom_33 = busBaseDir + bp.ReadValue ("leftDoor3Close", "file", "zzz");
					int parteSom_33 = bp.ReadValue ("leftDoor3Close", "articulated_part", 1);
					Vector3 pos_33 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor3Close");
					float vol_33 = (float)bp.ReadValue ("leftDoor3Close", "volume", 1f);
					float pitch_33 = (float)bp.ReadValue ("leftDoor3Close", "pitch", 1f);
					float minDist_33 = (float)bp.ReadValue ("leftDoor3Close", "minDist", 1f);
					float maxDist_33 = (float)bp.ReadValue ("leftDoor3Close", "maxDist", 100f);
					float doppler_33 = (float)bp.ReadValue ("leftDoor3Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_33, TiposDeSons.leftDoor3Close, parteSom_33, pos_33, false, vol_33, pitch_33, minDist_33, maxDist_33, doppler_33);
				}

				//7: left 4 open 
				if (bp.IsSectionExists ("leftDoor4Open")) {
					string fileSom_34 = busBaseDir + bp.ReadValue ("leftDoor4Open", "file", "zzz");
					int parteSom_34 = bp.ReadValue ("leftDoor4Open", "articulated_part", 1);
					Vector3 pos_34 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor4Open");
					float vol_34 = (float)bp.ReadValue ("leftDoor4Open", "volume", 1f);
					float pitch_34 = (float)bp.ReadValue ("leftDoor4Open", "pitch", 1f);
					float minDist_34 = (float)bp.ReadValue ("leftDoor4Open", "minDist", 1f);
					float maxDist_34 = (float)bp.ReadValue ("leftDoor4Open", "maxDist", 100f);
					float doppler_34 = (float)bp.ReadValue ("leftDoor4Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_34, TiposDeSons.leftDoor4Open, parteSom_34, pos_34, false, vol_34, pitch_34, minDist_34, maxDist_34, doppler_34);
				}

				//8: left 4 close 
				if (bp.IsSectionExists ("leftDoor4Close")) {
					string fileSom_35 = busBaseDir + bp.ReadValue ("leftDoor4Close", "file", "zzz");
					int parteSom_35 = bp.ReadValue ("leftDoor4Close", "articulated_part", 1);
					Vector3 pos_35 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor4Close");
					float vol_35 = (float)bp.ReadValue ("leftDoor4Close", "volume", 1f);
					float pitch_35 = (float)bp.ReadValue ("leftDoor4Close", "pitch", 1f);
					float minDist_35 = (float)bp.ReadValue ("leftDoor4Close", "minDist", 1f);
					float maxDist_35 = (float)bp.ReadValue ("leftDoor4Close", "maxDist", 100f);
					float doppler_35 = (float)bp.ReadValue ("leftDoor4Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_35, TiposDeSons.leftDoor4Close, parteSom_35, pos_35, false, vol_35, pitch_35, minDist_35, maxDist_35, doppler_35);
				}

				//9: left 5 open 
				if (bp.IsSectionExists ("leftDoor5Open")) {
					string fileSom_36 = busBaseDir + bp.ReadValue ("leftDoor5Open", "file", "zzz");
					int parteSom_36 = bp.ReadValue ("leftDoor5Open", "articulated_part", 1);
					Vector3 pos_36 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor5Open");
					float vol_36 = (float)bp.ReadValue ("leftDoor5Open", "volume", 1f);
					float pitch_36 = (float)bp.ReadValue ("leftDoor5Open", "pitch", 1f);
					float minDist_36 = (float)bp.ReadValue ("leftDoor5Open", "minDist", 1f);
					float maxDist_36 = (float)bp.ReadValue ("leftDoor5Open", "maxDist", 100f);
					float doppler_36 = (float)bp.ReadValue ("leftDoor5Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_36, TiposDeSons.leftDoor5Open, parteSom_36, pos_36, false, vol_36, pitch_36, minDist_36, maxDist_36, doppler_36);
				}

				//10: left 5 close 
				if (bp.IsSectionExists ("leftDoor5Close")) {
					string fileSom_37 = busBaseDir + bp.ReadValue ("leftDoor5Close", "file", "zzz");
					int parteSom_37 = bp.ReadValue ("leftDoor5Close", "articulated_part", 1);
					Vector3 pos_37 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor5Close");
					float vol_37 = (float)bp.ReadValue ("leftDoor5Close", "volume", 1f);
					float pitch_37 = (float)bp.ReadValue ("leftDoor5Close", "pitch", 1f);
					float minDist_37 = (float)bp.ReadValue ("leftDoor5Close", "minDist", 1f);
					float maxDist_37 = (float)bp.ReadValue ("leftDoor5Close", "maxDist", 100f);
					float doppler_37 = (float)bp.ReadValue ("leftDoor5Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_37, TiposDeSons.leftDoor5Close, parteSom_37, pos_37, false, vol_37, pitch_37, minDist_37, maxDist_37, doppler_37);
				}

				//11: left 6 open 
				if (bp.IsSectionExists ("leftDoor6Open")) {
					string fileSom_38 = busBaseDir + bp.ReadValue ("leftDoor6Open", "file", "zzz");
					int parteSom_38 = bp.ReadValue ("leftDoor6Open", "articulated_part", 1);
					Vector3 pos_38 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor6Open");
					float vol_38 = (float)bp.ReadValue ("leftDoor6Open", "volume", 1f);
					float pitch_38 = (float)bp.ReadValue ("leftDoor6Open", "pitch", 1f);
					float minDist_38 = (float)bp.ReadValue ("leftDoor6Open", "minDist", 1f);
					float maxDist_38 = (float)bp.ReadValue ("leftDoor6Open", "maxDist", 100f);
					float doppler_38 = (float)bp.ReadValue ("leftDoor6Open", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_38, TiposDeSons.leftDoor6Open, parteSom_38, pos_38, false, vol_38, pitch_38, minDist_38, maxDist_38, doppler_38);
				}

				//12: left 6 close 
				if (bp.IsSectionExists ("leftDoor6Close")) {
					string fileSom_39 = busBaseDir + bp.ReadValue ("leftDoor6Close", "file", "zzz");
					int parteSom_39 = bp.ReadValue ("leftDoor6Close", "articulated_part", 1);
					Vector3 pos_39 = CyveviaUtils.LePosicaoVector3(ref bp,"leftDoor6Close");
					float vol_39 = (float)bp.ReadValue ("leftDoor6Close", "volume", 1f);
					float pitch_39 = (float)bp.ReadValue ("leftDoor6Close", "pitch", 1f);
					float minDist_39 = (float)bp.ReadValue ("leftDoor6Close", "minDist", 1f);
					float maxDist_39 = (float)bp.ReadValue ("leftDoor6Close", "maxDist", 100f);
					float doppler_39 = (float)bp.ReadValue ("leftDoor6Close", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_39, TiposDeSons.leftDoor6Close, parteSom_39, pos_39, false, vol_39, pitch_39, minDist_39, maxDist_39, doppler_39);
				}

				// Outros sons

				//1: parada solicitada
				if (bp.IsSectionExists ("stopRequest")) {
					string fileSom_40 = busBaseDir + bp.ReadValue ("stopRequest", "file", "zzz");
					int parteSom_40 = bp.ReadValue ("stopRequest", "articulated_part", 1);
					Vector3 pos_40 = CyveviaUtils.LePosicaoVector3(ref bp,"stopRequest");
					float vol_40 = (float)bp.ReadValue ("stopRequest", "volume", 1f);
					float pitch_40 = (float)bp.ReadValue ("stopRequest", "pitch", 1f);
					float minDist_40 = (float)bp.ReadValue ("stopRequest", "minDist", 1f);
					float maxDist_40 = (float)bp.ReadValue ("stopRequest", "maxDist", 100f);
					float doppler_40 = (float)bp.ReadValue ("stopRequest", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_40, TiposDeSons.stopRequest, parteSom_40, pos_40, false, vol_40, pitch_40, minDist_40, maxDist_40, doppler_40);
				}

				//2: pedal de freio
				if (bp.IsSectionExists ("brakePedal")) {
					// The brake pedal gets its single sound first; the random mode below is
					// configured on top of it.
					string fileSom_41 = busBaseDir + bp.ReadValue ("brakePedal", "file", "zzz");
					int parteSom_41 = bp.ReadValue ("brakePedal", "articulated_part", 1);
					Vector3 pos_41 = CyveviaUtils.LePosicaoVector3(ref bp,"brakePedal");
					float vol_41 = (float)bp.ReadValue ("brakePedal", "volume", 1f);
					float pitch_41 = (float)bp.ReadValue ("brakePedal", "pitch", 1f);
					float minDist_41 = (float)bp.ReadValue ("brakePedal", "minDist", 1f);
					float maxDist_41 = (float)bp.ReadValue ("brakePedal", "maxDist", 100f);
					float doppler_41 = (float)bp.ReadValue ("brakePedal", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_41, TiposDeSons.brakePedal, parteSom_41, pos_41, false, vol_41, pitch_41, minDist_41, maxDist_41, doppler_41);

					// With use_random_file set to 1, every wav, then mp3, then ogg file in
					// random_file_dir under busBaseDir is loaded into one list. Files that fail to
					// load are skipped.
					bool usarSomFreioAleatorio = (bp.ReadValue ("brakePedal", "use_random_file", 0) == 1);
					scriptCyveviaCtrlBus.usarMultiSomFreoPisada = usarSomFreioAleatorio;
					if(usarSomFreioAleatorio){
						List<AudioClip> novosClips = new List<AudioClip> ();
						DirectoryInfo info = new DirectoryInfo (busBaseDir+bp.ReadValue ("brakePedal", "random_file_dir", zzz));
						foreach (FileInfo novoArquivoClip in info.GetFiles("*.wav")) {
							try{
								AudioClip meuSom = CyveviaUtils.CarregaSom(novoArquivoClip.FullName);
								novosClips.Add (meuSom);
							}catch{}
						}
						foreach (FileInfo novoArquivoClip1 in info.GetFiles("*.mp3")) {
							try{
								AudioClip meuSom1 = CyveviaUtils.CarregaSom(novoArquivoClip1.FullName);
								novosClips.Add (meuSom1);
							}catch{}                                    
						}
						foreach (FileInfo novoArquivoClip2 in info.GetFiles("*.ogg")) {
							try{
								AudioClip meuSom2 = CyveviaUtils.CarregaSom(novoArquivoClip2.FullName);
								novosClips.Add (meuSom2);
							}catch{}                                    
						}
						// If no clip loaded, the random mode is switched back off on the
						// controller.
						if(novosClips.Count>0){
							scriptCyveviaCtrlBus.multiSomFreioPisada = novosClips.ToArray();
						}else{
							scriptCyveviaCtrlBus.usarMultiSomFreoPisada=false;
						}
					}
				}

				//3: freio sendo travado
				if (bp.IsSectionExists ("brakingWheels")) {
					string fileSom_42 = busBaseDir + bp.ReadValue ("brakingWheels", "file", "zzz");
					int parteSom_42 = bp.ReadValue ("brakingWheels", "articulated_part", 1);
					Vector3 pos_42 = CyveviaUtils.LePosicaoVector3(ref bp,"brakingWheels");
					float vol_42 = (float)bp.ReadValue ("brakingWheels", "volume", 1f);
					float pitch_42 = (float)bp.ReadValue ("brakingWheels", "pitch", 1f);
					float minDist_42 = (float)bp.ReadValue ("brakingWheels", "minDist", 1f);
					float maxDist_42 = (float)bp.ReadValue ("brakingWheels", "maxDist", 100f);
					float doppler_42 = (float)bp.ReadValue ("brakingWheels", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_42, TiposDeSons.brakingWheels, parteSom_42, pos_42, true, vol_42, pitch_42, minDist_42, maxDist_42, doppler_42);
				}

				//4: pneus saindo do chao
				if (bp.IsSectionExists ("noiseExtra")) {
					string fileSom_43 = busBaseDir + bp.ReadValue ("noiseExtra", "file", "zzz");
					int parteSom_43 = bp.ReadValue ("noiseExtra", "articulated_part", 1);
					Vector3 pos_43 = CyveviaUtils.LePosicaoVector3(ref bp,"noiseExtra");
					float vol_43 = (float)bp.ReadValue ("noiseExtra", "volume", 1f);
					float pitch_43 = (float)bp.ReadValue ("noiseExtra", "pitch", 1f);
					float minDist_43 = (float)bp.ReadValue ("noiseExtra", "minDist", 1f);
					float maxDist_43 = (float)bp.ReadValue ("noiseExtra", "maxDist", 100f);
					float doppler_43 = (float)bp.ReadValue ("noiseExtra", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_43, TiposDeSons.noiseExtra, parteSom_43, pos_43, true, vol_43, pitch_43, minDist_43, maxDist_43, doppler_43);
				}

				//5: burburinho das pessoas falando
				if (bp.IsSectionExists ("peopleTalking")) {
					string fileSom_44 = busBaseDir + bp.ReadValue ("peopleTalking", "file", "zzz");
					int parteSom_44 = bp.ReadValue ("peopleTalking", "articulated_part", 1);
					Vector3 pos_44 = CyveviaUtils.LePosicaoVector3(ref bp,"peopleTalking");
					float vol_44 = (float)bp.ReadValue ("peopleTalking", "volume", 1f);
					float pitch_44 = (float)bp.ReadValue ("peopleTalking", "pitch", 1f);
					float minDist_44 = (float)bp.ReadValue ("peopleTalking", "minDist", 1f);
					float maxDist_44 = (float)bp.ReadValue ("peopleTalking", "maxDist", 100f);
					float doppler_44 = (float)bp.ReadValue ("peopleTalking", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_44, TiposDeSons.peopleTalking, parteSom_44, pos_44, true, vol_44, pitch_44, minDist_44, maxDist_44, doppler_44);
				}
				// Air-conditioning sounds are created only when the section exists and the air
				// conditioner was enabled in the main INI.
				if (bp.IsSectionExists ("airConditioningSlow") && ehPraConfigurarArCondicionado) {
					string fileSom_45 = busBaseDir + bp.ReadValue ("airConditioningSlow", "file", "zzz");
					int parteSom_45 = bp.ReadValue ("airConditioningSlow", "articulated_part", 1);
					Vector3 pos_45 = CyveviaUtils.LePosicaoVector3(ref bp,"airConditioningSlow");
					float vol_45 = (float)bp.ReadValue ("airConditioningSlow", "volume", 1f);
					float pitch_45 = (float)bp.ReadValue ("airConditioningSlow", "pitch", 1f);
					float minDist_45 = (float)bp.ReadValue ("airConditioningSlow", "minDist", 1f);
					float maxDist_45 = (float)bp.ReadValue ("airConditioningSlow", "maxDist", 100f);
					float doppler_45 = (float)bp.ReadValue ("airConditioningSlow", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_45, TiposDeSons.airConditioningSlow, parteSom_45, pos_45, true, vol_45, pitch_45, minDist_45, maxDist_45, doppler_45);
				}
				if (bp.IsSectionExists ("airConditioningFast") && ehPraConfigurarArCondicionado) {
					string fileSom_45f = busBaseDir + bp.ReadValue ("airConditioningFast", "file", "zzz");
					int parteSom_45f = bp.ReadValue ("airConditioningFast", "articulated_part", 1);
					Vector3 pos_45f = CyveviaUtils.LePosicaoVector3(ref bp,"airConditioningFast");
					float vol_45f = (float)bp.ReadValue ("airConditioningFast", "volume", 1f);
					float pitch_45f = (float)bp.ReadValue ("airConditioningFast", "pitch", 1f);
					float minDist_45f = (float)bp.ReadValue ("airConditioningFast", "minDist", 1f);
					float maxDist_45f = (float)bp.ReadValue ("airConditioningFast", "maxDist", 100f);
					float doppler_45f = (float)bp.ReadValue ("airConditioningFast", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_45f, TiposDeSons.airConditioningFast, parteSom_45f, pos_45f, true, vol_45f, pitch_45f, minDist_45f, maxDist_45f, doppler_45f);
				}

				//6: blinker bling
				if (bp.IsSectionExists ("blinkers")) {
					string fileSom_46 = busBaseDir + bp.ReadValue ("blinkers", "file", "zzz");
					int parteSom_46 = bp.ReadValue ("blinkers", "articulated_part", 1);
					Vector3 pos_46 = CyveviaUtils.LePosicaoVector3(ref bp,"blinkers");
					float vol_46 = (float)bp.ReadValue ("blinkers", "volume", 1f);
					float pitch_46 = (float)bp.ReadValue ("blinkers", "pitch", 1f);
					float minDist_46 = (float)bp.ReadValue ("blinkers", "minDist", 1f);
					float maxDist_46 = (float)bp.ReadValue ("blinkers", "maxDist", 100f);
					float doppler_46 = (float)bp.ReadValue ("blinkers", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_46, TiposDeSons.blinkers, parteSom_46, pos_46, false, vol_46, pitch_46, minDist_46, maxDist_46, doppler_46);
				}

				//7: ground contact 1
				if (bp.IsSectionExists ("articulationOnFloor1")) {
					// The first articulation sound also gets a triggerSanfona component linked to
					// the controller, with dist_ground_scratch defaulting to 0.15. Errors here are
					// only logged.
					try{
						string fileSom_47 = busBaseDir + bp.ReadValue ("articulationOnFloor1", "file", "zzz");
						int parteSom_47 = bp.ReadValue ("articulationOnFloor1", "articulated_part", 1);
						Vector3 pos_47 = CyveviaUtils.LePosicaoVector3(ref bp,"articulationOnFloor1");
						float vol_47 = (float)bp.ReadValue ("articulationOnFloor1", "volume", 1f);
						float pitch_47 = (float)bp.ReadValue ("articulationOnFloor1", "pitch", 1f);
						float minDist_47 = (float)bp.ReadValue ("articulationOnFloor1", "minDist", 1f);
						float maxDist_47 = (float)bp.ReadValue ("articulationOnFloor1", "maxDist", 100f);
						float doppler_47 = (float)bp.ReadValue ("articulationOnFloor1", "spatialBlend", 0.5f);
						GameObject soundAniArtic = CriaAudioSource (fileSom_47, TiposDeSons.articulationOnFloor1, parteSom_47, pos_47, true, vol_47, pitch_47, minDist_47, maxDist_47, doppler_47);
						if(soundAniArtic!=null){
							triggerSanfona triggerScriptAniSanf = soundAniArtic.AddComponent<triggerSanfona>();
							triggerScriptAniSanf.scriptCyveviaCtrlBus = scriptCyveviaControlesBusProsSons;
							triggerScriptAniSanf.dist = (float)bp.ReadValue ("articulationOnFloor1", "dist_ground_scratch", 0.15f);
						}
					}catch{
						if(Zebug.Zebugar) Zebug.LogError("Erro ao criar o som da sanfona raspando");
					}
				}

				//8: ground contact 2
				if (bp.IsSectionExists ("articulationOnFloor2")) {
					string fileSom_48 = busBaseDir + bp.ReadValue ("articulationOnFloor2", "file", "zzz");
					int parteSom_48 = bp.ReadValue ("articulationOnFloor2", "articulated_part", 1);
					Vector3 pos_48 = CyveviaUtils.LePosicaoVector3(ref bp,"articulationOnFloor2");
					float vol_48 = (float)bp.ReadValue ("articulationOnFloor2", "volume", 1f);
					float pitch_48 = (float)bp.ReadValue ("articulationOnFloor2", "pitch", 1f);
					float minDist_48 = (float)bp.ReadValue ("articulationOnFloor2", "minDist", 1f);
					float maxDist_48 = (float)bp.ReadValue ("articulationOnFloor2", "maxDist", 100f);
					float doppler_48 = (float)bp.ReadValue ("articulationOnFloor2", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_48, TiposDeSons.articulationOnFloor1, parteSom_48, pos_48, true, vol_48, pitch_48, minDist_48, maxDist_48, doppler_48);
				}

				//9: inicio do limpador
				if (bp.IsSectionExists ("wiper1Start")) {
					string fileSom_49 = busBaseDir + bp.ReadValue ("wiper1Start", "file", "zzz");
					Vector3 pos_49 = CyveviaUtils.LePosicaoVector3(ref bp,"wiper1Start");
					float vol_49 = (float)bp.ReadValue ("wiper1Start", "volume", 1f);
					float pitch_49 = (float)bp.ReadValue ("wiper1Start", "pitch", 1f);
					float minDist_49 = (float)bp.ReadValue ("wiper1Start", "minDist", 1f);
					float maxDist_49 = (float)bp.ReadValue ("wiper1Start", "maxDist", 100f);
					float doppler_49 = (float)bp.ReadValue ("wiper1Start", "spatialBlend", 0.5f);
					// Wiper sounds do not read articulated_part and are attached as part 1.
					CriaAudioSource (fileSom_49, TiposDeSons.wiper1Start, 1, pos_49, false, vol_49, pitch_49, minDist_49, maxDist_49, doppler_49);
				}

				//10: fim do limpador
				if (bp.IsSectionExists ("wiper1End")) {
					string fileSom_50 = busBaseDir + bp.ReadValue ("wiper1End", "file", "zzz");
					Vector3 pos_50 = CyveviaUtils.LePosicaoVector3(ref bp,"wiper1End");
					float vol_50 = (float)bp.ReadValue ("wiper1End", "volume", 1f);
					float pitch_50 = (float)bp.ReadValue ("wiper1End", "pitch", 1f);
					float minDist_50 = (float)bp.ReadValue ("wiper1End", "minDist", 1f);
					float maxDist_50 = (float)bp.ReadValue ("wiper1End", "maxDist", 100f);
					float doppler_50 = (float)bp.ReadValue ("wiper1End", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_50, TiposDeSons.wiper1End, 1, pos_50, false, vol_50, pitch_50, minDist_50, maxDist_50, doppler_50);
				}

				//11: limpador 2 inicio
				if (bp.IsSectionExists ("wiper2Start")) {
					string fileSom_51 = busBaseDir + bp.ReadValue ("wiper2Start", "file", "zzz");
					Vector3 pos_51 = CyveviaUtils.LePosicaoVector3(ref bp,"wiper2Start");
					float vol_51 = (float)bp.ReadValue ("wiper2Start", "volume", 1f);
					float pitch_51 = (float)bp.ReadValue ("wiper2Start", "pitch", 1f);
					float minDist_51 = (float)bp.ReadValue ("wiper2Start", "minDist", 1f);
					float maxDist_51 = (float)bp.ReadValue ("wiper2Start", "maxDist", 100f);
					float doppler_51 = (float)bp.ReadValue ("wiper2Start", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_51, TiposDeSons.wiper2Start, 1, pos_51, false, vol_51, pitch_51, minDist_51, maxDist_51, doppler_51);
				}

				//12: fim do limpador 2
				if (bp.IsSectionExists ("wiper2End")) {
					string fileSom_52 = busBaseDir + bp.ReadValue ("wiper2End", "file", "zzz");
					Vector3 pos_52 = CyveviaUtils.LePosicaoVector3(ref bp,"wiper2End");
					float vol_52 = (float)bp.ReadValue ("wiper2End", "volume", 1f);
					float pitch_52 = (float)bp.ReadValue ("wiper2End", "pitch", 1f);
					float minDist_52 = (float)bp.ReadValue ("wiper2End", "minDist", 1f);
					float maxDist_52 = (float)bp.ReadValue ("wiper2End", "maxDist", 100f);
					float doppler_52 = (float)bp.ReadValue ("wiper2End", "spatialBlend", 0.5f);
					CriaAudioSource (fileSom_52, TiposDeSons.wiper2End, 1, pos_52, false, vol_52, pitch_52, minDist_52, maxDist_52, doppler_52);
				}

				// -- fim da inicializacao dos sons
				bp.Close ();
			}
		} catch { }


		/// COMECA A CONFIGURACAO PARA VIRAR UM ONIBUS +++++
		GameObject objetoSentados;
		// passengerList1 collects seated places and passengerList2 standing ones found by name in
		// the models.
		GameObject objetoEmPe;
		List<Transform> passengerList1 = new List<Transform> ();
		List<Transform> passengerList2 = new List<Transform> ();

		//cria os objetos que guardam os personagens sentados e inativos
		objetoSentados = new GameObject ("posSentados");
		// Holders for seated and standing places are created at the base origin with zero
		// rotation.
		objetoSentados.transform.SetParent (baseDoBus1.transform);
		objetoSentados.transform.localEulerAngles = Vector3.zero;
		objetoSentados.transform.localPosition = Vector3.zero;
		objetoEmPe= new GameObject ("posEmPe");
		objetoEmPe.transform.SetParent (baseDoBus1.transform);
		objetoEmPe.transform.localEulerAngles = Vector3.zero;
		objetoEmPe.transform.localPosition = Vector3.zero;

		// The T1 and T2 holders default to the base holders. They are replaced by new holders on
		// the trailing roots only for articulated or biarticulated templates.
		Transform posRootS0 = objetoSentados.transform;
		Transform posRootE0 = objetoEmPe.transform;
		Transform posRootS1 = objetoSentados.transform;
		Transform posRootE1 = objetoEmPe.transform;
		if (ehArticulado) {
			GameObject obsP1 = new GameObject ("posSentadosT1");
			posRootS0 = obsP1.transform;
			posRootS0.SetParent (scriptSetupMods.rootT1Tech);
			posRootS0.localEulerAngles = Vector3.zero;
			posRootS0.localPosition = Vector3.zero;
			GameObject obeP1 = new GameObject ("posEmPeT1");
			posRootE0 = obeP1.transform;
			posRootE0.SetParent (scriptSetupMods.rootT1Tech);
			posRootE0.localEulerAngles = Vector3.zero;
			posRootE0.localPosition = Vector3.zero;
		}
		if(ehBiarticulado){
			GameObject obsP2 = new GameObject ("posSentadosT2");
			posRootS1 = obsP2.transform;
			posRootS1.SetParent (scriptSetupMods.rootT2Tech);
			posRootS1.localEulerAngles = Vector3.zero;
			posRootS1.localPosition = Vector3.zero;
			GameObject obeP2 = new GameObject ("posEmPeT2");
			posRootE1 = obeP2.transform;
			posRootE1.SetParent (scriptSetupMods.rootT2Tech);
			posRootE1.localEulerAngles = Vector3.zero;
			posRootE1.localPosition = Vector3.zero;
		}
		// GetComponentsInChildren returns an array taken before the loop and including the base
		// itself, so reparenting inside the loop does not change which transforms are visited.
		// Each test matches a substring of the name, and one child can match several tests; the
		// last SetParent wins.
		foreach (Transform child in baseDoBus1.GetComponentsInChildren<Transform>()) { //pega todos os objetos filhos e procura as partes de tras ou de frente
			try{
				// _t1_ parts move under the T1 mesh root and _t2_ parts under the T2 mesh root.
				// Failures are only logged.
				if(child.gameObject.name.Contains("_t1_")){
					child.SetParent (scriptSetupMods.rootT1Meshes);
				}
			}catch{
				if(Zebug.Zebugar) Zebug.LogError("Falhou ao associar a peca a parte de tras 2! Esta usando template do articulado?");
			}
			try{
				if(child.gameObject.name.Contains("_t2_")){
					child.SetParent (scriptSetupMods.rootT2Meshes);
				}
			}catch{
				if(Zebug.Zebugar) Zebug.LogError("Falhou ao associar a peca a parte de tras 3! Esta usando template do biarticulado?");
			}
			// Seat markers from model names are used only when the seats1 file is missing.
			if (semAcentos) {
				try{
					// Names containing _rot180_, _rot90_ or _rot-90_ set a local Y rotation,
					// checked in that order. _before_ marks a place before the turnstile.
					if(child.name.Contains("_sit_") || child.name.Contains("_stand_")){
						if(child.name.Contains("_rot180_")){
							child.localEulerAngles = new Vector3(0,180,0);
						}else if(child.name.Contains("_rot90_")){
							child.localEulerAngles = new Vector3(0,90,0);
						}else if(child.name.Contains("_rot-90_")){
							child.localEulerAngles = new Vector3(0,-90,0);
						}
						lugarNoBusao scriptPosLugar = child.gameObject.AddComponent<lugarNoBusao>(); //pega a lista do objeto principal e adiciona a nova posicao
						scriptPosLugar.ehAntesDaCatraca = child.name.Contains("_before_") ? true : false;
						bool ehSentado = child.name.Contains("_sit_") ? true : false;
						scriptPosLugar.ehSentado = ehSentado;
						if(ehSentado){
							// A seated place goes to the T1 or T2 holder only if its name carries
							// _t1_ or _t2_ and the template has that part; otherwise it goes to
							// the base holder.
							if(child.name.Contains("_t1_") && ehArticulado){
								child.SetParent(posRootS0);
							}else if(child.name.Contains("_t2_") && ehBiarticulado){
								child.SetParent(posRootS1);
							}else{
								child.SetParent(objetoSentados.transform);
							}
							passengerList1.Add(child);
							// The marker mesh is hidden, and its transform takes the mesh bounds
							// center as its local position, so the place sits where its geometry
							// was modelled.
							try{
								child.transform.GetComponent<MeshRenderer>().enabled=false;
								child.localPosition = child.GetComponent<MeshFilter>().sharedMesh.bounds.center;
							}catch{
							}
						}else{
							if(child.name.Contains("_t1_") && ehArticulado){
								child.SetParent(posRootE0);
							}else if(child.name.Contains("_t2_") && ehBiarticulado){
								child.SetParent(posRootE1);
							}else{
								child.SetParent(objetoEmPe.transform);
							}
							// Standing places follow the same holder rule and the same
							// hide-and-center step.
							passengerList2.Add(child);
							try{
								child.transform.GetComponent<MeshRenderer>().enabled=false;
								child.localPosition = child.GetComponent<MeshFilter>().sharedMesh.bounds.center;
							}catch{
							}
						}
					}	
				} catch { }
			}
			//Carrega as rodas
			try { //rodas a frente
				// Wheel meshes are matched by short codes WL1 to WL6 or by _wheel_ tags, moved
				// under the template wheel parents, and put on layer 0.
				if(child.gameObject.name.Contains("WL1")){
					child.SetParent (scriptSetupMods.parentLeftWheel1);
					child.gameObject.layer = 0;
				}
				// _wheel_fl_ maps to left wheel 1, _wheel_rl_ to 2, _wheel_rl2_ to 3, and so on up
				// to _wheel_rl5_ for 6.
				if(child.gameObject.name.Contains("_wheel_fl_")){
					child.SetParent (scriptSetupMods.parentLeftWheel1);
					child.gameObject.layer = 0;
				}
			} catch { }

			try {//rodas a tras 1
				if(child.gameObject.name.Contains("WL2")){
					child.SetParent (scriptSetupMods.parentLeftWheel2);
					child.gameObject.layer = 0;
				}
				if(child.gameObject.name.Contains("_wheel_rl_")){
					child.SetParent (scriptSetupMods.parentLeftWheel2);
					child.gameObject.layer = 0;
				}
			} catch { }

			try {//rodas a tras 2
				if(child.gameObject.name.Contains("WL3")){
					child.SetParent (scriptSetupMods.parentLeftWheel3);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rl2_")){
					child.SetParent (scriptSetupMods.parentLeftWheel3);
					child.gameObject.layer = 0;
				}
			} catch { }

			try {//rodas a tras 3
				if(child.gameObject.name.Contains("WL4")){
					child.SetParent (scriptSetupMods.parentLeftWheel4);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rl3_")){
					child.SetParent (scriptSetupMods.parentLeftWheel4);
					child.gameObject.layer = 0;
				}
			} catch { }

			try{//rodas a tras 4
				if(child.gameObject.name.Contains("WL5")){
					child.SetParent (scriptSetupMods.parentLeftWheel5);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rl4_")){
					child.SetParent (scriptSetupMods.parentLeftWheel5);
					child.gameObject.layer = 0;
				}
			} catch { }

			try {//rodas a tras 5
				if(child.gameObject.name.Contains("WL6")){
					child.SetParent (scriptSetupMods.parentLeftWheel6);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rl5_")){
					child.SetParent (scriptSetupMods.parentLeftWheel6);
					child.gameObject.layer = 0;
				}
			} catch { }

			// The right side mirrors the left: WR1 or _wheel_fr_ maps to right wheel 1, WR2 or
			// _wheel_rr_ to 2, and so on up to WR6 or _wheel_rr5_ for 6.
			try{ //rodas a frente
				if(child.gameObject.name.Contains("WR1")){
					child.SetParent (scriptSetupMods.parentRightWheel1);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_fr_")){
					child.SetParent (scriptSetupMods.parentRightWheel1);
					child.gameObject.layer = 0;
				}
			} catch { }

			try { //rodas a tras 1
				if(child.gameObject.name.Contains("WR2")){
					child.SetParent (scriptSetupMods.parentRightWheel2);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rr_")){
					child.SetParent (scriptSetupMods.parentRightWheel2);
					child.gameObject.layer = 0;
				}
			} catch { }

			try {//rodas a tras 2
				if(child.gameObject.name.Contains("WR3")){
					child.SetParent (scriptSetupMods.parentRightWheel3);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rr2_")){
					child.SetParent (scriptSetupMods.parentRightWheel3);
					child.gameObject.layer = 0;
				}
			} catch { }

			try{//rodas a tras 3
				if(child.gameObject.name.Contains("WR4")){
					child.SetParent (scriptSetupMods.parentRightWheel4);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rr3_")){
					child.SetParent (scriptSetupMods.parentRightWheel4);
					child.gameObject.layer = 0;
				}
			} catch { }

			try {
				if(child.gameObject.name.Contains("WR5")){
					child.SetParent (scriptSetupMods.parentRightWheel5);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rr4_")){
					child.SetParent (scriptSetupMods.parentRightWheel5);
					child.gameObject.layer = 0;
				}
			} catch { }

			try {
				if(child.gameObject.name.Contains("WR6")){
					child.SetParent (scriptSetupMods.parentRightWheel6);
					child.gameObject.layer = 0;
				} 
				if(child.gameObject.name.Contains("_wheel_rr5_")){
					child.SetParent (scriptSetupMods.parentRightWheel6);
					child.gameObject.layer = 0;
				}
			} catch { }

			//Carrega as texturas reflexivas
			try {
				// Mirror and reverse-camera screens get shared materials from DicCacheMods.
				if(child.gameObject.name.Contains("MIR1") || child.gameObject.name.Contains("_mirror1_")){
					child.transform.GetComponent<MeshRenderer> ().material = DicCacheMods.instance.matEspelhoEsq;
				}
			} catch { }
			try {
				if(child.gameObject.name.Contains("MIR2") || child.gameObject.name.Contains("_mirror2_")){
					child.transform.GetComponent<MeshRenderer> ().material = DicCacheMods.instance.matEspelhoDir;
				}
			} catch { }
			try {
				if(child.gameObject.name.Contains("MIR3") || child.gameObject.name.Contains("_mirror3_")){
					child.transform.GetComponent<MeshRenderer> ().material = DicCacheMods.instance.matEspelhoMeio;
				}
			} catch { }
			try {
				// The reverse screen also registers its renderer on the controller and turns
				// temCameraRe on.
				if(child.gameObject.name.Contains("CAMRE") || child.gameObject.name.Contains("_reverse_camera_screen_")){
					child.transform.GetComponent<MeshRenderer> ().material = DicCacheMods.instance.matCameraRe;
					scriptCyveviaCtrlBus.rendererTelaCameraRe = child.transform.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.temCameraRe = true;
				}
			} catch { }

			//Carrega o volante
			try {
				// The steering wheel mesh is wrapped in an outer pivot Volante at posVolante and
				// an inner VolanteQueGira at zero offset. SetParent keeps world positions by
				// default, so the mesh stays where it was modelled while the pivots are inserted.
				// The inner pivot goes to the controller as pecaVolante and transformVolante.
				if(child.gameObject.name.Contains("ASTH") || child.gameObject.name.Contains("_steering_wheel_")){
					GameObject os1 = new GameObject ();
					os1.transform.SetParent (baseDoBus1.transform);
					os1.name = "Volante";
					os1.transform.localPosition =  posVolante;
					child.SetParent (os1.transform);
					// The outer rotation is set after the mesh is attached, so the mesh turns with
					// the pivot by that rotation.
					os1.transform.localEulerAngles = posRotation;
					GameObject os2 = new GameObject ();
					os2.transform.SetParent (baseDoBus1.transform);
					os2.name = "VolanteQueGira";
					os2.transform.SetParent (os1.transform);
					os2.transform.localPosition = Vector3.zero;
					os2.transform.localRotation = Quaternion.identity;
					child.SetParent (os2.transform);
					scriptCyveviaCtrlBus.pecaVolante = os2;
					scriptCyveviaCtrlBus.transformVolante = os2.transform;
				}
			} catch { }

			//Carrega o ponteiro da velocidade e suas configuracoes de movimento
			try {
				// The speed pointer material is switched to the emissive Standard setup and
				// stored. The mesh is then wrapped in PntSpeed and PntSpeedQueGira pivots, in the
				// same way as the steering wheel.
				if(child.gameObject.name.Contains("PNSPD") || child.gameObject.name.Contains("_speed_")){
					try{
						Material mSPD = child.gameObject.GetComponent<Renderer>().material;
						mSPD.shader = shaderStandard;
						mSPD.EnableKeyword(sEmissionShader);
						mSPD.SetFloat("_Metallic", floatMetallic);
						mSPD.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MApntVelocidade = mSPD;
					}catch{}
					GameObject os3 = new GameObject ();
					os3.transform.SetParent (baseDoBus1.transform);
					os3.name = "PntSpeed";
					os3.transform.localPosition = posPointerSpeed;
					child.SetParent (os3.transform);
					os3.transform.localEulerAngles = posRotationSpeed;
					GameObject os4 = new GameObject ();
					os4.transform.SetParent (baseDoBus1.transform);
					os4.name = "PntSpeedQueGira";
					os4.transform.SetParent (os3.transform);
					os4.transform.localPosition = Vector3.zero;
					os4.transform.localRotation = Quaternion.identity;
					child.SetParent (os4.transform);
					// The pointer mode is enabled and the two range values are passed on: the
					// angle to PNSPDmaxAnguloPonteiro and the speed to the controller's
					// speedkmhMax.
					scriptCyveviaCtrlBus.usarPNSPD = true;
					scriptCyveviaCtrlBus.PNSPDtransformPonteiroVelocidade = os4.transform;
					scriptCyveviaCtrlBus.PNSPDmaxAnguloPonteiro = speedkmhMax;
					scriptCyveviaCtrlBus.speedkmhMax = maxSpeedValue;
				}
			} catch {
			}

			//Carrega o ponteiro do RPM e suas configuracoes de movimento
			try {
				// The RPM pointer repeats the pattern with PntRPM pivots and the RPM angle and
				// limit.
				if(child.gameObject.name.Contains("PNRPM") || child.gameObject.name.Contains("_rpm_")){
					try{
						Material mRPM = child.gameObject.GetComponent<Renderer>().material;
						mRPM.shader = shaderStandard;
						mRPM.EnableKeyword(sEmissionShader);
						mRPM.SetFloat("_Metallic", floatMetallic);
						mRPM.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MApntRPM = mRPM;
					}catch{}
					GameObject os5 = new GameObject ();
					os5.transform.SetParent (baseDoBus1.transform);
					os5.name = "PntRPM";
					os5.transform.localPosition =  posPointerRPM;
					child.SetParent (os5.transform);
					os5.transform.localEulerAngles = posRotationRPM;
					GameObject os6 = new GameObject ();
					os6.transform.SetParent (baseDoBus1.transform);
					os6.name = "PntRPMQueGira";
					os6.transform.SetParent (os5.transform);
					os6.transform.localPosition = Vector3.zero;
					os6.transform.localRotation = Quaternion.identity;
					child.SetParent (os6.transform);
					scriptCyveviaCtrlBus.usarPNRPM = true;
					scriptCyveviaCtrlBus.PNRPMtransformPonteiroRPM = os6.transform;
					scriptCyveviaCtrlBus.PNRPMmaxAnguloPonteiro = maxRPMValue;
					scriptCyveviaCtrlBus.PNRPMmaxRPM = maxLimitRPMValue;
				}
			} catch {
			}

			//Carrega os objetos emissivos, se disponiveis
			try {
				// Each matching cockpit renderer gets an instanced material on shaderStandard,
				// with sEmissionShader enabled and the shared metallic and glossiness, stored in
				// its own controller field. When several children match, the last one visited
				// wins.
				if((child.gameObject.name.Contains("CLP") || child.gameObject.name.Contains("_cockpit_panel_"))){
					Material mCLP = child.gameObject.GetComponent<Renderer>().material;
					mCLP.shader = shaderStandard;
					mCLP.EnableKeyword(sEmissionShader);
					mCLP.SetFloat("_Metallic", floatMetallic);
					mCLP.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPainelAceso = mCLP;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CBC") || child.gameObject.name.Contains("_cockpit_blinkers_combined_"))){
					Material mCBC = child.gameObject.GetComponent<Renderer>().material;
					mCBC.shader = shaderStandard;
					mCBC.EnableKeyword(sEmissionShader);
					mCBC.SetFloat("_Metallic", floatMetallic);
					mCBC.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiSetas = mCBC;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CBR") || child.gameObject.name.Contains("_cockpit_right_blinker_"))){
					Material mCBR = child.gameObject.GetComponent<Renderer>().material;
					mCBR.shader = shaderStandard;
					mCBR.EnableKeyword(sEmissionShader);
					mCBR.SetFloat("_Metallic", floatMetallic);
					mCBR.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiSetasD = mCBR;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CBL") || child.gameObject.name.Contains("_cockpit_left_blinker_"))){
					Material mCBL = child.gameObject.GetComponent<Renderer>().material;
					mCBL.shader = shaderStandard;
					mCBL.EnableKeyword(sEmissionShader);
					mCBL.SetFloat("_Metallic", floatMetallic);
					mCBL.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiSetasE = mCBL;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CBA") || child.gameObject.name.Contains("_cockpit_battery_"))){
					Material mCBA = child.gameObject.GetComponent<Renderer>().material;
					mCBA.shader = shaderStandard;
					mCBA.EnableKeyword(sEmissionShader);
					mCBA.SetFloat("_Metallic", floatMetallic);
					mCBA.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiBateria = mCBA;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CHK") || child.gameObject.name.Contains("_cockpit_handbrake_"))){
					Material mCHK = child.gameObject.GetComponent<Renderer>().material;
					mCHK.shader = shaderStandard;
					mCHK.EnableKeyword(sEmissionShader);
					mCHK.SetFloat("_Metallic", floatMetallic);
					mCHK.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiFreioMaoLuz = mCHK;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CLB") || child.gameObject.name.Contains("_cockpit_low_beam_"))){
					Material mCLB = child.gameObject.GetComponent<Renderer>().material;
					mCLB.shader = shaderStandard;
					mCLB.EnableKeyword(sEmissionShader);
					mCLB.SetFloat("_Metallic", floatMetallic);
					mCLB.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiFarolBaixo = mCLB;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CHB") || child.gameObject.name.Contains("_cockpit_high_beam_"))){
					Material mCHB = child.gameObject.GetComponent<Renderer>().material;
					mCHB.shader = shaderStandard;
					mCHB.EnableKeyword(sEmissionShader);
					mCHB.SetFloat("_Metallic", floatMetallic);
					mCHB.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiFarolAlto = mCHB;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CSR") || child.gameObject.name.Contains("_cockpit_stop_request_"))){
					Material mCSR = child.gameObject.GetComponent<Renderer>().material;
					mCSR.shader = shaderStandard;
					mCSR.EnableKeyword(sEmissionShader);
					mCSR.SetFloat("_Metallic", floatMetallic);
					mCSR.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiParadaSolicitada = mCSR;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("CBK") || child.gameObject.name.Contains("_cockpit_brake_"))){
					Material mCBK = child.gameObject.GetComponent<Renderer>().material;
					mCBK.shader = shaderStandard;
					mCBK.EnableKeyword(sEmissionShader);
					mCBK.SetFloat("_Metallic", floatMetallic);
					mCBK.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexPaiFreio = mCBK;
				}
			} catch {
			}

			//carrega as texturas acendendo emissivas
			try {
				// External light materials are also split by body part: names with _t1_ or _t2_
				// fill the T1 or T2 field, and anything else fills the base field.
				if((child.gameObject.name.Contains("LEC") || child.gameObject.name.Contains("_tex_external_lights_"))){
					Material mLEC = child.gameObject.GetComponent<Renderer>().material;
					mLEC.shader = shaderStandard;
					mLEC.EnableKeyword(sEmissionShader);
					mLEC.SetFloat("_Metallic", floatMetallic);
					mLEC.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexLanternasAcesasT1 = mLEC;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexLanternasAcesasT2 = mLEC;
					}else{
						scriptCyveviaCtrlBus.MAtexLanternasAcesas = mLEC;
					}
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LIC") || child.gameObject.name.Contains("_tex_electric_"))){
					Material mLIC = child.gameObject.GetComponent<Renderer>().material;
					mLIC.shader = shaderStandard;
					mLIC.EnableKeyword(sEmissionShader);
					mLIC.SetFloat("_Metallic", floatMetallic);
					mLIC.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjetosAcesosBusaoLigadoT1 = mLIC;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjetosAcesosBusaoLigadoT2 = mLIC;
					}else{
						scriptCyveviaCtrlBus.MAtexObjetosAcesosBusaoLigado = mLIC;
					}
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LEH") || child.gameObject.name.Contains("_tex_high_beam_"))){
					Material mLEH = child.gameObject.GetComponent<Renderer>().material;
					mLEH.shader = shaderStandard;
					mLEH.EnableKeyword(sEmissionShader);
					mLEH.SetFloat("_Metallic", floatMetallic);
					mLEH.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjLuzFarolAltoT1 = mLEH;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjLuzFarolAltoT2 = mLEH;
					}else{
						scriptCyveviaCtrlBus.MAtexObjLuzFarolAlto = mLEH;
					}
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LEL") || child.gameObject.name.Contains("_tex_low_beam_"))){
					Material mLEL = child.gameObject.GetComponent<Renderer>().material;
					mLEL.shader = shaderStandard;
					mLEL.EnableKeyword(sEmissionShader);
					mLEL.SetFloat("_Metallic", floatMetallic);
					mLEL.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjLuzFarolBaixoT1 = mLEL;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjLuzFarolBaixoT2 = mLEL;
					}else{
						scriptCyveviaCtrlBus.MAtexObjLuzFarolBaixo = mLEL;
					}
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LRB") || child.gameObject.name.Contains("_tex_right_blinker_"))){
					Material mLRB = child.gameObject.GetComponent<Renderer>().material;
					mLRB.shader = shaderStandard;
					mLRB.EnableKeyword(sEmissionShader);
					mLRB.SetFloat("_Metallic", floatMetallic);
					mLRB.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjSetasDT1 = mLRB;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjSetasDT2 = mLRB;
					}else{
						scriptCyveviaCtrlBus.MAtexObjSetasD = mLRB;
					}
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LLB") || child.gameObject.name.Contains("_tex_left_blinker_"))){
					Material mLLB = child.gameObject.GetComponent<Renderer>().material;
					mLLB.shader = shaderStandard;
					mLLB.EnableKeyword(sEmissionShader);
					mLLB.SetFloat("_Metallic", floatMetallic);
					mLLB.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjSetasET1 = mLLB;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjSetasET2 = mLLB;
					}else{
						scriptCyveviaCtrlBus.MAtexObjSetasE = mLLB;
					}
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LRE") || child.gameObject.name.Contains("_tex_reverse_"))){
					Material mLRE = child.gameObject.GetComponent<Renderer>().material;
					mLRE.shader = shaderStandard;
					mLRE.EnableKeyword(sEmissionShader);
					mLRE.SetFloat("_Metallic", floatMetallic);
					mLRE.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjSetasReT1 = mLRE;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjSetasReT2 = mLRE;
					}else{
						scriptCyveviaCtrlBus.MAtexObjSetasRe = mLRE;
					}
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LBR") || child.gameObject.name.Contains("_tex_brake_"))){
					Material mLBR = child.gameObject.GetComponent<Renderer>().material;
					mLBR.shader = shaderStandard;
					mLBR.EnableKeyword(sEmissionShader);
					mLBR.SetFloat("_Metallic", floatMetallic);
					mLBR.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjSetasFreioT1 = mLBR;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjSetasFreioT2 = mLBR;
					}else{
						scriptCyveviaCtrlBus.MAtexObjSetasFreio = mLBR;
					}
				}
			} catch {
			}
			// LB2 or _tex_brake2_ sets a second brake-light material, with the same per-part
			// split.
			try {
				if((child.gameObject.name.Contains("LB2") || child.gameObject.name.Contains("_tex_brake2_"))){
					Material mLBR2 = child.gameObject.GetComponent<Renderer>().material;
					mLBR2.shader = shaderStandard;
					mLBR2.EnableKeyword(sEmissionShader);
					mLBR2.SetFloat("_Metallic", floatMetallic);
					mLBR2.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjSetasFreio2T1 = mLBR2;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjSetasFreio2T2 = mLBR2;
					}else{
						scriptCyveviaCtrlBus.MAtexObjSetasFreio2 = mLBR2;
					}
				}
			} catch {
			}
			try {
				// Interior light materials have no per-part split.
				if((child.gameObject.name.Contains("LI1") || child.gameObject.name.Contains("_tex_light_1_"))){
					Material mLI1 = child.gameObject.GetComponent<Renderer>().material;
					mLI1.shader = shaderStandard;
					mLI1.EnableKeyword(sEmissionShader);
					mLI1.SetFloat("_Metallic", floatMetallic);
					mLI1.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexObjLuzInterna1 = mLI1;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LI2") || child.gameObject.name.Contains("_tex_light_2_"))){
					Material mLI2 = child.gameObject.GetComponent<Renderer>().material;
					mLI2.shader = shaderStandard;
					mLI2.EnableKeyword(sEmissionShader);
					mLI2.SetFloat("_Metallic", floatMetallic);
					mLI2.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexObjLuzInterna2 = mLI2;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LI3") || child.gameObject.name.Contains("_tex_light_3_"))){
					Material mLI3 = child.gameObject.GetComponent<Renderer>().material;
					mLI3.shader = shaderStandard;
					mLI3.EnableKeyword(sEmissionShader);
					mLI3.SetFloat("_Metallic", floatMetallic);
					mLI3.SetFloat("_Glossiness", floatGlossiness);
					scriptCyveviaCtrlBus.MAtexObjLuzInterna3 = mLI3;
				}
			} catch {
			}
			try {
				if((child.gameObject.name.Contains("LSR") || child.gameObject.name.Contains("_tex_stop_request_"))){
					Material mLSR = child.gameObject.GetComponent<Renderer>().material;
					mLSR.shader = shaderStandard;
					mLSR.EnableKeyword(sEmissionShader);
					mLSR.SetFloat("_Metallic", floatMetallic);
					mLSR.SetFloat("_Glossiness", floatGlossiness);
					if(child.gameObject.name.Contains("_t1_")){
						scriptCyveviaCtrlBus.MAtexObjParadaSolicitadaT1 = mLSR;
					}else if(child.gameObject.name.Contains("_t2_")){
						scriptCyveviaCtrlBus.MAtexObjParadaSolicitadaT2 = mLSR;
					}else{
						scriptCyveviaCtrlBus.MAtexObjParadaSolicitada = mLSR;
					}
				}
			} catch {
			}

			//Carrega o letreiro
			try { //letreiro frente
				// For route signs, each display tag gives TrocaItinerario a one-element renderer
				// array and turns that display type on. A later match replaces the array.
				if(child.gameObject.name.Contains("TDE1") || child.gameObject.name.Contains("_display_front_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshsLetreiros = newRend;
					scriptTrocaLetreiro.usarLetreiroDigital = true;
				}
				if(child.gameObject.name.Contains("TDE2") || child.gameObject.name.Contains("_display_back_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshsCapelinhasDigitais = newRend;
					scriptTrocaLetreiro.usarCapelinhaDigital = true;
				}
			} catch {
			}    

			try { //letreiro com lona e animacao
				if(child.gameObject.name.Contains("TDL1") || child.gameObject.name.Contains("_old_display_route_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshsLetreirosLonaSoLinha = newRend;
					scriptTrocaLetreiro.usarLetreiroLonaSoLinha = true;
				}
				if(child.gameObject.name.Contains("TDL2") || child.gameObject.name.Contains("_old_display_destination_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshsLetreirosLonaSoDestinos = newRend;
					scriptTrocaLetreiro.usarLetreiroLonaSoDestino = true;
				}
			} catch {
			}

			try {//capelinha letreiro frente
				if(child.gameObject.name.Contains("TDPVC") || child.gameObject.name.Contains("_plate_route_small_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshsCapelinhasPVC = newRend;
					scriptTrocaLetreiro.usarCapelinhaPVC = true;
				}
			} catch {
			}

			//Placas
			try { //placa 1
				// Plates are used only when usarPlacas is on; without it, the plate objects are
				// deactivated.
				if(child.gameObject.name.Contains("_plate_side_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					if(CyveviaMobileControls.usarPlacas){ //tem acesso
						scriptTrocaLetreiro.meshsPlacas1 = newRend;
						scriptTrocaLetreiro.usarPlaca1 = true;
					}else{ //nao tem acesso, desativa
						child.gameObject.SetActive(false);
					}
				}
			} catch {
			}

			try { //placa 2
				if(child.gameObject.name.Contains("_plate_front1_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					if(CyveviaMobileControls.usarPlacas){ //tem acesso
						scriptTrocaLetreiro.meshsPlacas2 = newRend;
						scriptTrocaLetreiro.usarPlaca2 = true;
					}else{//nao tem acesso, desativa
						child.gameObject.SetActive(false);
					}
				}
			} catch {
			}

			try { //placa 3
				if(child.gameObject.name.Contains("_plate_front2_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					if(CyveviaMobileControls.usarPlacas){ //tem acesso
						scriptTrocaLetreiro.meshsPlacas3 = newRend;
						scriptTrocaLetreiro.usarPlaca3 = true;	
					}else{ //nao tem acesso, desativa
						child.gameObject.SetActive(false);
					}
				}
			} catch {
			}

			//Telas rolantes
			try { //painel rolante 1
				// Scrolling panels also get a LetreiroRolante1 component on the mesh itself.
				if(child.gameObject.name.Contains("_scroll_panel1_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshesScrollPanel1 = newRend;
					scriptTrocaLetreiro.useScrollPanel1 = true;
					child.gameObject.AddComponent<LetreiroRolante1>();
				}
			} catch {
			}

			try { //painel rolante 2
				if(child.gameObject.name.Contains("_scroll_panel2_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshesScrollPanel2 = newRend;
					scriptTrocaLetreiro.useScrollPanel2 = true;
					child.gameObject.AddComponent<LetreiroRolante1>();
				}
			} catch {
			}

			try { //painel rolante 3
				if(child.gameObject.name.Contains("_scroll_panel3_")){
					Renderer[] newRend = { child.gameObject.GetComponent<Renderer>() };
					scriptTrocaLetreiro.meshesScrollPanel3 = newRend;
					scriptTrocaLetreiro.useScrollPanel3 = true;
					child.gameObject.AddComponent<LetreiroRolante1>();
				}
			} catch {
			}

			//portas direitas
			try {
				// Door meshes are added to the class's per-door lists by side and by the two
				// numbers in _rdoor_NxM_ or _ldoor_NxM_. This method only adds to those lists.
				if(child.gameObject.name.Contains("_rdoor_1x1_")){
					listaPortas1R1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_1x2_")){
					listaPortas1R2.Add (child.transform);
				}
			} catch {
			}

			try {
				if(child.gameObject.name.Contains("_rdoor_2x1_")){
					listaPortas2R1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_2x2_")){
					listaPortas2R2.Add (child.transform);
				}
			} catch {
			}

			try {
				if(child.gameObject.name.Contains("_rdoor_3x1_")){
					listaPortas3R1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_3x2_")){
					listaPortas3R2.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_4x1_")){
					listaPortas4R1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_4x2_")){
					listaPortas4R2.Add (child.transform);
				}
			} catch {
			}

			try {
				if(child.gameObject.name.Contains("_rdoor_5x1_")){
					listaPortas5R1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_5x2_")){
					listaPortas5R2.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_6x1_")){
					listaPortas6R1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_rdoor_6x2_")){
					listaPortas6R2.Add (child.transform);
				}
			} catch {
			}

			//portas esquerda
			try {
				if(child.gameObject.name.Contains("_ldoor_1x1_")){
					listaPortas1L1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_1x2_")){
					listaPortas1L2.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_2x1_")){
					listaPortas2L1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_2x2_")){
					listaPortas2L2.Add (child.transform);
				}
			} catch {
			}

			try {
				if(child.gameObject.name.Contains("_ldoor_3x1_")){
					listaPortas3L1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_3x2_")){
					listaPortas3L2.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_4x1_")){
					listaPortas4L1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_4x2_")){
					listaPortas4L2.Add (child.transform);
				}
			} catch {
			}

			try {
				if(child.gameObject.name.Contains("_ldoor_5x1_")){
					listaPortas5L1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_5x2_")){
					listaPortas5L2.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_6x1_")){
					listaPortas6L1.Add (child.transform);
				}
			} catch {
			}
			try {
				if(child.gameObject.name.Contains("_ldoor_6x2_")){
					listaPortas6L2.Add (child.transform);
				}
			} catch {
			}

			//AR CONDICIONADO
			try{
				// Air-conditioner buttons get colliders only when the air conditioner is enabled,
				// and any of them sets temArCondicionado.
				if(ehPraConfigurarArCondicionado) {
					if(child.gameObject.name.Contains("_airconditioner_button1_")){
						scriptCyveviaCtrlBus.temArCondicionado=true;
						scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					}
				}
			}catch{
			}
			try{
				if(ehPraConfigurarArCondicionado) {
					if(child.gameObject.name.Contains("_airconditioner_button2_")){
						scriptCyveviaCtrlBus.temArCondicionado=true;
						scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					}
				}
			}catch{
			}
			try{
				if(ehPraConfigurarArCondicionado) {
					if(child.gameObject.name.Contains("_airconditioner_down_")){
						scriptCyveviaCtrlBus.temArCondicionado=true;
						scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					}
				}
			}catch{
			}
			try{
				if(ehPraConfigurarArCondicionado) {
					if(child.gameObject.name.Contains("_airconditioner_up_")){
						scriptCyveviaCtrlBus.temArCondicionado=true;
						scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					}
				}
			}catch{
			}

			//LISTA DO LIMPADOR DE PARABRISA
			try{
				// Wiper meshes are collected here and sorted by name after the loop.
				if(child.gameObject.name.Contains("_wipers1_")) {
					listaRenderersLimpadoresAWIP.Add(child.GetComponent<MeshRenderer>());
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_wipers2_")) {
					listaRenderersLimpadoresAWIP2.Add(child.GetComponent<MeshRenderer>());
				}
			}catch{
			}

			//LISTA DO VENTILADOR
			try{
				// Vent, sunshade and window parts register both their on and off renderers, and
				// give each one a collider with true as the second argument; the other buttons
				// pass false.
				if(child.gameObject.name.Contains("_vent1_on_")) {
					listaRenderersTampoesAEM1ON.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
				if(child.gameObject.name.Contains("_vent1_off_")) {
					listaRenderersTampoesAEM1OFF.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
			}catch{
			}

			//LISTA DA PERSIANA DO TETO
			try{
				if(child.gameObject.name.Contains("_sunshade_on_")) {
					listaRenderersParasolASUON.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
				if(child.gameObject.name.Contains("_sunshade_off_")) {
					listaRenderersParasolASUOFF.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
			}catch{
			}

			//JANELAS
			try{
				if(child.gameObject.name.Contains("_driver_window_off_")) {
					listaRenderersJanelasAWDOFF.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
				if(child.gameObject.name.Contains("_driver_window_on_")) {
					listaRenderersJanelasAWDON.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_passenger_windows_back_off_")) {
					listaRenderersJanelasAWBKOFF.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
				if(child.gameObject.name.Contains("_passenger_windows_back_on_")) {
					listaRenderersJanelasAWBKON.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_passenger_windows_front_off_")) {
					listaRenderersJanelasAWFROFF.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
				if(child.gameObject.name.Contains("_passenger_windows_front_on_")) {
					listaRenderersJanelasAWFRON.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,true);
				}
			}catch{
			}

			//CHAVES E BOTOES
			try{
				// The blinker switch states off, right and left are collected without colliders.
				if(child.gameObject.name.Contains("_blinkers_button_off_")) {
					listaRenderersChaveSetaABLKOFF.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_blinkers_button_r_")) {
					listaRenderersChaveSetaABLKONR.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_blinkers_button_l_")) {
					listaRenderersChaveSetaABLKONL.Add(child.GetComponent<MeshRenderer>());
				}
			}catch{
			}

			try{
				// Each ignition key state gets a collider.
				if(child.gameObject.name.Contains("_key_off_")) {
					listaRenderersChaveAKEYOFF.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_key_stage1_")) {
					listaRenderersChaveAKEYON1.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_key_stage2_")) {
					listaRenderersChaveAKEYON2.Add(child.GetComponent<MeshRenderer>());
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				// Manual gear stages 1 to 6, R and N are collected without colliders; only stage 1
				// decides later whether the manual animation is enabled.
				if(child.gameObject.name.Contains("_manualgear1_")) {
					listaRenderersCambioAGB1.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_manualgear2_")) {
					listaRenderersCambioAGB2.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_manualgear3_")) {
					listaRenderersCambioAGB3.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_manualgear4_")) {
					listaRenderersCambioAGB4.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_manualgear5_")) {
					listaRenderersCambioAGB5.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_manualgear6_")) {
					listaRenderersCambioAGB6.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_manualgearr_")) {
					listaRenderersCambioAGBR.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_manualgearn_")) {
					listaRenderersCambioAGBN.Add(child.GetComponent<MeshRenderer>());
				}
			}catch{
			}

			//cambio automatico
			try{
				// Automatic gear buttons store single renderers. D, N and R in both on and off
				// states also get colliders and emissive material instances; the base renderer
				// gets neither.
				if(child.gameObject.name.Contains("_autogear_base_")) {
					scriptCyveviaCtrlBus.cambioAAUBASE = child.GetComponent<MeshRenderer>();
				}
				if(child.gameObject.name.Contains("_autogear_d_on_")) {
					scriptCyveviaCtrlBus.cambioAAUDXON = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					try{
						Material maDXON = child.gameObject.GetComponent<Renderer>().material;
						maDXON.shader = shaderStandard;
						maDXON.EnableKeyword(sEmissionShader);
						maDXON.SetFloat("_Metallic", floatMetallic);
						maDXON.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MAtexcambioAAUDXON = maDXON;
					}catch{}
				}
				if(child.gameObject.name.Contains("_autogear_d_off_")) {
					scriptCyveviaCtrlBus.cambioAAUDXOFF = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					try{
						Material maDXOFF = child.gameObject.GetComponent<Renderer>().material;
						maDXOFF.shader = shaderStandard;
						maDXOFF.EnableKeyword(sEmissionShader);
						maDXOFF.SetFloat("_Metallic", floatMetallic);
						maDXOFF.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MAtexcambioAAUDXOFF = maDXOFF;
					}catch{}
				}

				if(child.gameObject.name.Contains("_autogear_n_on_")) {
					scriptCyveviaCtrlBus.cambioAAUNXON = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					try{
						Material maNXON = child.gameObject.GetComponent<Renderer>().material;
						maNXON.shader = shaderStandard;
						maNXON.EnableKeyword(sEmissionShader);
						maNXON.SetFloat("_Metallic", floatMetallic);
						maNXON.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MAtexcambioAAUNXON = maNXON;
					}catch{}
				}
				if(child.gameObject.name.Contains("_autogear_n_off_")) {
					scriptCyveviaCtrlBus.cambioAAUNXOFF = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					try{
						Material maNXOFF = child.gameObject.GetComponent<Renderer>().material;
						maNXOFF.shader = shaderStandard;
						maNXOFF.EnableKeyword(sEmissionShader);
						maNXOFF.SetFloat("_Metallic", floatMetallic);
						maNXOFF.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MAtexcambioAAUNXOFF = maNXOFF;
					}catch{}
				}

				if(child.gameObject.name.Contains("_autogear_r_on_")) {
					scriptCyveviaCtrlBus.cambioAAURXON = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					try{
						Material maRXON = child.gameObject.GetComponent<Renderer>().material;
						maRXON.shader = shaderStandard;
						maRXON.EnableKeyword(sEmissionShader);
						maRXON.SetFloat("_Metallic", floatMetallic);
						maRXON.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MAtexcambioAAURXON = maRXON;
					}catch{}
				}
				if(child.gameObject.name.Contains("_autogear_r_off_")) {
					scriptCyveviaCtrlBus.cambioAAURXOFF = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					try{
						Material maRXOFF = child.gameObject.GetComponent<Renderer>().material;
						maRXOFF.shader = shaderStandard;
						maRXOFF.EnableKeyword(sEmissionShader);
						maRXOFF.SetFloat("_Metallic", floatMetallic);
						maRXOFF.SetFloat("_Glossiness", floatGlossiness);
						scriptCyveviaCtrlBus.MAtexcambioAAURXOFF = maRXOFF;
					}catch{}
				}
			}catch{
			}

			//freio de mao
			try{
				// Any parking brake mesh, on or off, enables the parking-brake animation.
				if(child.gameObject.name.Contains("_parking_brake_on_")) {
					scriptCyveviaCtrlBus.freioAHBKOn = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarFreioDeMaoAHBK=true;
				}
				if(child.gameObject.name.Contains("_parking_brake_off_")) {
					scriptCyveviaCtrlBus.freioAHBKOff = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarFreioDeMaoAHBK=true;
				}
			}catch{
			}

			//botoes de LIGA/DESLIGA
			try{
				// Toggle buttons share one scheme: an _on_ or _off_ mesh stores its renderer, gets
				// a collider, and sets that button's animation flag.
				if(child.gameObject.name.Contains("_btwipers1_on_")) {
					scriptCyveviaCtrlBus.animarbtAWB1=true;
					scriptCyveviaCtrlBus.btLimpadorAWB1On=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btwipers1_off_")) {
					scriptCyveviaCtrlBus.animarbtAWB1=true;
					scriptCyveviaCtrlBus.btLimpadorAWB1Off=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_btwipers1fast_on_")) {
					scriptCyveviaCtrlBus.animarbtAWBF1=true;
					scriptCyveviaCtrlBus.btLimpadorAWBF1On=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btwipers1fast_off_")) {
					scriptCyveviaCtrlBus.animarbtAWBF1=true;
					scriptCyveviaCtrlBus.btLimpadorAWBF1Off=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_btwipers2_on_")) {
					scriptCyveviaCtrlBus.animarbtAWB2=true;
					scriptCyveviaCtrlBus.btLimpadorAWB2On=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btwipers2_off_")) {
					scriptCyveviaCtrlBus.animarbtAWB2=true;
					scriptCyveviaCtrlBus.btLimpadorAWB2Off=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_btwipers2fast_on_")) {
					scriptCyveviaCtrlBus.animarbtAWBF2=true;
					scriptCyveviaCtrlBus.btLimpadorAWBF2On=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btwipers2fast_off_")) {
					scriptCyveviaCtrlBus.animarbtAWBF2=true;
					scriptCyveviaCtrlBus.btLimpadorAWBF2Off=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_bthazardlight_on_")) {
					scriptCyveviaCtrlBus.animarBtPiscaAlerta=true;
					scriptCyveviaCtrlBus.btPiscaAlertaOn=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_bthazardlight_off_")) {
					scriptCyveviaCtrlBus.animarBtPiscaAlerta=true;
					scriptCyveviaCtrlBus.btPiscaAlertaOff=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_btlight1_on_")) {
					scriptCyveviaCtrlBus.animarBtLuzABL1=true;
					scriptCyveviaCtrlBus.btABL1On=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btlight1_off_")) {
					scriptCyveviaCtrlBus.animarBtLuzABL1=true;
					scriptCyveviaCtrlBus.btABL1Off=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_btlight2_on_")) {
					scriptCyveviaCtrlBus.animarBtLuzABL2=true;
					scriptCyveviaCtrlBus.btABL2On=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btlight2_off_")) {
					scriptCyveviaCtrlBus.animarBtLuzABL2=true;
					scriptCyveviaCtrlBus.btABL2Off=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_btlight3_on_")) {
					scriptCyveviaCtrlBus.animarBtLuzABL3=true;
					scriptCyveviaCtrlBus.btABL3On=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btlight3_off_")) {
					scriptCyveviaCtrlBus.animarBtLuzABL3=true;
					scriptCyveviaCtrlBus.btABL3Off=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_btlowbeam_on_")) {
					scriptCyveviaCtrlBus.animarBtFarolBaixoABLB=true;
					scriptCyveviaCtrlBus.btABLBOn=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_btlowbeam_off_")) {
					scriptCyveviaCtrlBus.animarBtFarolBaixoABLB=true;
					scriptCyveviaCtrlBus.btABLBOff=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_bthighbeam_on_")) {
					scriptCyveviaCtrlBus.animarBtFarolAltoABHB=true;
					scriptCyveviaCtrlBus.btABHBOn=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
				if(child.gameObject.name.Contains("_bthighbeam_off_")) {
					scriptCyveviaCtrlBus.animarBtFarolAltoABHB=true;
					scriptCyveviaCtrlBus.btABHBOff=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			//multiplex
			try{
				// Every child containing _multiplex_ joins the multiplex list, including the
				// specific multiplex buttons below, which are also stored in their own fields.
				if(child.gameObject.name.Contains("_multiplex_")) {
					listaRenderersMUIC.Add(child.GetComponent<MeshRenderer>());
				}
			}catch{
			}

			try{
				if(child.gameObject.name.Contains("_multiplex_mlight1_")) {
					scriptCyveviaCtrlBus.multiBtLuz1=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mlight2_")) {
					scriptCyveviaCtrlBus.multiBtLuz2=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mlight3_")) {
					scriptCyveviaCtrlBus.multiBtLuz3=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mfan1_")) {
					scriptCyveviaCtrlBus.multiBtVentilador1=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mfan2_")) {
					scriptCyveviaCtrlBus.multiBtVentilador2=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mfan3_")) {
					scriptCyveviaCtrlBus.multiBtVentilador3=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mdestination_")) {
					scriptCyveviaCtrlBus.multiBtLigarItinerario=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mclearstoprequest_")) {
					scriptCyveviaCtrlBus.multiBtLimparParadaSolicitada=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mwiper1_")) {
					scriptCyveviaCtrlBus.multiBtLigarLimpador1=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mwiper1fast_")) {
					scriptCyveviaCtrlBus.multiBtLigarLimpador2=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mwiper2_")) {
					scriptCyveviaCtrlBus.multiBtLigarLimpador222=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mwiper2fast_")) {
					scriptCyveviaCtrlBus.multiBtLigarLimpador222f=child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mscreenstoprequest_")) {
					scriptCyveviaCtrlBus.multiTelaParadaSolicitada=child.GetComponent<MeshRenderer>();
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_multiplex_mscreensdestination_")) {
					scriptCyveviaCtrlBus.multiTelaLetreiroLigado=child.GetComponent<MeshRenderer>();
				}
			}catch{
			}

			//LISTAS MOLHAR VIDROS
			try{
				// Rain glass uses three lists: _windows_wet_, _windows_wetorclear1_ and
				// _windows_wetorclear2_.
				if(child.gameObject.name.Contains("_windows_wet_")) {
					listaRenderersChuvaZTWN.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_windows_wetorclear1_")) {
					listaRenderersChuvaZTWC.Add(child.GetComponent<MeshRenderer>());
				}
				if(child.gameObject.name.Contains("_windows_wetorclear2_")) {
					listaRenderersChuvaZTWC2.Add(child.GetComponent<MeshRenderer>());
				}
			}catch{
			}

			//BOTOES DAS PORTAS
			try{
				// For door buttons, the _on_ mesh turns that door's button animation on, while the
				// _off_ mesh is only stored and given a collider.
				if(child.gameObject.name.Contains("_rdoorbutton1_on_")) {
					scriptCyveviaCtrlBus.btPortaAR1On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtR1=true;
				}
				if(child.gameObject.name.Contains("_rdoorbutton1_off_")) {
					scriptCyveviaCtrlBus.btPortaAR1Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_rdoorbutton2_on_")) {
					scriptCyveviaCtrlBus.btPortaAR2On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtR2=true;
				}
				if(child.gameObject.name.Contains("_rdoorbutton2_off_")) {
					scriptCyveviaCtrlBus.btPortaAR2Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_rdoorbutton3_on_")) {
					scriptCyveviaCtrlBus.btPortaAR3On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtR3=true;
				}
				if(child.gameObject.name.Contains("_rdoorbutton3_off_")) {
					scriptCyveviaCtrlBus.btPortaAR3Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_rdoorbutton4_on_")) {
					scriptCyveviaCtrlBus.btPortaAR4On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtR4=true;
				}
				if(child.gameObject.name.Contains("_rdoorbutton4_off_")) {
					scriptCyveviaCtrlBus.btPortaAR4Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_rdoorbutton5_on_")) {
					scriptCyveviaCtrlBus.btPortaAR5On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtR5=true;
				}
				if(child.gameObject.name.Contains("_rdoorbutton5_off_")) {
					scriptCyveviaCtrlBus.btPortaAR5Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_rdoorbutton6_on_")) {
					scriptCyveviaCtrlBus.btPortaAR6On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtR6=true;
				}
				if(child.gameObject.name.Contains("_rdoorbutton6_off_")) {
					scriptCyveviaCtrlBus.btPortaAR6Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_ldoorbutton1_on_")) {
					scriptCyveviaCtrlBus.btPortaAL1On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtL1=true;
				}
				if(child.gameObject.name.Contains("_ldoorbutton1_off_")) {
					scriptCyveviaCtrlBus.btPortaAL1Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_ldoorbutton2_on_")) {
					scriptCyveviaCtrlBus.btPortaAL2On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtL2=true;
				}
				if(child.gameObject.name.Contains("_ldoorbutton2_off_")) {
					scriptCyveviaCtrlBus.btPortaAL2Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_ldoorbutton3_on_")) {
					scriptCyveviaCtrlBus.btPortaAL3On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtL3=true;
				}
				if(child.gameObject.name.Contains("_ldoorbutton3_off_")) {
					scriptCyveviaCtrlBus.btPortaAL3Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_ldoorbutton4_on_")) {
					scriptCyveviaCtrlBus.btPortaAL4On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtL4=true;
				}
				if(child.gameObject.name.Contains("_ldoorbutton4_off_")) {
					scriptCyveviaCtrlBus.btPortaAL4Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_ldoorbutton5_on_")) {
					scriptCyveviaCtrlBus.btPortaAL5On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtL5=true;
				}
				if(child.gameObject.name.Contains("_ldoorbutton5_off_")) {
					scriptCyveviaCtrlBus.btPortaAL5Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_ldoorbutton6_on_")) {
					scriptCyveviaCtrlBus.btPortaAL6On = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtL6=true;
				}
				if(child.gameObject.name.Contains("_ldoorbutton6_off_")) {
					scriptCyveviaCtrlBus.btPortaAL6Off = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			// The left-doors switch and the all-doors button follow the same scheme.
			try{
				if(child.gameObject.name.Contains("_switch_left_doors_on_")) {
					scriptCyveviaCtrlBus.btSwitchLeftDoorOn = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtSwitchPortaEsquerda=true;
				}
				if(child.gameObject.name.Contains("_switch_left_doors_off_")) {
					scriptCyveviaCtrlBus.btSwitchLeftDoorOff = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}
			try{
				if(child.gameObject.name.Contains("_btalldoors_on_")) {
					scriptCyveviaCtrlBus.btAllDoorsOn = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarbtAllDoors=true;
				}
				if(child.gameObject.name.Contains("_btalldoors_off_")) {
					scriptCyveviaCtrlBus.btAllDoorsOff = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			//retarder auto
			try{
				// The retarder button follows the same on/off scheme.
				if(child.gameObject.name.Contains("_btretarder_on_")) {
					scriptCyveviaCtrlBus.btRetarderAutoOn = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarBtRetarderAuto=true;
				}
				if(child.gameObject.name.Contains("_btretarder_off_")) {
					scriptCyveviaCtrlBus.btRetarderAutoOff = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

			//trava diferencial
			try{
				// The differential lock button follows the same on/off scheme.
				if(child.gameObject.name.Contains("_btdifferential_lock_on_")) {
					scriptCyveviaCtrlBus.btTravaDiferencialOn = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
					scriptCyveviaCtrlBus.animarBtTravaDiferencial=true;
				}
				if(child.gameObject.name.Contains("_btdifferential_lock_off_")) {
					scriptCyveviaCtrlBus.btTravaDiferencialOff = child.GetComponent<MeshRenderer>();
					scriptCyveviaCtrlBus.CriaColliderNoBotao(child.gameObject,false);
				}
			}catch{
			}

		}//fim do loop filhos de baseDoBus1.GetComponentsInChildren


		//comeca a configurar eventos abaixo

		//inicia o multiplexador se encontrou alguma lista
		if(listaRenderersMUIC.Count>0){
			// The multiplex is enabled only when some _multiplex_ mesh was found and all three
			// textures exist. Otherwise temMultiplex is left untouched and the meshes keep their
			// imported materials.
			if(File.Exists(FiletxMultiplexOn) && File.Exists(FiletxMultiplexOff) && File.Exists(FiletxMultiplexActive)){
				scriptCyveviaCtrlBus.temMultiplex=true;
				scriptCyveviaCtrlBus.texMultiplexApagado = CyveviaUtils.CarregaTextura(FiletxMultiplexOff, true);
				scriptCyveviaCtrlBus.texMultiplexAceso = CyveviaUtils.CarregaTextura(FiletxMultiplexOn, true);
				scriptCyveviaCtrlBus.texMultiplexAtivo = CyveviaUtils.CarregaTextura(FiletxMultiplexActive, true);
				// Each multiplex renderer gets its instanced material switched to the emissive
				// Standard setup and written back as sharedMaterial.
				try{
					foreach(MeshRenderer meshMIc in listaRenderersMUIC){
						Material maMIC = meshMIc.material;
						maMIC.shader = shaderStandard;
						maMIC.EnableKeyword(sEmissionShader);
						maMIC.SetFloat("_Metallic", floatMetallic);
						maMIC.SetFloat("_Glossiness", floatGlossiness);
						meshMIc.sharedMaterial = maMIC;
					}
				}catch{
				}
				scriptCyveviaCtrlBus.multiplexAcesos = listaRenderersMUIC.ToArray();
			}
		}

		//inicia a persiana de teto do passani se encontrou alguma lista
		try{
			// Each animated part group is enabled only when its ON list has entries. The OFF array
			// is taken as found and may be empty.
			if(listaRenderersParasolASUON.Count>0){
				scriptCyveviaCtrlBus.animarParasolASU=true;
				scriptCyveviaCtrlBus.parasolASUXON = listaRenderersParasolASUON.ToArray();
				scriptCyveviaCtrlBus.parasolASUXOFF = listaRenderersParasolASUOFF.ToArray();
			}
		}catch{
		}

		//inicia as janelas do motorista se encontrou alguma lista
		try{
			if(listaRenderersJanelasAWDON.Count>0){
				scriptCyveviaCtrlBus.animarJanelasAWD=true;
				scriptCyveviaCtrlBus.janelasAWDXON = listaRenderersJanelasAWDON.ToArray();
				scriptCyveviaCtrlBus.janelasAWDXOFF = listaRenderersJanelasAWDOFF.ToArray();
			}
		}catch{
		}

		//inicia as janelas do passageiro traseiro se encontrou alguma lista
		try{
			if(listaRenderersJanelasAWBKON.Count>0){
				scriptCyveviaCtrlBus.animarJanelasAWBK=true;
				scriptCyveviaCtrlBus.janelasAWBKXON = listaRenderersJanelasAWBKON.ToArray();
				scriptCyveviaCtrlBus.janelasAWBKXOFF = listaRenderersJanelasAWBKOFF.ToArray();
			}
		}catch{
		}

		//inicia as janelas do passageiro se encontrou alguma lista
		try{
			if(listaRenderersJanelasAWFRON.Count>0){
				scriptCyveviaCtrlBus.animarJanelasAWFR=true;
				scriptCyveviaCtrlBus.janelasAWFRXON = listaRenderersJanelasAWFRON.ToArray();
				scriptCyveviaCtrlBus.janelasAWFRXOFF = listaRenderersJanelasAWFROFF.ToArray();
			}
		}catch{
		}

		///inicia a chave de luzes do painel se encontrou alguma lista
		try{
			// The blinker switch is keyed on the OFF list instead.
			if(listaRenderersChaveSetaABLKOFF.Count>0){
				scriptCyveviaCtrlBus.animarChaveDeSetaABLK=true;
				scriptCyveviaCtrlBus.chaveSetaABLKXOFF = listaRenderersChaveSetaABLKOFF.ToArray();
				scriptCyveviaCtrlBus.chaveSetaABLKXONR = listaRenderersChaveSetaABLKONR.ToArray();
				scriptCyveviaCtrlBus.chaveSetaABLKXONL = listaRenderersChaveSetaABLKONL.ToArray();
			}
		}catch{
		}

		//inicia a chave de ignicao se encontrou alguma lista
		try{
			if(listaRenderersChaveAKEYOFF.Count>0){
				scriptCyveviaCtrlBus.animarChaveIgnicaoAKEY=true;
				scriptCyveviaCtrlBus.chaveAKEYOFF = listaRenderersChaveAKEYOFF.ToArray();
				scriptCyveviaCtrlBus.chaveAKEYON1 = listaRenderersChaveAKEYON1.ToArray();
				scriptCyveviaCtrlBus.chaveAKEYON2 = listaRenderersChaveAKEYON2.ToArray();
			}
		}catch{
		}

		//pacote de script do cambio manual se encontrou alguma lista
		try{
			// The manual gear animation is keyed on the first gear list only.
			if(listaRenderersCambioAGB1.Count>0){
				scriptCyveviaCtrlBus.animarCambioManual=true;
				scriptCyveviaCtrlBus.cambioAGB1 = listaRenderersCambioAGB1.ToArray();
				scriptCyveviaCtrlBus.cambioAGB2 = listaRenderersCambioAGB2.ToArray();
				scriptCyveviaCtrlBus.cambioAGB3 = listaRenderersCambioAGB3.ToArray();
				scriptCyveviaCtrlBus.cambioAGB4 = listaRenderersCambioAGB4.ToArray();
				scriptCyveviaCtrlBus.cambioAGB5 = listaRenderersCambioAGB5.ToArray();
				scriptCyveviaCtrlBus.cambioAGB6 = listaRenderersCambioAGB6.ToArray();
				scriptCyveviaCtrlBus.cambioAGBR = listaRenderersCambioAGBR.ToArray();
				scriptCyveviaCtrlBus.cambioAGBN = listaRenderersCambioAGBN.ToArray();
			}
		}catch{
		}

		//cambio automatico se encontrou parte da lista e tudo mais
		if(scriptCyveviaCtrlBus.cambioAAURXOFF != null && scriptCyveviaCtrlBus.cambioAAUNXOFF != null){
			// The automatic gear animation needs both the R-off and N-off renderers.
			scriptCyveviaCtrlBus.animarCambioAutomatico=true;
		}

		//janela de teto desligado/ligado se encontrou alguma lista
		if(listaRenderersTampoesAEM1ON.Count>0){
			scriptCyveviaCtrlBus.animarTampaoAEM1=true;
			scriptCyveviaCtrlBus.tampoesAEM1XON = listaRenderersTampoesAEM1ON.ToArray();
			scriptCyveviaCtrlBus.tampoesAEM1XOFF = listaRenderersTampoesAEM1OFF.ToArray();
		}

		//limpadores
		try{
			// Wipers are ordered by object name so their index order is stable, and
			// qtdeLimpadoresAnimados holds the count. Example: _wipers1_a and _wipers1_b become
			// indices 0 and 1.
			if(listaRenderersLimpadoresAWIP.Count>0){
				scriptCyveviaCtrlBus.animarLimpadoresNovoAWIP=true;
				List<MeshRenderer> listaLimpadoresLimpadores = new List<MeshRenderer>();
				listaLimpadoresLimpadores = listaRenderersLimpadoresAWIP.OrderBy(go=>go.name).ToList();
				scriptCyveviaCtrlBus.limpadoresAWIP = listaLimpadoresLimpadores.ToArray();
				scriptCyveviaCtrlBus.qtdeLimpadoresAnimados = scriptCyveviaCtrlBus.limpadoresAWIP.Length;
			}
		}catch{}

		try{
			if(listaRenderersLimpadoresAWIP2.Count>0){
				scriptCyveviaCtrlBus.animarLimpadoresNovoAWIP2=true;
				List<MeshRenderer> listaLimpadoresLimpadores2 = new List<MeshRenderer>();
				listaLimpadoresLimpadores2 = listaRenderersLimpadoresAWIP2.OrderBy(go=>go.name).ToList();
				scriptCyveviaCtrlBus.limpadoresAWIP2 = listaLimpadoresLimpadores2.ToArray();
				scriptCyveviaCtrlBus.qtdeLimpadoresAnimados2 = scriptCyveviaCtrlBus.limpadoresAWIP2.Length;
			}
		}catch{}

		//vidros molhados pela chuva
		try{
			// Only the always-wet list turns temVidrosChuva on; the two wet-or-clear arrays are
			// assigned when non-empty.
			if(listaRenderersChuvaZTWN.Count>0){
				scriptCyveviaCtrlBus.temVidrosChuva=true;
				scriptCyveviaCtrlBus.vidroChuvaSmpMolhadaZTWN = listaRenderersChuvaZTWN.ToArray();
			}
		}catch{
		}
		try{
			if(listaRenderersChuvaZTWC.Count>0){
				scriptCyveviaCtrlBus.vidroChuvaLimpoZTWC = listaRenderersChuvaZTWC.ToArray();
			}
		}catch{
		}
		try{
			if(listaRenderersChuvaZTWC2.Count>0){
				scriptCyveviaCtrlBus.vidroChuvaLimpoZTWC2 = listaRenderersChuvaZTWC2.ToArray();
			}
		}catch{
		}

		//transforma a lista: passageiros sentados
		if (passengerList1.Count > 0) 
		{
			// Seats found by name replace the door controller's arrays only when non-empty. A
			// seats1 file processed later overrides both.
			scriptCtlPortas.pedsSentados = passengerList1.ToArray();
		}

		//transforma a lista: passageiros em pe
		if (passengerList2.Count > 0) 
		{
			scriptCtlPortas.pedsEmPe = passengerList2.ToArray();
		}

		//gerencia as portas externas
		List<CYVEVIACadaPortaBus> portasMEPCDireita = new List<CYVEVIACadaPortaBus>();
		// Created doors are gathered per side and handed to the door controller as arrays, with
		// their counts stored on the bus controller.
		List<CYVEVIACadaPortaBus> portasMEPCEsquerda = new List<CYVEVIACadaPortaBus>();

		//portas direitas
		CYVEVIACadaPortaBus eP1 = CriaEConfiguraPorta(ref bp,fileA1, "rightdoor1", CYVEVIACadaPortaBus.idPorta.R1);
		// Each door file goes to CriaEConfiguraPorta with its section name and door id. A null
		// result means no door; a created door is linked back to the bus controller.
		if(eP1!=null) {
			portasMEPCDireita.Add (eP1);
			eP1.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP2 = CriaEConfiguraPorta(ref bp,fileA2, "rightdoor2", CYVEVIACadaPortaBus.idPorta.R2);
		if(eP2!=null) {
			portasMEPCDireita.Add (eP2);
			eP2.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP3 = CriaEConfiguraPorta(ref bp,fileA3, "rightdoor3", CYVEVIACadaPortaBus.idPorta.R3);
		if(eP3!=null) {
			portasMEPCDireita.Add (eP3);
			eP3.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP4 = CriaEConfiguraPorta(ref bp,fileA4, "rightdoor4", CYVEVIACadaPortaBus.idPorta.R4);
		if(eP4!=null) {
			portasMEPCDireita.Add (eP4);
			eP4.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP5 = CriaEConfiguraPorta(ref bp,fileA5, "rightdoor5", CYVEVIACadaPortaBus.idPorta.R5);
		if(eP5!=null) {
			portasMEPCDireita.Add (eP5);
			eP5.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP6 = CriaEConfiguraPorta(ref bp,fileA6, "rightdoor6", CYVEVIACadaPortaBus.idPorta.R6);
		if(eP6!=null) {
			portasMEPCDireita.Add (eP6);
			eP6.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}

		//portas esquerdas
		CYVEVIACadaPortaBus eP7 = CriaEConfiguraPorta(ref bp,fileB1, "leftdoor1", CYVEVIACadaPortaBus.idPorta.L1);
		if(eP7!=null) {
			portasMEPCEsquerda.Add (eP7);
			eP7.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP8 = CriaEConfiguraPorta(ref bp,fileB2, "leftdoor2", CYVEVIACadaPortaBus.idPorta.L2);
		if(eP8!=null) {
			portasMEPCEsquerda.Add (eP8);
			eP8.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP9 = CriaEConfiguraPorta(ref bp,fileB3, "leftdoor3", CYVEVIACadaPortaBus.idPorta.L3);
		if(eP9!=null) {
			portasMEPCEsquerda.Add (eP9);
			eP9.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP10 = CriaEConfiguraPorta(ref bp,fileB4, "leftdoor4", CYVEVIACadaPortaBus.idPorta.L4);
		if(eP10!=null) {
			portasMEPCEsquerda.Add (eP10);
			eP10.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP11 = CriaEConfiguraPorta(ref bp,fileB5, "leftdoor5", CYVEVIACadaPortaBus.idPorta.L5);
		if(eP11!=null) {
			portasMEPCEsquerda.Add (eP11);
			eP11.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}
		CYVEVIACadaPortaBus eP12 = CriaEConfiguraPorta(ref bp,fileB6, "leftdoor6", CYVEVIACadaPortaBus.idPorta.L6);
		if(eP12!=null) {
			portasMEPCEsquerda.Add (eP12);
			eP12.scriptCyveviaControlesBus= scriptCyveviaCtrlBus;
		}

		// These arrays replace the template's arrays even when they are empty.
		scriptCtlPortas.PortasDireitas = portasMEPCDireita.ToArray();
		scriptCtlPortas.PortasEsquerdas = portasMEPCEsquerda.ToArray();
		scriptCyveviaCtrlBus.qtdePortasDireitas = portasMEPCDireita.Count;
		scriptCyveviaCtrlBus.qtdePortasEsquerdas = portasMEPCEsquerda.Count;
		//fim da configuracao das portas externas

		//aplica as posicoes dos pedestres sentados e em pe
		try{
			// The seat file is read as sections sitting1, sitting2, and so on, then standing1,
			// standing2, and so on, each run ending at the first missing number. Every place gets
			// a lugarNoBusao marker.
			if(File.Exists(file_sitting)){
				bp.Open(file_sitting);

				List<Transform> xsentados = new List<Transform> ();
				List<Transform> xemPe = new List<Transform> ();
				GameObject xosent = new GameObject("lugaresSentados");
				xosent.transform.SetParent(baseDoBus1.transform);
				GameObject xoEpe = new GameObject("lugaresEmPe");
				xoEpe.transform.SetParent(baseDoBus1.transform);
				//le os sentados
				bool continuarSent1=true;
				int contaSent=0;
				while(continuarSent1){
					contaSent++;
					string xcdread = "sitting"+contaSent.ToString();
					try{
						if(bp.IsSectionExists(xcdread)){
							GameObject objmsent = new GameObject(xcdread);
							lugarNoBusao scriptLugpos = objmsent.AddComponent<lugarNoBusao>();
							// The marker is first parented to the base, so the section's position
							// and rotation are local to the bus. It is then moved under its
							// holder, keeping its world pose.
							objmsent.transform.SetParent(baseDoBus1.transform);
							objmsent.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref bp,xcdread);
							objmsent.transform.localEulerAngles = CyveviaUtils.LeRotacaoVector3(ref bp,xcdread);
							objmsent.transform.SetParent(xosent.transform);
							xsentados.Add(objmsent.transform);
							scriptLugpos.ehSentado=true;
							//ehBeforeTurniket
							if(bp.ReadValue(xcdread,"isBeforeTurniket",false)){
								// isBeforeTurniket defaults to false, so only places that declare
								// it are marked before the turnstile.
								scriptLugpos.ehAntesDaCatraca=true;
							}
						}else{
							continuarSent1=false;
						}
					}catch{}
				}
				//le os em pe
				bool continuarEmPe2=true;
				// The counter is reused from 0 for the standing places.
				contaSent=0;
				while(continuarEmPe2){
					contaSent++;
					string xcdread = "standing"+contaSent.ToString();
					try{
						if(bp.IsSectionExists(xcdread)){
							GameObject objmsent = new GameObject(xcdread);
							lugarNoBusao scriptLugpos = objmsent.AddComponent<lugarNoBusao>();
							objmsent.transform.SetParent(baseDoBus1.transform);
							objmsent.transform.localPosition = CyveviaUtils.LePosicaoVector3(ref bp,xcdread);
							objmsent.transform.localEulerAngles = CyveviaUtils.LeRotacaoVector3(ref bp,xcdread);
							objmsent.transform.SetParent(xoEpe.transform);
							xemPe.Add(objmsent.transform);
							scriptLugpos.ehSentado=false;
							//ehBeforeTurniket
							if(bp.ReadValue(xcdread,"isBeforeTurniket",false)){
								scriptLugpos.ehAntesDaCatraca=true;
							}
						}else{
							continuarEmPe2=false;
						}
					}catch{}
				}
				//transforma as listas
				scriptCtlPortas.pedsSentados = xsentados.ToArray();
				// These arrays replace anything set from model names, even if one of the lists
				// came out empty.
				scriptCtlPortas.pedsEmPe = xemPe.ToArray();

				bp.Close();
			}
		}catch{}

		//ativa os controladores de veiculo do template
		if(scriptVPVehicle!=null) scriptVPVehicle.enabled = true;
		// The vehicle controllers are enabled only now, after mass, colliders, engine and wheels
		// have been written.
		if(scriptVPVehicleT1!=null) scriptVPVehicleT1.enabled = true;
		if(scriptVPVehicleT2!=null) scriptVPVehicleT2.enabled = true;

		//seta o objeto que criou
		busPronto = baseDoBus1;

		//passa o script principal do mod, se existir
		if(File.Exists (arquivoScriptParaCarregar)) { //le as info
			// The main script path is handed to carregaModScript. If that component is missing,
			// the assignment throws and only a log results.
			try{
				busPronto.GetComponent<carregaModScript>().scriptMain1 = arquivoScriptParaCarregar;
			}catch{
				if(Zebug.Zebugar) Zebug.LogError("Falhou o carregamento do script do mod: "+arquivoScriptParaCarregar);
			}
		}


		// The root is activated last and returned. busPronto keeps the same reference for other
		// members of this class.
		busPronto.SetActive (true);

		return busPronto;
	}

}
