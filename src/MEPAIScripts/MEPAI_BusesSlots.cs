/*
 * Exposes itself through a static instance and returns new copies of a random bus prefab from a
 * right-side or left-side list.
 */
using UnityEngine;

public class MEPAI_BusesSlots : MonoBehaviour
{
    public static MEPAI_BusesSlots instance;
    public GameObject[] prefabsBusesRight;
    public GameObject[] prefabsBusesLeft;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public GameObject GetBusRight()
    {
        // The array must be non-empty, and each call creates a new object.
        return Instantiate(prefabsBusesRight[Random.Range(0, prefabsBusesRight.Length)]);
    }

    public GameObject GetBusLeft()
    {
        return Instantiate(prefabsBusesLeft[Random.Range(0, prefabsBusesLeft.Length)]);
    }
}
