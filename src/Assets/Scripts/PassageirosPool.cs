/*
 * Builds and hands out passenger people objects through the traffic controller's random spawner,
 * and flags each one as a ped waiting at a stop by setting ehPedNoPonto on its waypoint script.
 * CreateRandomPassageirosPool fills the static list and ClearPassageiroPool empties it.
 * GetPassageirosFromPool spawns a fresh object on each call instead of taking one from that list.
 * Returning or removing a passenger destroys it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PassageirosPool : MonoBehaviour
{
    public static List<GameObject> poolPassageiros;
    /// <summary>
    /// This is an upper bound on spawn attempts, not a guaranteed count: null results are skipped,
    /// so the list can end up with fewer entries.
    /// </summary>
    public static int maxPassageiros = 180;

    public static void CreateRandomPassageirosPool()
    {
        poolPassageiros = new List<GameObject>();

        for (int i = 0; i < maxPassageiros; i++)
        {
            GameObject obj = null;

            obj = MEPAI_Traffic_System_Controller.ReturnRandomPeopleNovo(MEPAI_Traffic_System_Controller.TipoPessoaASpawn.passageiro);

            if (obj != null)
            {
                try
                {
                    // Reading the field throws when the object has no waypoint script; the empty
                    // catch keeps such an object in the pool without the flag.
                    obj.GetComponent<PedsCYVEVIASegueWayPoint>().ehPedNoPonto = true;
                }
                catch
                {
                }

                poolPassageiros.Add(obj);
            }
        }//end for
    }

    public static GameObject GetPassageirosFromPool()
    {
        GameObject g = null;

        g = MEPAI_Traffic_System_Controller.ReturnRandomPeopleNovo(MEPAI_Traffic_System_Controller.TipoPessoaASpawn.passageiro);

        if (g != null)
        {
            try
            {
                g.GetComponent<PedsCYVEVIASegueWayPoint>().ehPedNoPonto = true;
            }
            catch
            {
            }
        }

        return g;
    }

    public static void PutPassageiroIntoPool(GameObject obj)
    {
        Destroy(obj);
    }

    public static void ClearPassageiroPool()
    {
        // The loop walks backward so RemoveAt never shifts entries that have not been visited yet.
        // The list is set to null afterwards, so CreateRandomPassageirosPool must run again before
        // another clear.
        for (int i = (poolPassageiros.Count - 1); i >= 0; i--)
        {
            GameObject g = poolPassageiros[i];
            poolPassageiros.RemoveAt(i);
            Destroy(g);
        }

        poolPassageiros = null;
    }

    public static void RemovePassageiro(GameObject ped)
    {
        PutPassageiroIntoPool(ped);
    }
}
