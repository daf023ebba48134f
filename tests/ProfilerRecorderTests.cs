// The stand-in's world is static, so tests that run frames must not run in parallel.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZalviVik.ProfilerRecorder.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;
    using Xunit;

    /// <summary>Tests the capture job through a recorder and an output on one object, as the example joins them.</summary>
    public class ProfilerRecorderTests : IDisposable
    {
        /// <summary>The object that holds the recorder and its output.</summary>
        private readonly GameObject gameObject = new GameObject();

        /// <summary>The output that keeps what each capture handed it.</summary>
        private readonly KeptOutput output;

        /// <summary>The recorder under test.</summary>
        private readonly ProfilerRecorder recorder;

        /// <summary>Adds the output, then the recorder, and runs the first frame.</summary>
        public ProfilerRecorderTests()
        {
            this.output = this.gameObject.AddComponent<KeptOutput>();
            this.recorder = this.gameObject.AddComponent<ProfilerRecorder>();
            this.recorder.secondsToCapture = 0.5f;
            this.recorder.profilerMarkers = new[] { "PlayerLoop", "NoSuchMarker" };
            Engine.RunFrame(0.1f);
        }

        /// <summary>Destroys the object.</summary>
        public void Dispose()
        {
            UnityEngine.Object.Destroy(this.gameObject);
            Engine.RunFrame(0.1f);
        }

        /// <summary>The capture key records each marker for the capture time, and a second press during it starts nothing more.</summary>
        [Fact]
        public void CaptureKeyRecordsEachMarkerForTheCaptureTimeOnce()
        {
            Engine.RunFrame(0.1f, KeyCode.F1);
            Engine.RunFrame(0.1f, KeyCode.F1);
            this.RunFrames(10);

            var capture = Assert.Single(this.output.captures);
            Assert.Equal(3, capture.qualitySetting);
            Assert.Equal(new[] { 5, 0 }, capture.recorders.Select(timedRecorder => timedRecorder.framesRecorded));
            Assert.True(capture.recorders[0].totalTime > 0);
        }

        /// <summary>Record after a capture has ended starts one that holds only the new frames.</summary>
        [Fact]
        public void RecordAfterACaptureStartsAFreshOne()
        {
            Engine.RunFrame(0.1f, KeyCode.F1);
            this.RunFrames(10);
            this.recorder.Record();
            this.RunFrames(10);

            Assert.Equal(2, this.output.captures.Count);
            Assert.Equal(new[] { 5, 0 }, this.output.captures[1].recorders.Select(timedRecorder => timedRecorder.framesRecorded));
        }

        /// <summary>With no markers set, a capture still runs and hands on an empty list.</summary>
        [Fact]
        public void CaptureWithoutMarkersHandsOnNoRecorders()
        {
            this.recorder.profilerMarkers = null;
            this.recorder.Record();
            this.RunFrames(10);

            Assert.Empty(Assert.Single(this.output.captures).recorders);
        }

        /// <summary>Runs frames of 0.1 s with no key down.</summary>
        /// <param name="count">The number of frames.</param>
        private void RunFrames(int count)
        {
            for (var frame = 0; frame < count; frame++)
            {
                Engine.RunFrame(0.1f);
            }
        }

        /// <summary>Keeps each capture's data with a copy of its recorder list, since the list is cleared after it.</summary>
        private class KeptOutput : MonoBehaviour, IProfilerRecorderOutput
        {
            /// <summary>The captures handed on, in order.</summary>
            public readonly List<ProfilerRecorderData> captures = new List<ProfilerRecorderData>();

            /// <inheritdoc />
            public void ProcessOutput(in ProfilerRecorderData data)
            {
                this.captures.Add(new ProfilerRecorderData { qualitySetting = data.qualitySetting, recorders = data.recorders.ToList() });
            }
        }
    }
}
