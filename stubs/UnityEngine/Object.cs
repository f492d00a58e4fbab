// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour).
// Unity is not on these machines: Engine (Engine.cs) sends the messages that Unity would.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object.
    /// </summary>
    public class Object
    {
        public string name;

        /// <summary>
        /// Keeps the object's GameObject alive across single-mode scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject.of(target).keptOnLoad = true;
        }

        public static void DestroyImmediate(Object obj)
        {
            GameObject.of(obj).destroy();
        }
    }

    /// <summary>
    /// A named object in the scene that holds components.
    /// </summary>
    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;
        internal bool destroyed;

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        /// <summary>
        /// Adds a component and runs its Awake at once, as Unity does; a destroyed object throws.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            if (destroyed)
            {
                throw new InvalidOperationException(name + " has been destroyed");
            }
            T component = new T();
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            component.send("Awake");
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)components.Find(c => c is T);
        }

        /// <summary>
        /// The first live object with the name, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return live.Find(go => go.name == name);
        }

        internal static GameObject of(Object obj)
        {
            return obj as GameObject ?? ((Component)obj).gameObject;
        }

        internal void destroy()
        {
            destroyed = true;
            live.Remove(this);
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Calls the message method of that name, private ones included, if the component has one.
        /// </summary>
        internal void send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
            {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }
    }

    public class MonoBehaviour : Component
    {
    }
}
