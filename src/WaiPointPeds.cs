/*
 * Pedestrian path node that spawns pedestrians or cyclists and stitches separate paths together.
 * Spawner nodes first randomize both a skip chance and an interval. They spawn once in Start if
 * the camera is near, then repeat through SpawnAgora, which requires the camera distance to fall
 * inside the controller's pedestrian window. Start and end nodes get a trigger sphere, are barred
 * from spawning in OnEnable, and three seconds later run the same two linking searches as road
 * nodes, using a 1-unit radius.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WaiPointPeds : MonoBehaviour
{
  public bool isSpawner;
  public bool isCustomSpawner;
  public bool disallowAutoSpawner;
  public int intervaloPraSpawn = 5;
  public bool podeInstanciarCiclista = true;
  public Transform nextWayPoint;
  public Transform altWayPoint;
  public bool ehFinal;
  public bool ehInicio;
  private WaiPointPeds scriptDoPathSobreposto;
  /// <summary>
  /// Percent chance that a spawn attempt is skipped; spawners reroll it to between 10 and 60 in
  /// Awake.
  /// </summary>
  private float chanceDePular = 20f;

  public void SpawnAgora()
  {
    try
    {
      float num = Vector3.Distance(this.transform.position, CyveviaMobileControls.transformCamera.position);
      if (!(num < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawnPED) || !(num > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawnPED))
        return;
      this.SpawnPedsAgora();
    }
    catch
    {
    }
  }

  private void SpawnPedsAgora()
  {
    // Range(0,100) gives 0 to 99, so a chance of 30 skips on rolls 0 to 29, which is 30 percent.
    if (UnityEngine.Random.Range(0, 100) < this.chanceDePular)
      return;
    // Rolls 0 to 15 out of 0 to 99 give about a 16 percent cyclist share when cyclists are
    // allowed.
    if (this.podeInstanciarCiclista && MEPAI_Traffic_System_Controller.usarCiclistas && UnityEngine.Random.Range(0, 100) <= 15.0)
      MEPAI_Traffic_System_Controller.CYVEVIASpawnCiclistaAgora(this.transform.position, this.transform.rotation, ref this.nextWayPoint);
    else
      MEPAI_Traffic_System_Controller.CYVEVIASpawnPedAgora(this.transform.position, this.transform.rotation, ref this.nextWayPoint);
  }

  private void ChecaPraAssumirNextWaypoint()
  {
    if (this.ehFinal && !this.nextWayPoint)
    {
      Collider[] colliderArray = Physics.OverlapSphere(this.transform.position, 1f);
      for (int index = 0; index < colliderArray.Length; ++index)
      {
        if (!this.nextWayPoint)
        {
          try
          {
            this.nextWayPoint = colliderArray[index].GetComponent<WaiPointPeds>().nextWayPoint;
          }
          catch
          {
            // Resetting to null keeps the loop guard open so the next collider is tried.
            this.nextWayPoint = (Transform) null;
          }
        }
      }
    }
  }

  private void ChecaPraAssumirNextWaypointDoOutro()
  {
    if (!this.ehInicio || !this.nextWayPoint)
      return;
    Collider[] colliderArray = Physics.OverlapSphere(this.transform.position, 1f);
    for (int index = 0; index < colliderArray.Length; ++index)
    {
      try
      {
        WaiPointPeds component = colliderArray[index].GetComponent<WaiPointPeds>();
        // An unlinked end node receives this start node's successor, skipping the start node
        // itself.
        if (!component.nextWayPoint && component.ehFinal)
          component.nextWayPoint = this.nextWayPoint;
      }
      catch
      {
      }
    }
  }

  private void CriaColliders()
  {
    SphereCollider sphereCollider = this.gameObject.AddComponent<SphereCollider>();
    sphereCollider.radius = 1.5f;
    sphereCollider.isTrigger = true;
  }

  private void Awake()
  {
    if (this.ehFinal || this.ehInicio)
      this.CriaColliders();
    if (!this.isSpawner)
      return;
    this.chanceDePular = UnityEngine.Random.Range(10f, 60f);
    // The integer Range excludes the maximum, so a base of 5 becomes 4 to 8.
    this.intervaloPraSpawn = UnityEngine.Random.Range(this.intervaloPraSpawn - 1, this.intervaloPraSpawn + 4);
  }

  private void Start()
  {
    if (this.disallowAutoSpawner)
      return;
    try
    {
      if (this.isSpawner && this.nextWayPoint)
      {
        this.transform.LookAt(this.nextWayPoint);
        // The first spawn uses the vehicle maximum distance, not the pedestrian one, and has no
        // minimum check.
        if (Vector3.Distance(this.transform.position, CyveviaMobileControls.transformCamera.position) < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
          this.SpawnPedsAgora();
        // Scaled by the pedestrian factor and truncated to whole seconds.
        this.intervaloPraSpawn = (int) ((double) MEPAI_Traffic_System_Controller.intervaloPraSpawnFatorPeds * (double) this.intervaloPraSpawn);
        this.InvokeRepeating("SpawnAgora", (float) this.intervaloPraSpawn, (float) this.intervaloPraSpawn);
      }
    }
    catch
    {
    }
  }

  private void TentaCompletarAutoWaypoints()
  {
    this.ChecaPraAssumirNextWaypoint();
    this.ChecaPraAssumirNextWaypointDoOutro();
  }

  private void OnEnable()
  {
    if (!this.ehInicio && !this.ehFinal)
      return;
    // OnEnable runs before Start, so start and end nodes are barred from spawning before Start
    // checks the flag.
    this.disallowAutoSpawner = true;
    this.Invoke("TentaCompletarAutoWaypoints", 3f);
  }

  private void OnDrawGizmos()
  {
    if (this.isSpawner)
      Gizmos.color = Color.black;
    else
      Gizmos.color = Color.blue;
    Gizmos.DrawCube(this.transform.position, new Vector3(1.3f, 1.3f, 1.3f));
    Gizmos.DrawWireSphere(this.transform.position, 1.5f);
  }
}
