// A stand-in for the Unity engine: the scene manager, with its one scene.
namespace UnityEngine.SceneManagement
{
    /// <summary>A scene.</summary>
    public struct Scene
    {
        /// <summary>The scene's name.</summary>
        public string name { get; internal set; }
    }

    /// <summary>The loaded scenes.</summary>
    public static class SceneManager
    {
        /// <summary>Gets the active scene, the stand-in's one scene SampleScene.</summary>
        public static Scene GetActiveScene()
        {
            return new Scene { name = "SampleScene" };
        }
    }
}
