// Stand-in for Runtime Inspector & Hierarchy (Unity Asset Store in-game inspector): RuntimeInspector holding the inspected object. Not the asset's code.
using UnityEngine;

namespace RuntimeInspectorNamespace
{
    public class RuntimeInspector : MonoBehaviour
    {
        public object InspectedObject;

        public void Inspect(object obj) { InspectedObject = obj; }
    }
}
