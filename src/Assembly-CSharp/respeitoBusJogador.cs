/*
 * Every three seconds, shows objBloqueios only if the Player was inside this trigger since the
 * last check.
 */
using UnityEngine;

public class respeitoBusJogador : MonoBehaviour
{

    bool jogadorTaNaCoisa;
    public GameObject objBloqueios;

    private void OnTriggerStay(Collider c)
    {
        if(c.CompareTag("Player"))
        {
            jogadorTaNaCoisa = true;
        }
    }

	// Start is called before the first frame update
	void Start()
    {
        InvokeRepeating("ChecaPlayer", 1,3);
    }

	void ChecaPlayer()
	{
		objBloqueios.SetActive(jogadorTaNaCoisa);
		// Cleared so that a player who has left hides the blocks at the next check.
		jogadorTaNaCoisa = false;
	}
}
