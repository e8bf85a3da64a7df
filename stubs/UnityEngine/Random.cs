// Stand-in for Unity's Random (not Unity): seeded, so runs repeat.
namespace UnityEngine
{
    /// <summary>
    /// Seeded with 0 until InitState, so every run repeats; Unity picks a new seed at startup.
    /// </summary>
    public static class Random
    {
        static System.Random rng = new System.Random(0);

        public static void InitState(int seed) => rng = new System.Random(seed);
        internal static void Reset() => InitState(0);

        // [0, 1] with both ends included, like Unity.
        public static float value => (float)(rng.Next(0x1000001) / (double)0x1000000);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * value;
        public static Vector2 insideUnitCircle
        {
            get
            {
                float angle = value * 2 * Mathf.PI, r = Mathf.Sqrt(value);
                return new Vector2(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r);
            }
        }
    }
}
