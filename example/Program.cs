namespace ZalviVik.ProfilerRecorder.Example
{
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using UnityEngine;

    /// <summary>Does the engine's part of starting the recorder. Usage: FOLDER SECONDS MARKER...</summary>
    public static class Program
    {
        /// <summary>The time of one frame, in seconds.</summary>
        private const float FrameTime = 1f / 60;

        /// <summary>Builds one object with the outputs and the recorder, presses F1 and runs frames until the capture has ended.</summary>
        /// <param name="args">The screenshot folder, the seconds to capture and the marker names.</param>
        public static void Main(string[] args)
        {
            // A scene holds all of an object's components before Awake runs, so the outputs come first.
            var gameObject = new GameObject();
            gameObject.AddComponent<ProfilerRecorderOutputDebug>();
            var screenshot = gameObject.AddComponent<ProfilerRecorderOutputScreenshot>();
            typeof(ProfilerRecorderOutputScreenshot)
                .GetField("screenshotLocation", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(screenshot, args[0]);
            var recorder = gameObject.AddComponent<ProfilerRecorder>();
            recorder.secondsToCapture = float.Parse(args[1], CultureInfo.InvariantCulture);
            recorder.profilerMarkers = args.Skip(2).ToArray();

            // The capture samples from the F1 frame until secondsToCapture have passed; the frame after hands on the data.
            Engine.RunFrame(FrameTime);
            Engine.RunFrame(FrameTime, KeyCode.F1);
            for (var timeElapsed = FrameTime; timeElapsed < recorder.secondsToCapture; timeElapsed += FrameTime)
            {
                Engine.RunFrame(FrameTime);
            }

            Engine.RunFrame(FrameTime);
        }
    }
}
