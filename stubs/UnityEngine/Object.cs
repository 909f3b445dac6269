// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// RectTransform and MonoBehaviour, written from the game's calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Only null gives false here; in Unity a destroyed object gives false too.
        /// </summary>
        public static implicit operator bool(Object o) { return o is not null; }

        /// <summary>Clones a GameObject with its children, components and their field values.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            // The cast to GameObject makes a component argument throw here; Unity clones the
            // component's object and returns the copied component.
            return (T)(Object)PlayerLoop.Clone((GameObject)(Object)original);
        }

        /// <summary>The first component of type T on an active object of the loaded scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return SceneManager.ActiveComponents().OfType<T>().FirstOrDefault();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        bool activeSelfValue = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            // Objects made while a scene is loaded belong to it; those made before are prefabs.
            if (SceneManager.GetActiveScene().name != null)
            {
                inScene = true;
                SceneManager.objects.Add(this);
            }
        }

        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        [Obsolete("use activeSelf or activeInHierarchy")]
        public bool active { get { return activeInHierarchy; } }

        /// <summary>
        /// Only the flag changes here; Unity also runs OnEnable or OnDisable, and Awake on first
        /// activation.
        /// </summary>
        public void SetActive(bool value) { activeSelfValue = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (inScene && activeInHierarchy)
            {
                PlayerLoop.Call(component, "Awake");
            }
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            // Inactive children are searched here; Unity's default skips inactive objects.
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>The active object of the loaded scene with this name.</summary>
        public static GameObject Find(string name)
        {
            return SceneManager.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
            set
            {
                Vector3 scale = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
                Vector3 origin = parent == null ? new Vector3() : parent.position;
                localPosition = new Vector3((value.x - origin.x) / scale.x, (value.y - origin.y) / scale.y, (value.z - origin.z) / scale.z);
            }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            // Only the world position is kept here; Unity also keeps world rotation and scale.
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>Moves by world units; nothing here is rotated, so both spaces agree.</summary>
        public void Translate(float x, float y, float z)
        {
            position = position + new Vector3(x, y, z);
        }

        public void Translate(float x, float y, float z, Transform relativeTo)
        {
            Translate(x, y, z);
        }
    }

    /// <summary>Every object's transform here: a size and a pivot for the UI's hit tests.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        public Rect rect
        {
            get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the routine to its first yield now, then one step a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                PlayerLoop.coroutines.Add((this, routine));
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored here; Unity's AddComponent also adds the required component.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
