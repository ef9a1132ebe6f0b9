/*
 * Spawns a vehicle at this object's position and rotation on a repeating timer, but only while the
 * camera is farther than the controller's minimum spawn distance and nearer than its maximum.
 * Awake removes the whole spawner when maxBuses is zero and otherwise strips its renderer. Start
 * does one immediate spawn, checking only the maximum distance, then scales the interval by the
 * bus factor and calls SpawnAgora every interval seconds after a 5 second delay. The actual
 * instancing is passed to the controller's bus spawn method along with the next waypoint.
 */
using UnityEngine;

/// <summary>
///     Responsible for spawning various vehicles automatically.
/// </summary>
public class CYVEVIASpawnCarCustom : MonoBehaviour
{
    /// <summary>
    ///     Next AI Waypoint for the Spawned Vehicle.
    /// </summary>
    public Transform proximoPathProAI;

    int intervaloPraSpawn = 20;


    /// <summary>
    /// Any exception, such as a missing camera transform, is swallowed, so a failed tick skips
    /// silently and the repeating timer keeps running.
    /// </summary>
    public void SpawnAgora()
    {
        try
        {
            float distanciaDaCamera = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
            if (distanciaDaCamera < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
            {
                if (distanciaDaCamera > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawn)
                {
                    SpawnCarrosAgora();
                }
            }
        }
        catch
        {

        }
    }

    void Awake()
    {
        // The integer Random.Range excludes its maximum, so the default 20 becomes a value from 15
        // to 24, which spreads spawners out so they do not fire in step.
        intervaloPraSpawn = Random.Range(intervaloPraSpawn - 5, intervaloPraSpawn + 5);
        if (MEPAI_Traffic_System_Controller.maxBuses == 0)
        {
            Destroy(gameObject);
            return;
        }
        try
        {
            Destroy(GetComponent<Renderer>()); //Disabled the debug printing on the 'car spawner'
        }
        catch
        {

        }
    }
    /// <summary>
    ///     Instantiate a vehicle.
    /// </summary>
    private void SpawnCarrosAgora()
    {
        Vector3 posToSpawn = transform.position;
        // With realistic movement the vehicle appears one unit higher than the spawner.
        if (MEPAI_Traffic_System_Controller.useRealisticMovement)
        {
            posToSpawn = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);
        }
        MEPAI_Traffic_System_Controller.CYVEVIASpawnBusaoAgora(posToSpawn, transform.rotation, proximoPathProAI,"TESTE");
    }

    private void Start()
    {
        if (Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position) < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
        {
            SpawnCarrosAgora();
        }
        // The scaled interval is truncated to an integer, e.g. a factor of 1.5 on 20 gives 30
        // seconds and 1.5 on 17 gives 25.
        intervaloPraSpawn = (int)(MEPAI_Traffic_System_Controller.intervaloPraSpawnFatorBuses * intervaloPraSpawn); //aplicando tempo pra spawnar
        InvokeRepeating(nameof(SpawnAgora), 5, intervaloPraSpawn); //Begins the cycle of spawning vehicles
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawCube(transform.position, new Vector3(2f, 2f, 2f));
    }
}
