using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using NAudio.Wave;
using NVorbis;
using System.Media;
using System.Timers;
using Xefier.Threading.Async;
using Xefier.Core.UnityEvents;
using Stores;
using UnityStandardAssets.ImageEffects;
using HighlightingSystem;

public class spawnBusuSkin : MonoBehaviour
{
    void Update()
    {
        this.transform.RotateAround(this.transform.position , this.transform.up , Time.deltaTime * 15f);
    }
}
