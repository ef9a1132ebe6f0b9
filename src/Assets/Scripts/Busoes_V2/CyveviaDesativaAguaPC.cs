/*
 * Destroys its GameObject on load unless the agua preference, which defaults to 1, equals 2.
 */
using UnityEngine;

public class CyveviaDesativaAguaPC : MonoBehaviour
{
    void Awake()
    {
        if (CyveviaPrefs.GetInt("agua", 1) != 2) Destroy(gameObject);
    }
}
