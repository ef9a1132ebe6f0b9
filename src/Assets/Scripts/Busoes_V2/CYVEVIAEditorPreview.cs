/*
 * An empty component marked ExecuteInEditMode; it adds no behaviour of its own.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CYVEVIAEditorPreview : MonoBehaviour
{

}
