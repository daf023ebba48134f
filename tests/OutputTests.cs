namespace ZalviVik.ProfilerRecorder.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using UnityEngine;
    using Xunit;

    /// <summary>Tests the two outputs, each on an object of its own.</summary>
    public class OutputTests : IDisposable
    {
        /// <summary>The object that holds the output.</summary>
        private readonly GameObject gameObject = new GameObject();

        /// <summary>A folder of this test's own.</summary>
        private readonly string folder = Directory.CreateTempSubdirectory().FullName;

        /// <summary>Destroys the object and the folder.</summary>
        public void Dispose()
        {
            UnityEngine.Object.Destroy(this.gameObject);
            Directory.Delete(this.folder, true);
        }

        /// <summary>The debug output logs the quality name, then each marker's average in ms and its frames.</summary>
        [Fact]
        public void DebugOutputLogsTheAverageOfEachMarker()
        {
            var recorders = new List<TimedRecorder>
                            {
                                new TimedRecorder { recorderName = "Loop", frameTimes = { 1000000, 3000000 } },
                                new TimedRecorder { recorderName = "Empty" },
                            };
            var standardOutput = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            this.gameObject.AddComponent<ProfilerRecorderOutputDebug>()
                .ProcessOutput(new ProfilerRecorderData { qualitySetting = 1, recorders = recorders });
            Console.SetOut(standardOutput);

            Assert.Equal(
                new[]
                {
                    "Recorded at Quality Setting Low",
                    "Finished recording for Loop: 2, 2 frames recorded",
                    "Finished recording for Empty: NaN, 0 frames recorded",
                    string.Empty,
                },
                log.ToString().Split(Environment.NewLine));
        }

        /// <summary>The screenshot output writes into a folder given without a separator, under the name it built first.</summary>
        [Fact]
        public void ScreenshotOutputOverwritesOneFileInTheFolder()
        {
            var screenshot = this.gameObject.AddComponent<ProfilerRecorderOutputScreenshot>();
            typeof(ProfilerRecorderOutputScreenshot)
                .GetField("screenshotLocation", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(screenshot, this.folder);
            screenshot.ProcessOutput(new ProfilerRecorderData { qualitySetting = 1 });
            screenshot.ProcessOutput(new ProfilerRecorderData { qualitySetting = 2 });

            Assert.Matches(@"^Low_SampleScene_\d+\.png$", Path.GetFileName(Assert.Single(Directory.GetFiles(this.folder))));
        }
    }
}
