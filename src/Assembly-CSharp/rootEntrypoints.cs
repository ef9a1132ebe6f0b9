/*
 * Holds an inspector-set array of GameObjects, entrypointsFilhos, with no behaviour.
 */
using UnityEngine;

public class rootEntrypoints : MonoBehaviour
{
    public GameObject[] entrypointsFilhos;
}
