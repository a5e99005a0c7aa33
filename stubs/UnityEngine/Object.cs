// Stand-in for the Unity engine, not Unity: the objects of the loaded scene and their components,
// with only the members that src/Assets calls and those that the host (example/) needs to build a scene.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        // The first such component on an active object of the loaded scene.
        public static T FindObjectOfType<T>() where T : Object
        {
            return SceneManager.ActiveComponents().OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly GameObject parent;

        public GameObject(string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        // A hidden parent hides what it holds, and stops its behaviours.
        public bool activeInHierarchy => activeSelf && (parent == null || parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
    }

    public class Sprite : Object
    {
    }
}
