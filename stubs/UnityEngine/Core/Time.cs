// Stand-in for Unity's UnityEngine.Time: a clock that the frame loop advances by the host's frame time.
namespace UnityEngine
{
    public static class Time
    {
        internal static double s_Time, s_Unscaled, s_LevelLoadTime;
        static float s_TimeScale = 1f;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time => (float)s_Time;
        public static float timeSinceLevelLoad => (float)(s_Time - s_LevelLoadTime);
        // The host's clock, so runs are repeatable: the sum of the unscaled frame times.
        public static float realtimeSinceStartup => (float)s_Unscaled;
        public static int frameCount { get; private set; }
        public static float timeScale
        {
            get => s_TimeScale;
            set => s_TimeScale = value < 0f ? 0f : value;
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * s_TimeScale;
            s_Time += deltaTime;
            s_Unscaled += dt;
        }
    }
}
