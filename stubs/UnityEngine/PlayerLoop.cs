// Stand-in for the Unity player's frame loop: calls the magic methods by name, steps coroutines,
// clones objects for Instantiate and applies scene loads at the end of each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Clears the loaded scene, the input and the prefs read, as a fresh start of the player.</summary>
        public static void Reset()
        {
            SceneManager.Unload(null);
            PlayerPrefs.Forget();
            coroutines.Clear();
            Input.SetMouse(new Vector3(), false);
            Input.Latch();
        }

        /// <summary>One frame: Start where due, Update, coroutines, LateUpdate, then any scene load.</summary>
        public static void RunFrame()
        {
            Input.Latch();
            bool started = true;
            while (started)
            {
                started = false;
                foreach (MonoBehaviour b in Live().Where(b => !b.started))
                {
                    b.started = true;
                    Call(b, "Start");
                    started = true;
                }
            }
            foreach (MonoBehaviour b in Live().Where(b => b.started))
            {
                if (b.gameObject.activeInHierarchy) Call(b, "Update");
            }
            foreach (var c in coroutines.ToList())
            {
                // A coroutine whose owner is inactive is kept here and resumes when the owner is
                // reactivated; Unity stops an object's coroutines when it is deactivated.
                if (c.owner.gameObject.inScene && c.owner.gameObject.activeInHierarchy && !c.routine.MoveNext())
                {
                    coroutines.Remove(c);
                }
            }
            foreach (MonoBehaviour b in Live().Where(b => b.started))
            {
                if (b.gameObject.activeInHierarchy) Call(b, "LateUpdate");
            }
            Time.frameCount++;
            SceneManager.ApplyLoad();
        }

        static List<MonoBehaviour> Live()
        {
            return SceneManager.ActiveComponents().OfType<MonoBehaviour>().ToList();
        }

        /// <summary>Calls a magic method by name, whatever its access; an exception is logged, as the engine does.</summary>
        internal static void Call(Component target, string name)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                methods[(type, name)] = method;
            }
            try
            {
                method?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.ToString());
            }
        }

        internal static GameObject Clone(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
            {
                Remap(c, map);
            }
            if (copy.inScene)
            {
                foreach (Component c in map.Values.OfType<Component>().Where(c => c.gameObject.activeInHierarchy))
                {
                    Call(c, "Awake");
                }
            }
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            map[original] = copy;
            var from = (RectTransform)original.transform;
            var to = (RectTransform)copy.transform;
            map[from] = to;
            to.localPosition = from.localPosition;
            to.localScale = from.localScale;
            to.sizeDelta = from.sizeDelta;
            to.pivot = from.pivot;
            to.SetParent(parent, false);
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private and non-serialized ones included,
                // and shares lists and arrays with the original; Unity's Instantiate copies
                // serialized fields only, into new lists.
                Component k = c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour m) m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in from.children)
            {
                CloneTree(child.gameObject, to, map);
            }
            return copy;
        }

        /// <summary>Points references into the original, and event listeners bound in it, at the clone.</summary>
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                    else if (value is UnityEvent e)
                    {
                        var copy = (UnityEvent)Activator.CreateInstance(e.GetType());
                        // Runtime listeners are copied here; Unity's Instantiate carries only
                        // persistent listeners, so listeners added with AddListener are lost on
                        // the clone.
                        foreach (UnityAction a in e.listeners)
                        {
                            copy.AddListener(a.Target is Object target && map.TryGetValue(target, out Object bound)
                                ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), bound, a.Method)
                                : a);
                        }
                        f.SetValue(c, copy);
                    }
                }
            }
        }
    }
}
