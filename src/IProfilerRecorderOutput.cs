namespace ZalviVik.ProfilerRecorder
{
    /// <summary>
    /// An interface for profiler outputs.
    /// </summary>
    public interface IProfilerRecorderOutput
    {
        /// <summary>
        /// Process the profiler data and log it.
        /// </summary>
        /// <param name="data">The data to process.</param>
        void ProcessOutput(in ProfilerRecorderData data);
    }
}
