/*
 * Declares an empty component with no fields or methods.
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

public class tempGiraVolante : MonoBehaviour
{
}
