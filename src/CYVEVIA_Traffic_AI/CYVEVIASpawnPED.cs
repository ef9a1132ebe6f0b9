/*
 * Spawns pedestrians, or sometimes cyclists, at this object's position and rotation on a repeating
 * timer while the camera is inside the controller's pedestrian distance band. Each tick can also
 * be skipped at random, using a skip chance that Awake picks for each instance. Awake removes the
 * spawner when maxPeds is zero, randomizes the skip chance and interval, and strips the renderer.
 * Start scales the interval by the pedestrian factor and begins calling SpawnAgora at once. The
 * next waypoint is passed by reference to the controller, which may reassign this field.
 */
using UnityEngine;

/// <summary>
///     Responsible for spawning pedestrians automatically.
/// </summary>
public class CYVEVIASpawnPED : MonoBehaviour
{
    /// <summary>
    ///     Next AI Waypoint for the Spawned Pedestrian.
    /// </summary>
    public Transform proximoPathProAI;
    public int intervaloPraSpawn = 5;

    /// <summary>
    /// Skip chance in percent; Awake replaces the default with a random float from 10 to 60.
    /// </summary>
    float chanceDePular = 20;




    /// <summary>
    ///     Spawn a pedestrian when the camera is within range.
    /// </summary>
    public void SpawnAgora()
    {
        try
        {
            float distanciaDaCamera = Vector3.Distance(transform.position, CyveviaMobileControls.transformCamera.position);
            if (distanciaDaCamera < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED)
            {
                if (distanciaDaCamera > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawnPED)
                {
                    SpawnPedsAgora();
                }
            }
        }
        catch
        {

        }
    }
    private void SpawnPedsAgora()
    {
        // The integer roll is 0 to 99 and spawning needs roll >= chance, e.g. a chance of 25.3
        // lets rolls 26 to 99 through, a 74% spawn rate.
        if (Random.Range(0, 100) >= chanceDePular)
        {
            if (MEPAI_Traffic_System_Controller.usarCiclistas)
            {
                // Rolls 0 to 15 inclusive pick a cyclist, 16 of 100 outcomes, so about 16% of
                // spawns when cyclists are enabled.
                if (Random.Range(0, 100) <= 15)
                { 
                    MEPAI_Traffic_System_Controller.CYVEVIASpawnCiclistaAgora(transform.position, transform.rotation, ref proximoPathProAI);
                }
                else
                {
                    MEPAI_Traffic_System_Controller.CYVEVIASpawnPedAgora(transform.position, transform.rotation, ref proximoPathProAI);
                }
            }
            else
            {
                MEPAI_Traffic_System_Controller.CYVEVIASpawnPedAgora(transform.position, transform.rotation, ref proximoPathProAI);
            }
        }
    }
    void Awake()
    {

        if (MEPAI_Traffic_System_Controller.maxPeds == 0)
        {
            Destroy(gameObject);
            return;
        }
        chanceDePular = Random.Range(10f, 60f);
        // The maximum is exclusive, so the default 5 becomes an integer from 4 to 8.
        intervaloPraSpawn = Random.Range(intervaloPraSpawn - 1, intervaloPraSpawn + 4);
        try
        {
            Destroy(GetComponent<Renderer>()); //Disabled the debug printing on the 'car spawner'
        }
        catch
        {

        }
    }




    private void Start()
    {
        intervaloPraSpawn = (int)(MEPAI_Traffic_System_Controller.intervaloPraSpawnFatorPeds * intervaloPraSpawn); //aplicando tempo pra spawnar
        // The first call has no delay, unlike the vehicle spawner.
        InvokeRepeating(nameof(SpawnAgora), 0, intervaloPraSpawn); //Begins the cycle of spawning pedestrians
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawCube(transform.position, new Vector3(2f, 2f, 2f));
    }
}
