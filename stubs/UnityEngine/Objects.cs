// A stand-in for the Unity engine: its objects, components and coroutines.
namespace UnityEngine
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>The base of every engine object.</summary>
    public class Object
    {
        /// <summary>Whether the object goes away at the end of this frame.</summary>
        internal bool destroyed;

        /// <summary>Destroys the object at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
        }

        /// <summary>Keeps the object across scene loads; the stand-in loads no scene, so it does nothing.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    /// <summary>An object in the scene that holds components.</summary>
    public class GameObject : Object
    {
        /// <summary>The components, in the order they were added.</summary>
        internal readonly List<Component> components = new List<Component>();

        /// <summary>Creates the object in the scene.</summary>
        public GameObject()
        {
            Engine.gameObjects.Add(this);
        }

        /// <summary>Attaches a new component and calls its Awake at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            this.components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }
    }

    /// <summary>A part of a GameObject.</summary>
    public class Component : Object
    {
        /// <summary>Gets the object this component is attached to.</summary>
        public GameObject gameObject { get; internal set; }

        /// <summary>Gets every component of the same object that is a T, in the order they were added.</summary>
        public T[] GetComponents<T>()
        {
            return this.gameObject.components.OfType<T>().ToArray();
        }
    }

    /// <summary>A scripted component whose Awake, Start and Update the engine calls by name.</summary>
    public class MonoBehaviour : Component
    {
        /// <summary>Whether Start has been called.</summary>
        internal bool started;

        /// <summary>The running coroutines.</summary>
        internal readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        /// <summary>Runs the routine at once to its first yield, then once each frame after all Update calls.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                this.coroutines.Add(routine);
            }

            return new Coroutine();
        }
    }

    /// <summary>A handle to a started coroutine.</summary>
    public sealed class Coroutine
    {
    }
}
