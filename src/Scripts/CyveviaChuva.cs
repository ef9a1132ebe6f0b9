/*
 * Keeps the rain effects centred on the main camera. Each frame it leaves active only the light,
 * medium or heavy rain object that matches CyveviaMobileControls.TipoChuva, or none when it is not
 * raining.
 */
using UnityEngine;

public class CyveviaChuva : MonoBehaviour
{
	public GameObject chuvaLeve, chuvaMedia, chuvaPesada;
	public GameObject[] somDesativarComEnviro;

	Transform targetASeguir;

	// Start is called before the first frame update
	void Start()
	{
		targetASeguir = Camera.main.transform;

		try
		{
			if (CyveviaMobileControls.UsarEnviro())
			{
				foreach (GameObject i in somDesativarComEnviro)
				{
					// When Enviro is used these sound objects are destroyed; any exception here,
					// such as from an unassigned array, is swallowed.
					Destroy(i);
				}
			}
		}
		catch
		{

		}

	}

	// Update is called once per frame
	void Update()
	{
		transform.position = targetASeguir.position;

		if (CyveviaMobileControls.TahChovendo)
		{
			// Only types 1, 2 and 3 are handled, and any other value leaves the objects as they
			// were. Each SetActive call is guarded by the current state to avoid redundant calls.
			switch (CyveviaMobileControls.TipoChuva)
			{
				case 1:
					if (!chuvaLeve.activeInHierarchy)
						chuvaLeve.SetActive(true);
					if (chuvaMedia.activeInHierarchy)
						chuvaMedia.SetActive(false);
					if (chuvaPesada.activeInHierarchy)
						chuvaPesada.SetActive(false);
					break;
				case 2:
					if (chuvaLeve.activeInHierarchy)
						chuvaLeve.SetActive(false);
					if (!chuvaMedia.activeInHierarchy)
						chuvaMedia.SetActive(true);
					if (chuvaPesada.activeInHierarchy)
						chuvaPesada.SetActive(false);
					break;
				case 3:
					if (chuvaLeve.activeInHierarchy)
						chuvaLeve.SetActive(false);
					if (chuvaMedia.activeInHierarchy)
						chuvaMedia.SetActive(false);
					if (!chuvaPesada.activeInHierarchy)
						chuvaPesada.SetActive(true);
					break;
			}
		}
		else //não está chovendo
		{
			if (chuvaLeve.activeInHierarchy)
				chuvaLeve.SetActive(false);
			if (chuvaMedia.activeInHierarchy)
				chuvaMedia.SetActive(false);
			if (chuvaPesada.activeInHierarchy)
				chuvaPesada.SetActive(false);
		}

	}
}
