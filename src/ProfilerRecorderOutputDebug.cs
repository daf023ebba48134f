namespace ZalviVik.ProfilerRecorder
{
    using System.Globalization;
    using UnityEngine;

    /// <summary>
    /// Outputs profiler data to Debug.Log.
    /// </summary>
    public class ProfilerRecorderOutputDebug : MonoBehaviour, IProfilerRecorderOutput
    {
        /// <summary>
        /// Process the profiler data and log it to the console.
        /// </summary>
        /// <param name="data">The data to process.</param>
        public void ProcessOutput(in ProfilerRecorderData data)
        {
            Debug.Log("Recorded at Quality Setting " + QualitySettings.names[data.qualitySetting]);
            foreach (var timedRecorder in data.recorders)
            {
                // Nanoseconds are divided by 1,000,000 for milliseconds, then averaged per frame.
                // For example, 120,000,000 ns over 60 frames gives 2 ms. With zero frames the
                // float division gives NaN.
                Debug.Log($"Finished recording for {timedRecorder.recorderName}: {((timedRecorder.totalTime / 1000000f)/timedRecorder.framesRecorded).ToString(CultureInfo.CurrentCulture)}, {timedRecorder.framesRecorded.ToString()} frames recorded");
            }
        }
    }
}
