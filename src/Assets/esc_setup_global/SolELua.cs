/*
 * When its private flag is set, AlteraSolELua orbits this object around the world origin, about
 * the X axis, at 100 degrees per second.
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

public class SolELua : MonoBehaviour
{
    private bool rodarSolELua;

    private void AlteraSolELua()
    {
        if (this.rodarSolELua)
        {
            this.transform.RotateAround(Vector3.zero , Vector3.right , 100f * Time.deltaTime);
        }
    }
}
