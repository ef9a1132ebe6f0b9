/*
 * Keeps a scenery object active only while the main camera is within distanciaPraChecar of this
 * point. Awake hides the object and starts a coroutine that checks the distance every 0.3 s, for
 * as long as the component runs. The object is switched only when its state disagrees with the
 * distance.
 */
using System.Collections;
using UnityEngine;

public class CYVEVIAAtivaCenarioPerto : MonoBehaviour
{
  public GameObject objPraAtivar;
  public float distanciaPraChecar;
  private bool tavaAtivo;
  private bool tahPerto;

  private void AtivaOuDesativa()
  {
    this.tavaAtivo = this.objPraAtivar.activeInHierarchy;
    this.tahPerto = Vector3.Distance(this.transform.position, Camera.main.transform.position) < this.distanciaPraChecar;
    // Near and inactive turns it on; far and active turns it off; any other case changes nothing.
    if (this.tahPerto && !this.tavaAtivo)
      this.objPraAtivar.SetActive(true);
    else
    {
      if (this.tahPerto || !this.tavaAtivo)
        return;
      this.objPraAtivar.SetActive(false);
    }
  }

  private void OnDrawGizmosSelected()
  {
    Gizmos.color = Color.red;
    Gizmos.DrawWireSphere(this.transform.position, this.distanciaPraChecar);
  }

  private void Awake()
  {
    // StartCoroutine runs the first check right away, so a nearby object is turned back on during
    // this same Awake.
    this.objPraAtivar.SetActive(false);
    this.StartCoroutine(this.ProcessaAtivacao());
  }

  private IEnumerator ProcessaAtivacao()
  {
    while (true)
    {
      this.AtivaOuDesativa();
      yield return (object) new WaitForSeconds(0.3f);
    }
  }
}
