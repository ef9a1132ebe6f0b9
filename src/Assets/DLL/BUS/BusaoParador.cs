/*
 * Tracks whether this object is inside a trigger tagged CYVEVIABusStop. Entering sets the entered
 * flag and caches that collider's CYVEVIABusStop component. Leaving sets the left flag and clears
 * the cached component, and disabling resets every flag and the reference.
 */
using UnityEngine;

public class BusaoParador : MonoBehaviour
{
	public NovoAI_SegueWaypoint scriptAI;
	private CYVEVIABusStop scriptPonto;

	private bool entrouNoPonto;
	private bool tahEsperando;
	private bool saiuDoPonto;
	void Awake ()
	{
		// Falls back to a component on the same object when none is assigned in the inspector.
		if (scriptAI == null) {
			scriptAI = GetComponent<NovoAI_SegueWaypoint> ();
		}
	}
	
	void OnTriggerEnter (Collider c)
	{
		if (!c.CompareTag ("CYVEVIABusStop")) {
			return;
		}
	
	
		entrouNoPonto = true;
		tahEsperando = false;
		saiuDoPonto = false;
	
		try {
			scriptPonto = c.GetComponent<CYVEVIABusStop> ();
		} catch {
		}
	}
	
	void OnTriggerExit (Collider c)
	{
		if (!c.CompareTag ("CYVEVIABusStop")) {
			return;
		}
		entrouNoPonto = false;
		tahEsperando = false;
		saiuDoPonto = true;
	
		scriptPonto = null;
	
	}
	
	void Update ()
	{
	}

	void OnDisable(){
		
		entrouNoPonto = false;
		tahEsperando = false;
		saiuDoPonto = false;
	
		scriptPonto = null;
		
	}
	
}
