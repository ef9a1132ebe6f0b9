/*
 * Blinks the Image on this object by toggling it every 10 seconds, starting 10 seconds after
 * ComecaPiscada is called. A static instance gives other code access to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class piscaPiscaIcone : MonoBehaviour {

    public static piscaPiscaIcone instance;

    Image icone;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void ComecaPiscada()
    {
        // The Image is fetched here, so PiscaPisca must not run before ComecaPiscada; calling
        // ComecaPiscada again schedules a second repeat.
        icone = GetComponent<Image>();

        InvokeRepeating("PiscaPisca", 10, 10);
    }

    void PiscaPisca()
    {
        icone.enabled = !icone.enabled;
    }
}
