namespace ZalviVik.ProfilerRecorder
{
    using System;
    using System.IO;
    using ZalviVik.SomaAttributes;
    using UnityEngine;
    using UnityEngine.SceneManagement;

    /// <summary>
    /// Outputs a screenshot to the filepath.
    /// NOTE: This will overwrite the screenshot data each time.
    /// </summary>
    public class ProfilerRecorderOutputScreenshot : MonoBehaviour, IProfilerRecorderOutput
    {
        /// <summary>
        /// The screenshot location.
        /// </summary>
        [SerializeField]
        [OpenFolder]
        private string screenshotLocation;

        /// <summary>
        /// The current cached filename.
        /// </summary>
        private string fileName;

        /// <summary>
        /// Record a screenshot of the game to the given file location.
        /// NOTE: This will overwrite the screenshot data each time.
        /// </summary>
        /// <param name="data">The data to process.</param>
        public void ProcessOutput(in ProfilerRecorderData data)
        {
            // The name is built only on the first call, so later captures overwrite the same file
            // even if the quality level or scene has changed.
            if (string.IsNullOrEmpty(this.fileName))
            {
                this.fileName = QualitySettings.names[data.qualitySetting] + "_" +
                                SceneManager.GetActiveScene().name + "_" +
                                DateTime.Now.ToFileTime() + ".png";
            }

            ScreenCapture.CaptureScreenshot(Path.Combine(this.screenshotLocation, this.fileName));
        }
    }
}
