using UnityEngine;

public class TrocaMaterialMotoboy : MonoBehaviour {
    
    public Material[] mat;
    Renderer r;
	
	void Awake () {
        r = GetComponent<Renderer>();
    }

    /// <summary>
    /// Rerolls on every enable, so a reused object gets a new look each time.
    /// </summary>
    void OnEnable()
    {
        // Integer range 0–99 gives 51 of 100 values, about 51% shown.
        bool ativarBau = Random.Range(0, 100) <= 50;
        r.enabled = ativarBau;

        if (ativarBau)
        {
            // Needs a non-empty mat array.
            r.material = mat[Random.Range(0, mat.Length)];
        }
    }
}
