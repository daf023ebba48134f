namespace ZalviVik.ProfilerRecorder
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Profiling;
    
    /// <summary>
    /// Use this component to record how long a profiler marker takes per-frame for a specified number of seconds.
    /// </summary>
    public class ProfilerRecorder : MonoBehaviour
    {
        #region Fields

        /// <summary>
        /// The recorder markers to capture.
        /// </summary>
        public string[] profilerMarkers;

        /// <summary>
        /// The number of seconds to capture profile data.
        /// </summary>
        public float secondsToCapture = 1;

        /// <summary>
        /// The key that will invoke this recorder.
        /// </summary>
        public KeyCode captureKey = KeyCode.F1;

        /// <summary>
        /// The recorders attached to this object.
        /// </summary>
        private List<TimedRecorder> recorders;

        /// <summary>
        /// The recorder output functions attached to this object.
        /// </summary>
        private IProfilerRecorderOutput[] recorderOutputs;

        /// <summary>
        /// The record coroutine.
        /// </summary>
        private Coroutine recordCoroutine;

        #endregion
        
        #region Methods

        /// <summary>
        /// Entry point.
        /// </summary>
        private void Awake()
        {
            DontDestroyOnLoad(this.gameObject);
            this.recorderOutputs = this.GetComponents<IProfilerRecorderOutput>();
        }

        /// <summary>
        /// Entry point.
        /// </summary>
        private void Start()
        {
            this.recorders = new List<TimedRecorder>();
        }

        /// <summary>
        /// Frame update.
        /// </summary>
        private void Update()
        {
            if (Input.GetKeyDown(this.captureKey))
            {
                this.Record();
            }
        }

        /// <summary>
        /// Run the recorder.
        /// </summary>
        public void Record()
        {
            // Only one capture runs at a time. Key presses during a capture are ignored until the
            // coroutine clears this field at its end.
            if (this.recordCoroutine == null)
            {
                this.recordCoroutine = this.StartCoroutine(this.RecordSample());
            }
        }

        /// <summary>
        /// Record the profiler samples.
        /// </summary>
        /// <returns>The coroutine.</returns>
        private IEnumerator RecordSample()
        {
            Debug.Log("Starting to record sample!");
            this.InitializeRecorders();
            this.SetRecordersEnabled(true);
            var timeElapsed = 0f;
            while (timeElapsed < this.secondsToCapture)
            {
                // Unscaled time keeps the capture length in real seconds even when Time.timeScale
                // is changed or zero. For example, 1 second at 60 fps gives about 60 samples per
                // marker.
                timeElapsed += Time.unscaledDeltaTime;
                foreach (var timedRecorder in this.recorders)
                {
                    // Markers whose recorder is invalid are skipped, so their frame list stays
                    // empty and they report zero frames.
                    if (timedRecorder.recorder.isValid)
                    {
                        timedRecorder.frameTimes.Add(timedRecorder.recorder.elapsedNanoseconds);
                    }
                }

                yield return null;
            }

            // The data holds the same list that is cleared below, so outputs must finish with it
            // inside ProcessOutput and not keep it.
            var data = new ProfilerRecorderData
                       {
                           recorders = this.recorders,
                           qualitySetting = QualitySettings.GetQualityLevel()
                       };

            // Every output runs before the recorders are disabled and cleared.
            foreach (var output in this.recorderOutputs)
            {
                output.ProcessOutput(data);
            }

            Debug.Log("Finished Recording!");
            this.SetRecordersEnabled(false);
            // The list is reused, so it must be emptied or the next capture would append to these
            // recorders.
            this.recorders.Clear();
            // Clearing this allows the next Record call to start a new capture.
            this.recordCoroutine = null;
        }

        /// <summary>
        /// Set the currently recording recorders to the given enabled state
        /// </summary>
        /// <param name="setEnabled">Whether the recorders should be enabled.</param>
        private void SetRecordersEnabled(bool setEnabled)
        {
            // Disabling can run before any list exists, so a missing list is treated as nothing to
            // change.
            if (this.recorders == null)
            {
                return;
            }

            foreach (var timedRecorder in this.recorders)
            {
                timedRecorder.recorder.enabled = setEnabled;
            }
        }

        /// <summary>
        /// Initialize the recorders.
        /// </summary>
        private void InitializeRecorders()
        {
            // With no markers set, the capture still runs and the outputs get an empty list.
            if (this.profilerMarkers == null)
            {
                return;
            }

            foreach (var markerName in this.profilerMarkers)
            {
                var recorder = Recorder.Get(markerName);

                // filter it to the main thread
                recorder.FilterToCurrentThread();
                // Each capture adds a fresh TimedRecorder, so frame times never carry over between
                // captures.
                this.recorders.Add(new TimedRecorder
                                   {
                                       recorderName = markerName,
                                       recorder = recorder,
                                   });
            }
        }

        #endregion
    }
}
