// A stand-in for the Unity engine: logging, quality settings, screen capture and field attributes.
namespace UnityEngine
{
    using System;
    using System.IO;

    /// <summary>The console log.</summary>
    public static class Debug
    {
        /// <summary>Writes the message as a line to standard output.</summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>The quality levels, Unity's six defaults.</summary>
    public static class QualitySettings
    {
        /// <summary>The names of the quality levels.</summary>
        public static string[] names { get; } = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };

        /// <summary>Gets the current quality level, which is always High here.</summary>
        public static int GetQualityLevel()
        {
            return 3;
        }
    }

    /// <summary>Screen capture; there is no renderer, so a capture is a blank image.</summary>
    public static class ScreenCapture
    {
        /// <summary>Writes a blank 1x1 PNG to the file.</summary>
        public static void CaptureScreenshot(string filename)
        {
            File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
        }
    }

    /// <summary>Marks a private field as serialized.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeFieldAttribute : Attribute
    {
    }

    /// <summary>The base of attributes that change how a field is shown in the editor.</summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
    public abstract class PropertyAttribute : Attribute
    {
    }
}
