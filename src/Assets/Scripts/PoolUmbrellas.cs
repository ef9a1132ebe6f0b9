/*
 * Pre-instantiates 30 inactive umbrellas from random male prefabs at wake. GetUmbrellaFromPool
 * lends them out first in, first out, and PutUmbrellaIntoPool takes them back deactivated. Only
 * the male branch does any pooling: a request with ehMulher true returns null, and a returned
 * umbrella flagged ehMulher is only deactivated. OnDestroy destroys whatever sits in the pool at
 * that moment.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolUmbrellas : MonoBehaviour {

    public static PoolUmbrellas instance;

    List<GameObject> poolUmbrellasMale;

    public GameObject[] umbrellasMale;

    void Awake()
    {
        instance = this;

        CreateRandomUmbrellaPool();
    }

    void OnDestroy()
    {
        ClearPool();
        instance = null;
    }

    void CreateRandomUmbrellaPool()
    {
        poolUmbrellasMale = new List<GameObject>();

        for (int i = 0; i < 30; i++)
        {
            GameObject obj = GetUmbrella(false);

            if (obj != null)
            {
                obj.SetActive(false);
                poolUmbrellasMale.Add(obj);
            }
        }//end for
    }

    GameObject GetUmbrella(bool ehMulher)
    {
        GameObject obj = null;

        if (!ehMulher)
        {
            // The prefab array is read through the static instance, so Awake must set instance
            // before it builds the pool. The integer Random.Range excludes its upper bound, so it
            // picks an index from 0 to Length-1.
            obj = Instantiate(instance.umbrellasMale[UnityEngine.Random.Range(0, umbrellasMale.Length)]);
        }

        return obj;
    }

    public GameObject GetUmbrellaFromPool(bool ehMulher)
    {
        GameObject obj = null;

        if (!ehMulher)
        {
            // An empty pool yields null rather than creating a new umbrella, so callers must check
            // the result.
            if (poolUmbrellasMale.Count > 0)
            {
                obj = poolUmbrellasMale[0];
                poolUmbrellasMale.RemoveAt(0);
            }
        }

        return obj;
    }

    public void PutUmbrellaIntoPool(GameObject obj, bool ehMulher)
    {
        if (obj != null)
        {
            if (!ehMulher)
            {
                poolUmbrellasMale.Add(obj);
            }

            try
            {
                obj.SetActive(false);
            }
            catch
            {

            }
        }
    }

    void ClearPool()
    {
        for (int i = (poolUmbrellasMale.Count - 1); i >= 0; i--)
        {
            GameObject g = poolUmbrellasMale[i];
            poolUmbrellasMale.RemoveAt(i);
            Destroy(g);
        }

        poolUmbrellasMale = null;
    }

}//end class
