namespace ZalviVik.ProfilerRecorder
{
    using System.Collections.Generic;

    /// <summary>
    /// Wrapper for the profiler recording output.
    /// </summary>
    public struct ProfilerRecorderData
    {
        /// <summary>
        /// The quality setting that is recorded.
        /// </summary>
        public int qualitySetting;

        /// <summary>
        /// The Recorders.
        /// </summary>
        public List<TimedRecorder> recorders;
    }
}
