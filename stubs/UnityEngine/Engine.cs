// A stand-in for the Unity engine: the frame loop, time and input.
namespace UnityEngine
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Reflection;
    using UnityEngine.Profiling;

    /// <summary>The stand-in's frame loop: one RunFrame call is one frame, timed as the marker PlayerLoop.</summary>
    public static class Engine
    {
        /// <summary>The objects in the scene.</summary>
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();

        /// <summary>Calls Start on new behaviours, Update on all, steps the coroutines, then removes destroyed objects.</summary>
        public static void RunFrame(float unscaledDeltaTime, params KeyCode[] keysDown)
        {
            var stopwatch = Stopwatch.StartNew();
            Time.unscaledDeltaTime = unscaledDeltaTime;
            Input.keysDown = keysDown;
            var behaviours = gameObjects.Where(gameObject => !gameObject.destroyed)
                                        .SelectMany(gameObject => gameObject.components)
                                        .OfType<MonoBehaviour>()
                                        .ToArray();
            foreach (var behaviour in behaviours.Where(behaviour => !behaviour.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }

            foreach (var behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }

            foreach (var behaviour in behaviours)
            {
                foreach (var routine in behaviour.coroutines.ToArray().Where(routine => !routine.MoveNext()))
                {
                    behaviour.coroutines.Remove(routine);
                }
            }

            gameObjects.RemoveAll(gameObject => gameObject.destroyed);
            var playerLoop = Recorder.playerLoop;
            playerLoop.elapsedNanoseconds = playerLoop.enabled ? stopwatch.ElapsedTicks * 1000000000L / Stopwatch.Frequency : 0;
        }

        /// <summary>Calls the component's method of that name, private or not, where it has one.</summary>
        internal static void Call(Component component, string methodName)
        {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
        }
    }

    /// <summary>The frame time.</summary>
    public static class Time
    {
        /// <summary>Gets the seconds of the current frame, whatever the time scale.</summary>
        public static float unscaledDeltaTime { get; internal set; }
    }

    /// <summary>The keyboard.</summary>
    public static class Input
    {
        /// <summary>The keys that went down this frame.</summary>
        internal static KeyCode[] keysDown = { };

        /// <summary>Gets whether the key went down this frame.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    /// <summary>The keys, with Unity's values.</summary>
    public enum KeyCode
    {
        /// <summary>The F1 key.</summary>
        F1 = 282,
    }
}
