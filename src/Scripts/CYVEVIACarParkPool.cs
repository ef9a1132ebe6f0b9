/*
 * Keeps a static list of inactive parked-car objects that CYVEVIACarPark spots borrow and return.
 * Start turns the stored percentage into a 0–1 share and a pool size out of 300, then fills the
 * list. A share of zero sets maxParkedCars to 0, which makes every pool method return early.
 */
using System.Collections.Generic;
using UnityEngine;

public class CYVEVIACarParkPool : MonoBehaviour
{
	public static int maxParkedCars = 500;
	public static float porcentagemParkedCars = 100;	//Quantos % de carros estacionados
	const int maxParkedCarsHardCoded = 300;		//Limite máximo de carros estacionados (hardcoded por ser melhor pra performance)
	public static float minDistFromCameraParkedCar = 300;
	public static float maxDistFromCameraParkedCar = 600;
	public static float timeToCheckDistParkedCar = 5f;
	public static Transform curCamera;
	public static List<GameObject> poolParkedCars;

	public static bool podeSpawnarPertoPqReposicionouOBus = false;

	public static void CreateRandomParkedCarsPool()
	{
		poolParkedCars = new List<GameObject>();
		for (int i = 0; i < maxParkedCars; i++)
		{
			// Null results are skipped, so the list can hold fewer cars than maxParkedCars.
			GameObject newCar = MEPAI_VehicleSlots.instance.GetParkedCar();
			if (newCar != null)
			{
				newCar.SetActive(false);
				poolParkedCars.Add(newCar);
			}
		}
	}

	public static GameObject GetParkedCarFromPool()
	{
		if (maxParkedCars == 0)
			return null;

		if (poolParkedCars.Count > 0)
		{
			// Cars are taken from the front and returned to the end, so the list is used in order
			// like a queue; an empty list yields null.
			GameObject ret = poolParkedCars[0];
			poolParkedCars.RemoveAt(0);
			return ret;
		}
		else
		{
			return null;
		}
	}

	public static void PutParkedCarIntoPool(GameObject obj)
	{
		if (maxParkedCars == 0)
			return;

		if (obj != null)
		{
			poolParkedCars.Add(obj);
			try
			{
				obj.SetActive(false);
			}
			catch { }
		}
	}

	public static void ClearParkedCarPool()
	{
		if (maxParkedCars == 0)
			return;

		// Walks backwards so that RemoveAt does not shift entries still to be visited.
		for (int i = poolParkedCars.Count - 1; i > 0; i--)
		{
			GameObject curPed = poolParkedCars[i];
			poolParkedCars.RemoveAt(i);
			Destroy(curPed);
		}

		poolParkedCars = null;
	}

	void Awake()
	{
		curCamera = Camera.main.transform;
	}

	// Start is called before the first frame update
	void Start()
	{
		porcentagemParkedCars = CyveviaPrefs.GetInt("porcentagemCarrosEstacionados", 100) * 0.01f;

		if (porcentagemParkedCars == 0)
		{
			maxParkedCars = 0;
			return;
		}

		// A stored 40 gives 0.4, and (int)(300 * 0.4) = 120 cars.
		maxParkedCars = (int)(maxParkedCarsHardCoded * porcentagemParkedCars);
		CreateRandomParkedCarsPool();
	}

	public static void RemoveParkedCar(GameObject ped)
	{
		if (maxParkedCars == 0)
			return;

		PutParkedCarIntoPool(ped);
	}


}
