// A stand-in for the Unity engine: profiler recorders, of which only the PlayerLoop marker is timed.
namespace UnityEngine.Profiling
{
    /// <summary>Records how long a profiler marker took in the previous frame.</summary>
    public sealed class Recorder
    {
        /// <summary>The recorder of PlayerLoop, the whole frame.</summary>
        internal static readonly Recorder playerLoop = new Recorder { isValid = true };

        /// <summary>Gets whether the marker exists.</summary>
        public bool isValid { get; private set; }

        /// <summary>Gets or sets whether the recorder collects data.</summary>
        public bool enabled { get; set; }

        /// <summary>Gets the marker's time in the previous frame, in nanoseconds.</summary>
        public long elapsedNanoseconds { get; internal set; }

        /// <summary>Gets the recorder of the marker; any marker but PlayerLoop gives an invalid one.</summary>
        public static Recorder Get(string samplerName)
        {
            return samplerName == "PlayerLoop" ? playerLoop : new Recorder();
        }

        /// <summary>Records the current thread only; the stand-in has one thread.</summary>
        public void FilterToCurrentThread()
        {
        }
    }
}
