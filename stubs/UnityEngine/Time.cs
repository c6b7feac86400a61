// Stand-in for UnityEngine.Time: the simulated clock, set by the frame loop (StandIn.Host).
namespace UnityEngine
{
    /// <summary>The simulated clock: each frame of StandIn.Host lasts 0.02 seconds.</summary>
    public static class Time
    {
        /// <summary>Seconds since the previous frame (always one frame step).</summary>
        public static float deltaTime { get; internal set; } = 0.02f;

        /// <summary>Simulated seconds since the start (or since Host.Reset).</summary>
        public static float time { get; internal set; }
    }
}
