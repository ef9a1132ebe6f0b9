/*
 * Runs a text console: while CyveviaCanvasPC.consoleAtivo is set, Enter runs the typed command and
 * Escape closes the console. Commands switch post-processing profiles, toggle fog and two debug
 * panels, and set engine inertia or exterior field of view. After a command the console closes,
 * unless a modifier key was held or the command opened a panel.
 */
using UnityEngine;
using VehiclePhysics;
using UnityEngine.UI;

public class CyveviaConsole : MonoBehaviour
{
	public InputField txtField;
	public GameObject objCanvasAeroForce, objCanvasInspector;

	void Awake()
	{
		if (txtField == null)
		{
			// Falls back to an InputField on the same object.
			txtField = GetComponent<InputField>();
		}
	}

	void OnEnable()
	{
		try
		{
			// Focuses the field on opening, so typing goes straight into it.
			txtField.Select();
			txtField.ActivateInputField();
		}
		catch
		{ }
	}
	
	void AtivaEfeitos(bool ehPraAtivar)
	{
		// Enables or disables the volume and the layer together; a missing component throws, and
		// VaiComando's catch absorbs it.
		Camera.main.gameObject.GetComponent<UnityEngine.Rendering.PostProcessing.PostProcessVolume>().enabled = ehPraAtivar;
		Camera.main.gameObject.GetComponent<UnityEngine.Rendering.PostProcessing.PostProcessLayer>().enabled = ehPraAtivar;
	}

	void AplicaInerciaVPP(int i)
	{
		// Acts on the first VPVehicleController found in the scene.
		VPVehicleController curVpp = (VPVehicleController)FindObjectOfType(typeof(VPVehicleController));
		if (curVpp)
		{
			curVpp.engine.inertia = i;
		}
	}

	public void AtivasDesativaAeroSurface()
	{
		try
		{
			objCanvasAeroForce.SetActive(!objCanvasAeroForce.activeInHierarchy);
		}
		catch
		{ }
	}

	public void AtivasDesativaInspector()
	{
		try
		{
			objCanvasInspector.SetActive(!objCanvasInspector.activeInHierarchy);
		}
		catch
		{ }
	}

	void AtivaEfeitos(string nomeDoEfeito)
	{
		UnityEngine.Rendering.PostProcessing.PostProcessVolume pppp = Camera.main.gameObject.GetComponent<UnityEngine.Rendering.PostProcessing.PostProcessVolume>();
		if (pppp != null)
		{
			// Loads the profile by its Resources path, then switches effects on.
			pppp.profile = Resources.Load(nomeDoEfeito) as UnityEngine.Rendering.PostProcessing.PostProcessProfile;
			AtivaEfeitos(true);
		}
	}

	void VaiComando(bool manterNaTela)
	{
		bool novoManterNaTela = manterNaTela;
		// Trimming means surrounding spaces do not change the match; matching is exact and
		// case-sensitive.
		string comando = txtField.text.Trim();

		try
		{
			switch (comando)
			{
				case "e0":
					AtivaEfeitos(false);
					break;

				case "e1":
					AtivaEfeitos("XXPCEfeitosV2/Cyvevia1");
					break;

				case "e2":
					AtivaEfeitos("XXPCEfeitosV2/UE_Med");
					break;

				case "e3":
					AtivaEfeitos("XXPCEfeitosV2/Realistic_Med");
					break;

				case "fog on":
					RenderSettings.fog = true;
					break;

				case "fog off":
					RenderSettings.fog = false;
					break;

				case "eu1":
					AtivaEfeitos("XXPCEfeitosV2/UE_Low");
					break;

				case "eu2":
					AtivaEfeitos("XXPCEfeitosV2/UE_Med");
					break;

				case "eu3":
					AtivaEfeitos("XXPCEfeitosV2/UE_High");
					break;

				case "eca1":
					AtivaEfeitos("XXPCEfeitosV2/Camera1_Low");
					break;

				case "eca2":
					AtivaEfeitos("XXPCEfeitosV2/Camera1_Med");
					break;

				case "eca3":
					AtivaEfeitos("XXPCEfeitosV2/Camera1_High");
					break;

				case "ec1":
					AtivaEfeitos("XXPCEfeitosV2/Cry_Low");
					break;

				case "ec2":
					AtivaEfeitos("XXPCEfeitosV2/Cry_Med");
					break;

				case "ec3":
					AtivaEfeitos("XXPCEfeitosV2/Cry_High");
					break;

				case "el1":
					AtivaEfeitos("XXPCEfeitosV2/Lomo_Low");
					break;

				case "el2":
					AtivaEfeitos("XXPCEfeitosV2/Lomo_Med");
					break;

				case "el3":
					AtivaEfeitos("XXPCEfeitosV2/Lomo_High");
					break;

				case "er1":
					AtivaEfeitos("XXPCEfeitosV2/Realistic_Low");
					break;

				case "er2":
					AtivaEfeitos("XXPCEfeitosV2/Realistic_Med");
					break;

				case "er3":
					AtivaEfeitos("XXPCEfeitosV2/Realistic_High");
					break;

				case "ev1":
					AtivaEfeitos("XXPCEfeitosV2/Vice_Low");
					break;

				case "ev2":
					AtivaEfeitos("XXPCEfeitosV2/Vice_Med");
					break;

				case "ev3":
					AtivaEfeitos("XXPCEfeitosV2/Vice_High");
					break;

				case "aerosurface":
					AtivasDesativaAeroSurface();
					novoManterNaTela = true;
					break;

				case "inspector":
					AtivasDesativaInspector();
					novoManterNaTela = true;
					break;

				default:
					// Any other text starting with "vi" is read as an inertia value, so "vi3" sets
					// 3; text that does not parse, like "vice", throws and is ignored.
					if (comando.StartsWith("vi"))
					{
						int newVal = int.Parse(comando.Substring(2));
						AplicaInerciaVPP(newVal);
					}
					else if (comando.StartsWith("fov"))
					{
						// For example, "fov70" stores 70 and then applies it through the orbit
						// camera and the controls.
						CyveviaMobileControls.tempFOVexterior = int.Parse(comando.Substring(3));
						MouseOrbitCSHARP.instance.CameraF3();
						CyveviaMobileControls.instance.SetFovExterno();
					}
					break;
			}
		}
		catch { }

		// Runs even after a caught failure, so a bad command still closes the console.
		if (!novoManterNaTela)
			CyveviaCanvasPC.consoleAtivo = false;
	}

	void Update()
	{
		if (!CyveviaCanvasPC.consoleAtivo)
		{
			return;
		}

		if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter))
		{
			// Holding the modifier key keeps the console open after the command.
			VaiComando(CyveviaMobileControls.apertandoTeclaModificadoraGeral());
		}
		else if (Input.GetKeyUp(KeyCode.Escape))
		{
			CyveviaCanvasPC.consoleAtivo = false;
		}
	}
}
