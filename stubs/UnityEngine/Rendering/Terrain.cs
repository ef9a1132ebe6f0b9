// Stand-in for the Unity engine (UnityEngine): Terrain (holds its settings, draws nothing). Not Unity's code.
namespace UnityEngine
{
    public class Terrain : Behaviour
    {
        public float heightmapPixelError { get; set; } = 5f;
        public float basemapDistance { get; set; } = 1000f;
        public float detailObjectDistance { get; set; } = 80f;
        public float detailObjectDensity { get; set; } = 1f;
        public float treeDistance { get; set; } = 5000f;
        public float treeBillboardDistance { get; set; } = 50f;
        public float treeCrossFadeLength { get; set; } = 5f;
        public int treeMaximumFullLODCount { get; set; } = 50;
        public bool drawTreesAndFoliage { get; set; } = true;
        public bool collectDetailPatches { get; set; } = true;
    }
}
