/*
 * Keeps one live instance: any later copy destroys its own object in Awake, so the first one stays
 * as the static instance.
 */
using UnityEngine;

public class PoolPessoasParadas : MonoBehaviour {

    public static PoolPessoasParadas instance;

    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
    }

}//end class
