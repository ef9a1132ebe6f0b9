/*
 * Turns objPraAtivar on by chance, at odds set by chanceDeAparecerEm100, and otherwise turns it
 * off.
 */
using UnityEngine;

public class CyveviaTremParadoRandom : MonoBehaviour
{
    public GameObject objPraAtivar;

    public int chanceDeAparecerEm100 = 10;
    void Awake ()
    {
    	try {
			// Range(0, 101) yields 0 to 100, so a chance of 10 accepts 11 of 101 values.
			objPraAtivar.SetActive (Random.Range (0, 101) <= chanceDeAparecerEm100);
		} catch { }
    }
}
