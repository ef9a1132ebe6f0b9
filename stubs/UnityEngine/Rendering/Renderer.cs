// Stand-in for the Unity engine (UnityEngine): Renderer, MeshRenderer, ParticleSystemRenderer, LineRenderer, ShadowCastingMode. Not Unity's code.
namespace UnityEngine.Rendering
{
    /// <summary>
    /// Only two of Unity's modes are defined here; Unity also has two-sided and shadows-only
    /// casting.
    /// </summary>
    public enum ShadowCastingMode { Off, On }
}

namespace UnityEngine
{
    using UnityEngine.Rendering;

    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        bool[] own = new bool[0];              // true where the renderer already has its own copy
        public bool enabled { get; set; } = true;
        public bool receiveShadows { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
        public Material sharedMaterial { get => mats.Length > 0 ? mats[0] : null; set => SetFirst(value, false); }
        // the renderer's own copy of its first material (made on first use, blank when there is none)
        public Material material
        {
            get { if (mats.Length == 0 || mats[0] == null) SetFirst(new Material(), true); return Own(0); }
            set => SetFirst(value, true);
        }
        public Material[] materials
        {
            get { if (mats.Length == 0) SetFirst(new Material(), true); for (int i = 0; i < mats.Length; i++) Own(i); return (Material[])mats.Clone(); }
            set => Set(value, true);
        }
        public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => Set(value, false); }
        void Set(Material[] m, bool owned) { mats = m == null ? new Material[0] : (Material[])m.Clone(); own = new bool[mats.Length]; for (int i = 0; i < own.Length; i++) own[i] = owned; }
        void SetFirst(Material m, bool owned) { if (mats.Length == 0) Set(new Material[1], false); mats[0] = m; own[0] = owned; }
        Material Own(int i)
        {
            if (!own[i] && mats[i] != null) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
            own[i] = true;
            return mats[i];
        }
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[0];
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool useWorldSpace { get; set; } = true;
        public int positionCount { get => points.Length; set => System.Array.Resize(ref points, value); }
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPositions(Vector3[] positions) { for (int i = 0; i < points.Length && i < positions.Length; i++) points[i] = positions[i]; }
        public Vector3 GetPosition(int index) => points[index];
    }
}
