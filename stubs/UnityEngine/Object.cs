// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform), with only
// the members that the scripts in src/ and the start call. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Clones a GameObject with its children, tag, active state, position and components.</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            copy.transform.rotation = source.transform.rotation;
            foreach (Component component in source.components)
            {
                // Fields are copied shallowly, so a field that points into the original's
                // hierarchy still points there, where Unity remaps it to the clone.
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            for (int i = 0; i < source.transform.childCount; i++)
            {
                GameObject child = Instantiate(source.transform.GetChild(i).gameObject);
                child.name = source.transform.GetChild(i).gameObject.name;
                child.transform.parent = copy.transform;
                child.transform.localPosition = source.transform.GetChild(i).localPosition;
            }
            copy.transform.position = source.transform.position;
            return copy as T;
        }

        /// <summary>The object leaves its parent and the scene at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            // In this stub only a GameObject can be destroyed: any other Object throws an
            // InvalidCastException, unlike Unity.
            Engine.destroyed.Add((GameObject)obj);
        }

        /// <summary>The components of type T on active objects, in scene order.</summary>
        public static T[] FindObjectsOfType<T>()
        {
            return Engine.ActiveObjects().SelectMany(go => go.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.roots.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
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
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine("print: " + message);
        }

        /// <summary>Calls the script's method of that name, private or public, as the engine's messages do.</summary>
        internal void Send(string message, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || !enabled || !gameObject.activeInHierarchy)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }

    /// <summary>Positions add up along the parents; rotation and scale are not composed.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation;
        private Transform parentTransform;
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting it keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                if (parentTransform == null) Engine.roots.Remove(gameObject); else parentTransform.children.Remove(this);
                parentTransform = value;
                if (value == null) Engine.roots.Add(gameObject); else value.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }
}
