/*
 * If the 3D-tree option is on, swaps every object tagged Arvores1Medias or Arvores2Medias for a
 * randomly picked prefab from the matching array, keeping its position, rotation and local scale.
 * Otherwise the component destroys its own GameObject. Start caches the array lengths and then
 * hands the swap to Async.Run.
 */
using Xefier.Threading.Asynchronous;

using UnityEngine;

public class CyveviaArvoreSubstituidor : MonoBehaviour
{
  public GameObject[] arvores1Medias;
  public GameObject[] arvores2Medias;
  /// <summary>
  /// Cached prefab counts; a count of zero skips that tag group.
  /// </summary>
  private int qtdeArvores1Medias;
  private int qtdeArvores2Medias;

  private void Start()
  {
    if (CyveviaMobileControls.usarArvores3D)
    {
      this.qtdeArvores1Medias = this.arvores1Medias.Length;
      this.qtdeArvores2Medias = this.arvores2Medias.Length;
      this.TrocaArvoresAgoraAsync();
    }
    else
      Object.Destroy((Object) this.gameObject);
  }

  public void TrocaArvoresAgoraAsync() => Async.Run(new System.Action(this.TrocaArvoresAgora));

  private void TrocaArvoresAgora()
  {
    try
    {
      if (this.qtdeArvores1Medias > 0)
      {
        foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("Arvores1Medias"))
        {
          // The try block is per object, so one failed swap does not stop the rest.
          try
          {
            // The integer Range excludes its maximum, so with 3 prefabs the index is 0, 1 or 2.
            int index = UnityEngine.Random.Range(0, this.qtdeArvores1Medias);
            Object.Instantiate<GameObject>(this.arvores1Medias[index], gameObject.transform.position, gameObject.transform.rotation).transform.localScale = gameObject.transform.localScale;
            Object.Destroy((Object) gameObject);
          }
          catch
          {
          }
        }
      }
      // An empty second array ends the method here, after the first group is done.
      if (this.qtdeArvores2Medias <= 0)
        return;
      foreach (GameObject gameObject in GameObject.FindGameObjectsWithTag("Arvores2Medias"))
      {
        try
        {
          int index = UnityEngine.Random.Range(0, this.qtdeArvores2Medias);
          Object.Instantiate<GameObject>(this.arvores2Medias[index], gameObject.transform.position, gameObject.transform.rotation).transform.localScale = gameObject.transform.localScale;
          Object.Destroy((Object) gameObject);
        }
        catch
        {
        }
      }
    }
    catch
    {
    }
  }
}
