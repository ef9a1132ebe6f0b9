/*
 * Hides the assigned object while a Player-tagged collider is inside this trigger and shows it
 * again when it exits.
 */
using UnityEngine;

public class CYVEVIABlocos : MonoBehaviour
{
  public GameObject objetoPraAtivarOuDesativar;

  private void OnTriggerEnter(Collider other)
  {
    if (!other.CompareTag("Player"))
      return;
    this.objetoPraAtivarOuDesativar.SetActive(false);
  }

  private void OnTriggerExit(Collider other)
  {
    if (!other.CompareTag("Player"))
      return;
    this.objetoPraAtivarOuDesativar.SetActive(true);
  }
}
