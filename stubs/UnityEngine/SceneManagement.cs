// Stand-in for UnityEngine.SceneManagement: one scene loaded at a time, built by the builder that
// the player registered under its name; a load takes effect at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>The player's part: what each scene holds, built on load.</summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static Scene loaded;
        static string pending;

        /// <summary>The components of the loaded scene's active objects.</summary>
        internal static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components);
        }

        public static Scene GetActiveScene() { return loaded; }
        public static Scene GetSceneAt(int index) { return loaded; }
        public static void LoadScene(string sceneName) { pending = sceneName; }

        internal static void ApplyLoad()
        {
            string name = pending;
            pending = null;
            if (name == null)
            {
                return;
            }
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not in the build.");
                return;
            }
            Unload(name);
            build();
        }

        internal static void Unload(string next)
        {
            objects.ForEach(g => g.inScene = false);
            objects.Clear();
            pending = null;
            loaded = new Scene { name = next };
        }
    }
}
