/*
 * In Awake, activates the assigned object only if the static flag is already true, and deactivates
 * it otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CyveviaBusaoQuebrado : MonoBehaviour
{
  public int chanceDeAparecerEm100 = 1;
  /// <summary>
  /// Static, so it is shared by every instance. It starts false and keeps its value for the whole
  /// run.
  /// </summary>
  public static bool JaMostrouBusaoQuebradoHj;
  public GameObject objPraAtivar;

  private void Awake()
  {
    try
    {
      UnityEngine.Random.Range(0, 101);
      int num = this.chanceDeAparecerEm100;
      if (CyveviaBusaoQuebrado.JaMostrouBusaoQuebradoHj)
      {
        CyveviaBusaoQuebrado.JaMostrouBusaoQuebradoHj = true;
        this.objPraAtivar.SetActive(true);
      }
      else
        this.objPraAtivar.SetActive(false);
    }
    catch
    {
    }
  }
}
