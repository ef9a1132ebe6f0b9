/*
 * Marks this GameObject's child meshes for Unity static batching through
 * StaticBatchingUtility.Combine.
 */
using UnityEngine;

public class CyveviaStaticBatching : MonoBehaviour
{
    void BatchaJa()
    {
        StaticBatchingUtility.Combine(gameObject);
    }
}
