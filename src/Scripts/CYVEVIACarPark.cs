/*
 * Places a pooled parked car at this spot while the camera is in range, and returns it to
 * CYVEVIACarParkPool when the camera moves away or the spot is disabled. Spots are culled at
 * random in Awake, then poll the camera distance on a staggered timer; carObj holds the single car
 * this spot has borrowed.
 */
using UnityEngine;

public class CYVEVIACarPark : MonoBehaviour
{
	GameObject carObj;
	Transform cenaPai;
	CYVEVIATile scriptCyveviaTileCenaPai;
	bool jaProcurouORoot;

	bool podeSpawnarNoInicio = true;

	void Awake()
	{
		if (CYVEVIACarParkPool.maxParkedCars == 0)
		{
			Destroy(gameObject);
			return;
		}

		// Rolls against the share of parked cars, which is on a 0–1 scale once the pool's Start
		// has run: with 0.4, a roll of 0.7 destroys the spot and a roll of 0.3 keeps it.
		if (Random.Range(0.01f, 1f) > CYVEVIACarParkPool.porcentagemParkedCars)
		{
			Destroy(gameObject);
			return;
		}

		// The random first delay and period spread the checks of many spots over different frames.
		InvokeRepeating("CheckDistFromCamera", Random.Range(0.8f, 1.3f), Random.Range(CYVEVIACarParkPool.timeToCheckDistParkedCar * 0.8f, CYVEVIACarParkPool.timeToCheckDistParkedCar * 1.3f));
	}

	void OnDisable()
	{
		EscondeCarro();
	}

	void CheckDistFromCamera()
	{
		if (Vector3.Distance(CYVEVIACarParkPool.curCamera.position, transform.position) < CYVEVIACarParkPool.maxDistFromCameraParkedCar)
		{
			// Inside the max range, a car appears only beyond the min range so it does not pop in
			// close to the camera, unless this is the first check or the shared bus flag is set.
			// With 300 and 600, a spot 450 away shows a car, and a spot 200 away keeps whatever it
			// already has.
			if (Vector3.Distance(CYVEVIACarParkPool.curCamera.position, transform.position) > CYVEVIACarParkPool.minDistFromCameraParkedCar || podeSpawnarNoInicio || CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus)
				MostraCarro();
		}
		else
		{
			EscondeCarro();
		}
		podeSpawnarNoInicio = false;
	}

	/// <summary>
	/// Searches up to four levels of parents for a CYVEVIATile. The catches absorb a missing parent
	/// at any level, and the flag is set even when nothing is found, so the search runs only once.
	/// </summary>
	void ProcuraORoot()
	{
		//procura o root criado pelo CYVEVIATile (pra saber se o tile ja foi encaixado ou não)
		try
		{
			cenaPai = transform.parent;
			scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		}
		catch
		{ }

		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
			return;
		}

		try
		{
			cenaPai = transform.parent.parent;
			scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		}
		catch
		{ }

		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
			return;
		}

		try
		{
			cenaPai = transform.parent.parent.parent;
			scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		}
		catch
		{ }

		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
			return;
		}

		try
		{
			cenaPai = transform.parent.parent.parent.parent;
			scriptCyveviaTileCenaPai = cenaPai.GetComponent<CYVEVIATile>();
		}
		catch
		{ }

		if (scriptCyveviaTileCenaPai != null)
		{
			jaProcurouORoot = true;
			return;
		}

		jaProcurouORoot = true;
	}

	void MostraCarro()
	{
		if (carObj != null)
			return;

		if (CyveviaMobileControls.EhMapaContinuo())
		{
			if (!jaProcurouORoot)
				ProcuraORoot();
			try
			{
				// If no tile was found, this access throws and the catch returns, so on continuous
				// maps no car is placed.
				if (!scriptCyveviaTileCenaPai.jaEncaixouOTile)
					return;
			}
			catch
			{ return; }
		}

		carObj = CYVEVIACarParkPool.GetParkedCarFromPool();
		if (!carObj)
			return;
		carObj.transform.position = transform.position;
		carObj.transform.rotation = transform.rotation;
		carObj.SetActive(true);

		if (podeSpawnarNoInicio || CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus)
			Invoke("ResetaVariavelSpawnPerto", 5f);
	}

	void ResetaVariavelSpawnPerto()
	{
		CYVEVIACarParkPool.podeSpawnarPertoPqReposicionouOBus = false;
	}

	void EscondeCarro()
	{
		if (!carObj)
			return;

		CYVEVIACarParkPool.RemoveParkedCar(carObj);
		carObj = null;
	}

}
