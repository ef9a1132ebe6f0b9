/*
 * Reads the agua preference (default 1) on load: a value of 2 destroys the whole GameObject, and a
 * value of 1 keeps it and removes only this script.
 */
using UnityEngine;

public class CyveviaDesativaAguaSimples : MonoBehaviour
{
    void Awake()
    {
        switch (CyveviaPrefs.GetInt("agua", 1))
        {
            case 2:
                Destroy(gameObject);
                return;
            case 1:
                Destroy(this);
                return;
            case 0:
                // A value of 0 also strips the WaterBasicCYVEVIA component; any other value leaves
                // everything in place, including this script.
                try { Destroy(GetComponent<WaterBasicCYVEVIA>()); } catch { }
                Destroy(this);
                return;
        }
    }
}
