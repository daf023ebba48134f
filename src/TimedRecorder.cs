namespace ZalviVik.ProfilerRecorder
{
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine.Profiling;

    /// <summary>
    /// An abstraction to handle recording functions along with their frame updates and metadata.
    /// </summary>
    public class TimedRecorder
    {
        #region Fields

        /// <summary>
        /// The name of the recorder.
        /// </summary>
        public string recorderName;

        /// <summary>
        /// The recorder.
        /// </summary>
        public Recorder recorder;

        /// <summary>
        /// The frame times. These are in nanoseconds.
        /// </summary>
        public List<long> frameTimes;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new timed recorder.
        /// </summary>
        public TimedRecorder()
        {
            // The list starts empty, so Sum and Count are valid before any frame is added.
            this.frameTimes = new List<long>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the total time.
        /// </summary>
        public long totalTime
        {
            // The sum is recomputed on every read, in nanoseconds as a long, so callers that read
            // it often should cache it.
            get { return this.frameTimes.Sum(); }
        }

        /// <summary>
        /// Gets the amount of frames recorded.
        /// </summary>
        public int framesRecorded
        {
            // This is zero when the marker was invalid or no frame was captured.
            get { return this.frameTimes.Count; }
        }

        #endregion
    }
}
