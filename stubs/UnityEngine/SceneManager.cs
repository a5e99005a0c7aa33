// Stand-in for the Unity engine, not Unity: the loaded scene. Scenes are not files here: the host
// registers how each one is built, and loading it throws away the scene's objects and builds it anew.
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
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active;

        // The components of the loaded scene's active objects, in the order they were made.
        internal static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components);
        }

        // The host's: how the named scene is built.
        public static void Register(string sceneName, Action build)
        {
            builders[sceneName] = build;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            active = sceneName;
            builders[sceneName]();
        }
    }
}
