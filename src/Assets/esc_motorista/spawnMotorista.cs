/*
 * Ensures a seated figure sits at this object. If none is assigned, a prefab is loaded from
 * Resources and instantiated here. The figure is then marked as seated, parented to this object,
 * untagged and stripped of its Rigidbody.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using UnityStandardAssets.ImageEffects;

public class spawnMotorista : MonoBehaviour
{
    public GameObject cloneAI;

    private void Start()
    {
        if (this.cloneAI == null)
            this.cloneAI = Instantiate(Resources.Load("pedsAI/Model_M_Salesman") , this.transform.position , Quaternion.identity) as GameObject;

        if (this.cloneAI != null)
        {
            this.cloneAI.GetComponent<PedsCYVEVIASegueWayPoint>().tipoMovimento = 0;
            this.cloneAI.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado = true;
            this.cloneAI.transform.SetParent(this.transform);
            this.cloneAI.tag = "Untagged";
            // Destroy takes effect at the end of the frame; after that the clone moves only with
            // its parent.
            GameObject.Destroy(this.cloneAI.GetComponent<Rigidbody>());
        }
    }
}
