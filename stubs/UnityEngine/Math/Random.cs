// Stand-in for the Unity engine (UnityEngine): Random (seedable). Not Unity's code.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rnd = new System.Random();
        public static void InitState(int seed) { rnd = new System.Random(seed); }
        public static float value => (float)rnd.NextDouble();
        // float range: both ends inclusive
        public static float Range(float min, float max) => min + (float)rnd.NextDouble() * (max - min);
        // int range: max exclusive
        public static int Range(int min, int max) => max > min ? rnd.Next(min, max) : min;
    }
}
