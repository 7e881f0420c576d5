// Plain stand-in for the Unity engine (UnityEngine): only the members that src/ calls, so that the
// plug-in runs outside Unity. The host calls Application.Quit() where Unity would quit.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color yellow => new Color(1f, 1f, 0f, 1f);
    }

    public class Object
    {
        /// <summary>Keeps the object across scene loads; this stand-in has no scenes, so every object stays.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class MonoBehaviour : Object
    {
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> made = new List<GameObject>();
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            lock (made)
            {
                made.Add(this);
            }
        }

        public string name { get; set; }

        public T AddComponent<T>() where T : MonoBehaviour
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            components.Add(component);
            return component;
        }
    }

    public static class Application
    {
        /// <summary>Destroys every GameObject made so far, calling each component's OnDestroy as Unity does at quit.</summary>
        public static void Quit()
        {
            GameObject[] objects;
            lock (GameObject.made)
            {
                objects = GameObject.made.ToArray();
                GameObject.made.Clear();
            }
            foreach (var obj in objects)
            {
                foreach (var component in obj.components)
                {
                    component.GetType()
                        .GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        ?.Invoke(component, null);
                }
            }
        }
    }
}
