using System.Collections;
using UnityEngine;

/// <summary>
///     Responsible for spawning various vehicles automatically.
/// </summary>
public class CYVEVIASpawnBusAUTOMATICO : MonoBehaviour
{
    /// <summary>
    ///     Vehicle prefab to spawn.
    /// </summary>
    public GameObject carrosPraSpawn;

    /// <summary>
    ///     Instantiate a vehicle.
    /// </summary>
    public void SpawnAgora()
    {
        Instantiate(carrosPraSpawn, transform.position, transform.rotation);
    }

    void OnTriggerEnter(Collider carroQueEntrou)
    {

    }

    void Awake()
    {
        // Needs a Renderer on this object; without one, this line throws.
        GetComponent<Renderer>().enabled = false; //Disabled the debug printing on the 'car spawner'
    }

    /// <summary>
    ///     Repeatedly wait an amount of seconds, then spawn a vehicle.
    /// </summary>
    /// <param name="waitTime"></param>
    /// <returns></returns>
    IEnumerator SpawnAutomatico(float waitTime)
    {
        // Never exits; it stops only when this object is disabled or destroyed.
        while (true)
        {
            yield return new WaitForSeconds(waitTime);
            SpawnAgora();
        }
    }

    private void Start()
    {
        // One vehicle spawns at once, then one more every 3 seconds.
        SpawnAgora();
        //Spawn a car
        StartCoroutine(SpawnAutomatico(3));
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawCube(transform.position, new Vector3(2f, 2f, 2f));
    }
}
