/*
 * Keeps one shared instance holding pools of vehicle prefabs. Awake sets the instance and
 * OnDestroy clears it. Each getter instantiates a random prefab from one pool and returns the new
 * object at the prefab's default pose, so the caller places it.
 */
using UnityEngine;

public class MEPAI_VehicleSlots : MonoBehaviour
{
    public static MEPAI_VehicleSlots instance;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        // Clears the static reference so that callers see null after this object is destroyed.
        instance = null;
    }

    public GameObject[] prefabsCars;
    public GameObject[] prefabsTrucks;
    public GameObject[] prefabsSpecials;
    public GameObject[] prefabsParkedCars;

    public GameObject GetCar ()
    {
        GameObject carroASerRetornado = null;
        // Random.value covers 0 to 1 inclusive, so about 5% of requests return a special vehicle
        // instead of a regular car.
        if (Random.value <= 0.05f)
        {
            // The integer Random.Range excludes its maximum, so every index is valid; an empty
            // array makes the index out of range.
            carroASerRetornado = Instantiate(prefabsSpecials[Random.Range(0, prefabsSpecials.Length)]);
        }
        else
        {

            carroASerRetornado = Instantiate(prefabsCars[Random.Range(0, prefabsCars.Length)]);
        }

        return carroASerRetornado;
    }

    public GameObject GetTruck()
    {
        GameObject obj = Instantiate(prefabsTrucks[Random.Range(0, prefabsTrucks.Length)]);

        return obj;
    }

    public GameObject GetSpecial()
    {
        GameObject obj = Instantiate(prefabsSpecials[Random.Range(0, prefabsSpecials.Length)]);

        return obj;
    }

    public GameObject GetParkedCar()
    {
        return Instantiate(prefabsParkedCars[Random.Range(0, prefabsParkedCars.Length)]);
    }
}
