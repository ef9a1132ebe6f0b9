/*
 * Road path node for traffic vehicles that spawns cars or buses and stitches separate paths
 * together. Spawner nodes spawn cars and custom spawners spawn buses. Each starts with one
 * immediate spawn in Start and then repeats on an interval, but only while the camera's distance
 * lies between the controller's minimum and maximum. Start and end nodes get a 1.5-unit trigger
 * sphere and never auto-spawn. Three seconds after they are enabled, an end node with no successor
 * adopts one from an overlapping node, and a start node passes its own successor to overlapping
 * end nodes that have none. When enabled, forceStop polls another object's active state twice a
 * second.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WaiPointCYVEVIA : MonoBehaviour
{
  /// <summary>
  /// Search radius in world units, shared by both path-linking searches.
  /// </summary>
  private float distanciaPraLigarUmNoOutro = 1f;
  public bool isSpawner;
  public bool isCustomSpawner;
  public bool disallowAutoSpawner;
  /// <summary>
  /// Base seconds between car spawns; Awake randomizes it and Start scales it by the controller's
  /// car factor.
  /// </summary>
  public int intervaloPraSpawn = 5;
  private int intervaloPraSpawnCustom = 20;
  public bool rightBlinker;
  public bool leftBlinker;
  public bool doExtraCheckAtFront;
  public Transform nextWayPoint;
  public Transform altWayPoint;
  public bool ehFinal;
  public bool ehInicio;
  private NovoAI_SegueWaypoint scriptDoAI;
  private WaiPointCYVEVIA scriptDoPathSobreposto;
  public bool aplicarMultiplicadorVelocidade;
  public float multiplicadorVelocidade = 1f;
  public bool useForceStop;
  public GameObject objForceStop;
  /// <summary>
  /// Written only by EnableDisableForceStop.
  /// </summary>
  [HideInInspector]
  public bool forceStop;

  public void SpawnAgoraCustom()
  {
    try
    {
      float num = Vector3.Distance(this.transform.position, CyveviaMobileControls.transformCamera.position);
      // A spawn needs the distance strictly inside the window: with min 40 and max 200, 120 spawns
      // but 40 or 250 do not. Exceptions are swallowed so the repeating invoke keeps running.
      if (!(num < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn) || !(num > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawn))
        return;
      this.SpawnCarrosAgoraCustom();
    }
    catch
    {
    }
  }

  private void SpawnCarrosAgoraCustom()
  {
    Vector3 newPos = this.transform.position;
    // Realistic movement lifts the spawn point 1 unit for buses (cars use 2 units below).
    if (MEPAI_Traffic_System_Controller.useRealisticMovement)
      newPos = new Vector3(this.transform.position.x, this.transform.position.y + 1f, this.transform.position.z);
    // The new bus starts heading toward this node's successor.
    MEPAI_Traffic_System_Controller.CYVEVIASpawnBusaoAgora(newPos, this.transform.rotation, this.nextWayPoint, (string) null);
  }

  public void SpawnAgora()
  {
    try
    {
      float num = Vector3.Distance(this.transform.position, CyveviaMobileControls.transformCamera.position);
      if (!(num < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn) || !(num > MEPAI_Traffic_System_Controller.minDistanciaDoPlayerPraSpawn))
        return;
      this.SpawnCarrosAgora();
    }
    catch
    {
    }
  }

  private void SpawnCarrosAgora()
  {
    Vector3 newPos = this.transform.position;
    if (MEPAI_Traffic_System_Controller.useRealisticMovement)
      newPos = new Vector3(this.transform.position.x, this.transform.position.y + 2f, this.transform.position.z);
    MEPAI_Traffic_System_Controller.CYVEVIASpawnCarroAgora(newPos, this.transform.rotation, this.nextWayPoint);
  }

  private void ChecaPraAssumirNextWaypoint()
  {
    if (this.ehFinal && !this.nextWayPoint)
    {
      Collider[] colliderArray = Physics.OverlapSphere(this.transform.position, this.distanciaPraLigarUmNoOutro);
      for (int index = 0; index < colliderArray.Length; ++index)
      {
        if (!this.nextWayPoint)
        {
          try
          {
            // If the sphere finds this node's own trigger, this copies its own null successor and
            // the search simply continues.
            this.nextWayPoint = colliderArray[index].GetComponent<WaiPointCYVEVIA>().nextWayPoint;
          }
          catch
          {
            // After a failure, resetting to null keeps the loop guard open for the next collider.
            this.nextWayPoint = (Transform) null;
          }
        }
      }
    }
  }

  private void ChecaPraAssumirNextWaypointDoOutro()
  {
    // A start node without a successor has nothing to share.
    if (!this.ehInicio || !this.nextWayPoint)
      return;
    Collider[] colliderArray = Physics.OverlapSphere(this.transform.position, this.distanciaPraLigarUmNoOutro);
    for (int index = 0; index < colliderArray.Length; ++index)
    {
      try
      {
        WaiPointCYVEVIA component = colliderArray[index].GetComponent<WaiPointCYVEVIA>();
        // Only unlinked end nodes are filled, and they get this node's successor rather than this
        // node: with end E, start S and S.next = N, E.next becomes N.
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
    // Radius 1.5 matches the wire sphere drawn in the gizmo.
    sphereCollider.radius = 1.5f;
    sphereCollider.isTrigger = true;
  }

  private void Awake()
  {
    if (this.ehFinal || this.ehInicio)
    {
      // Start and end nodes only join paths, so automatic spawning is turned off before Start
      // checks it.
      this.disallowAutoSpawner = true;
      this.CriaColliders();
    }
    if (this.isSpawner)
      this.intervaloPraSpawn = UnityEngine.Random.Range(this.intervaloPraSpawn - 1, this.intervaloPraSpawn + 4);
    if (this.isCustomSpawner)
      this.intervaloPraSpawnCustom = UnityEngine.Random.Range(this.intervaloPraSpawnCustom - 5, this.intervaloPraSpawnCustom + 5);
    if (!this.useForceStop)
      return;
    // The first poll is after 1 s, then one every 0.5 s.
    this.InvokeRepeating("EnableDisableForceStop", 1f, 0.5f);
  }

  private void EnableDisableForceStop()
  {
    try
    {
      // If objForceStop is missing, the exception drops to the catch and the stop is cleared.
      this.forceStop = this.objForceStop.activeInHierarchy;
    }
    catch
    {
      this.forceStop = false;
    }
  }

  private void Start()
  {
    if (this.disallowAutoSpawner)
      return;
    // Only spawners measure the distance; 9999 is just a placeholder for the others.
    float num = 9999f;
    if (this.isSpawner || this.isCustomSpawner)
      num = Vector3.Distance(this.transform.position, CyveviaMobileControls.transformCamera.position);
    try
    {
      if (this.isSpawner && this.nextWayPoint)
      {
        // Facing the successor gives spawned vehicles this node's rotation along the path.
        this.transform.LookAt(this.nextWayPoint);
        // The first spawn checks only the maximum distance, unlike SpawnAgora, which also requires
        // the minimum.
        if (num < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
          this.SpawnCarrosAgora();
        // Scaled and truncated: factor 1.5 on an interval of 6 gives 9 seconds.
        this.intervaloPraSpawn = (int) ((double) MEPAI_Traffic_System_Controller.intervaloPraSpawnFatorCars * (double) this.intervaloPraSpawn);
        this.InvokeRepeating("SpawnAgora", (float) this.intervaloPraSpawn, (float) this.intervaloPraSpawn);
      }
    }
    catch
    {
    }
    // A separate try means a failure in the car setup cannot stop the bus setup.
    try
    {
      if (!this.isCustomSpawner || !this.nextWayPoint)
        return;
      this.transform.LookAt(this.nextWayPoint);
      if (num < MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn)
        this.SpawnCarrosAgoraCustom();
      this.intervaloPraSpawnCustom = (int) ((double) MEPAI_Traffic_System_Controller.intervaloPraSpawnFatorBuses * (double) this.intervaloPraSpawnCustom);
      // The first repeated bus attempt comes after a fixed 5 s.
      this.InvokeRepeating("SpawnAgoraCustom", 5f, (float) this.intervaloPraSpawnCustom);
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

  private void SetLayerIgnoreRays() => this.gameObject.layer = 2;

  private void OnEnable()
  {
    if (!this.ehInicio && !this.ehFinal)
      return;
    // The delay gives other nodes time to add their trigger spheres in Awake, which the overlap
    // searches need to find them.
    this.Invoke("TentaCompletarAutoWaypoints", 3f);
  }

  private void OnDrawGizmos()
  {
    if (this.isCustomSpawner)
    {
      Gizmos.color = Color.red;
      Gizmos.DrawSphere(this.transform.position, 1.4f);
    }
    if (this.isSpawner)
      Gizmos.color = Color.yellow;
    else
      Gizmos.color = Color.green;
    Gizmos.DrawCube(this.transform.position, new Vector3(1.3f, 1.3f, 1.3f));
    if (this.ehFinal)
    {
      Gizmos.color = Color.red;
      Gizmos.DrawCube(this.transform.position, new Vector3(3.5f, 0.5f, 0.5f));
    }
    if (this.ehInicio)
    {
      Gizmos.color = Color.magenta;
      Gizmos.DrawCube(this.transform.position, new Vector3(0.5f, 0.5f, 3.5f));
    }
    if (this.doExtraCheckAtFront)
      Gizmos.color = Color.red;
    Gizmos.DrawWireSphere(this.transform.position, 1.5f);
    // A node with no successor also gets a large gray sphere so broken paths stand out.
    if (this.nextWayPoint)
      return;
    Gizmos.color = Color.gray;
    Gizmos.DrawSphere(this.transform.position, 3f);
  }

  private void OnTriggerNaoEnterXXX(Collider carroQueEntrou)
  {
    try
    {
      if (this.ehInicio || !carroQueEntrou.CompareTag("AIBus"))
        return;
      this.scriptDoAI = carroQueEntrou.GetComponent<NovoAI_SegueWaypoint>();
      if (this.nextWayPoint)
      {
        if (!(this.scriptDoAI.waypoint.transform == this.transform) && this.scriptDoAI.waypoint)
          return;
        bool flag = false;
        if (this.altWayPoint)
          flag = 10.0 < UnityEngine.Random.Range(0.0f, 15f);
        if (flag)
          this.scriptDoAI.waypoint = this.altWayPoint;
        else
          this.scriptDoAI.waypoint = this.nextWayPoint;
        this.scriptDoAI.checaNovosParametrosWaypointAgora = true;
      }
      else
        MEPAI_Traffic_System_Controller.RemoveCar(carroQueEntrou.gameObject);
    }
    catch
    {
    }
  }
}
