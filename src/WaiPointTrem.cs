/*
 * Railway path node that spawns whole trains and stitches separate track paths together. In Start,
 * a spawner finds the train pool and then repeatedly instantiates a train of the chosen type while
 * the camera is within the pool's distance window. Each train is created inactive, turned toward
 * the next node, and every locomotive and wagon follower inside it receives that node as its
 * target before the train is activated. Start and end nodes lose the spawner role, get a trigger
 * sphere, and three seconds after being enabled run the same linking searches as road nodes.
 */
using UnityEngine;
using UnityEngine.UI;

public class WaiPointTrem : MonoBehaviour
{
  [Header("Spawner control")]
  public bool isSpawner;
  public GameObject specificTrain;
  public bool randomSegsToWaitAtStart = true;
  /// <summary>
  /// Seconds before the first spawn; replaced by a random value when randomSegsToWaitAtStart is
  /// set.
  /// </summary>
  public int segsToWaitAtStart = 5;
  public int segsInterval = 120;
  public CyveviaTrem1Pool.TiposTrem tipoTremPraSpawn = CyveviaTrem1Pool.TiposTrem.suburbio;
  private CyveviaTrem1Pool scriptTremPool;
  public bool isCustomSpawner;
  [Header("More settings")]
  private float distanciaPraLigarUmNoOutro = 1f;
  public bool rightBlinker;
  public bool leftBlinker;
  public Transform nextWayPoint;
  public Transform altWayPoint;
  public bool ehFinal;
  public bool ehInicio;
  private NovoAI_SegueWaypoint scriptDoAI;
  private WaiPointTrem scriptDoPathSobreposto;
  public bool aplicarMultiplicadorVelocidade;
  public float multiplicadorVelocidade = 1f;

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
            this.nextWayPoint = colliderArray[index].GetComponent<WaiPointTrem>().nextWayPoint;
          }
          catch
          {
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
    Collider[] colliderArray = Physics.OverlapSphere(this.transform.position, this.distanciaPraLigarUmNoOutro);
    for (int index = 0; index < colliderArray.Length; ++index)
    {
      try
      {
        WaiPointTrem component = colliderArray[index].GetComponent<WaiPointTrem>();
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
    if (!this.ehFinal && !this.ehInicio)
      return;
    // Awake precedes Start, so start and end nodes can never reach the spawning setup.
    this.isSpawner = false;
    this.CriaColliders();
  }

  private void Start()
  {
    if (!this.isSpawner)
      return;
    this.scriptTremPool = (CyveviaTrem1Pool) UnityEngine.Object.FindObjectOfType(typeof (CyveviaTrem1Pool));
    // Without a pool or a successor, spawning is turned off for good.
    if (this.scriptTremPool == null || this.nextWayPoint == null)
      this.isSpawner = false;
    else
    {
      if (this.randomSegsToWaitAtStart)
        this.segsToWaitAtStart = UnityEngine.Random.Range(0, this.segsInterval);
      this.InvokeRepeating("SpawnAgoraTrem", (float) this.segsToWaitAtStart, (float) this.segsInterval);
    }
  }

  private void SpawnAgoraTrem()
  {
    // Spawns only when the camera is between the pool's minimum and maximum distances, with both
    // bounds included.
    if (Vector3.Distance(CyveviaMobileControls.transformCamera.position, this.transform.position) > CyveviaTrem1Pool.maxDistPraSpawn || Vector3.Distance(CyveviaMobileControls.transformCamera.position, this.transform.position) < CyveviaTrem1Pool.minDistPraSpawn)
      return;
    try
    {
      GameObject gameObject = (GameObject) null;
      try
      {
        // Custom uses the assigned prefab, and the other types draw from the pool; a failure
        // leaves the prefab null and the method returns.
        switch (this.tipoTremPraSpawn)
        {
          case CyveviaTrem1Pool.TiposTrem.custom:
            gameObject = this.specificTrain;
            break;
          case CyveviaTrem1Pool.TiposTrem.suburbio:
            gameObject = this.scriptTremPool.GetRandomSuburbioTrain();
            break;
          case CyveviaTrem1Pool.TiposTrem.metro:
            gameObject = this.scriptTremPool.GetRandomMetroTrain();
            break;
          case CyveviaTrem1Pool.TiposTrem.cargas:
            gameObject = this.scriptTremPool.GetRandomCargasTrain();
            break;
        }
      }
      catch
      {
      }
      if (!(gameObject != null))
        return;
      GameObject go = UnityEngine.Object.Instantiate<GameObject>(gameObject, this.transform.position, this.transform.rotation);
      if (!(go != null))
        return;
      // The instance stays inactive while its followers are configured and is activated only at
      // the end.
      go.SetActive(false);
      go.transform.LookAt(this.nextWayPoint.position);
      try
      {
        // includeInactive is true because the root is inactive; without it no followers would be
        // found.
        foreach (NovoAI_SegueWaypointTrem componentsInChild in go.GetComponentsInChildren(typeof (NovoAI_SegueWaypointTrem), true))
          componentsInChild.waypoint = this.nextWayPoint;
        foreach (NovoAI_SegueWaypointTremVagao componentsInChild in go.GetComponentsInChildren(typeof (NovoAI_SegueWaypointTremVagao), true))
          componentsInChild.waypoint = this.nextWayPoint;
      }
      catch
      {
        if (Zebug.Zebugar)
          Zebug.LogError((object) "Nao deu pra ativar o spawner no trem que acabou de criar");
        go.GetComponent<CyveviaTremRoot>().DestroiTremAgora();
      }
      go.SetActive(true);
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
    this.Invoke("TentaCompletarAutoWaypoints", 3f);
  }

  private void OnDrawGizmos()
  {
    float x = 1.3f;
    float y = 1.3f;
    if (this.isSpawner)
    {
      Gizmos.color = Color.red;
      x = 1.5f;
      y = 10f;
    }
    else
      Gizmos.color = Color.cyan;
    // Spawners are drawn as a tall red column, 1.5 by 10 by 1.5.
    Gizmos.DrawCube(this.transform.position, new Vector3(x, y, x));
    Gizmos.DrawWireSphere(this.transform.position, 1.5f);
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
