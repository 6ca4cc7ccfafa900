// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform). No engine is rebuilt: objects live in Engine.objects, the list of
// the running scene, and Engine runs their scripts frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject original works here. Components are shallow member-wise copies whose
        /// fields still point at the source's objects, and children are not copied. Unity also
        /// clones a lone component's object and remaps references inside the copied hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.activeSelf = source.activeSelf;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components)
            {
                if (component is Transform)
                {
                    continue;
                }
                Component clone = (Component)component.MemberwiseClone();
                copy.Attach(clone);
            }
            return copy as T;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            // Only GameObjects can be queued, and a component throws on the cast. Unity destroys
            // just that component.
            Engine.destroyAt.Add(new KeyValuePair<float, GameObject>(Engine.time + t, (GameObject)obj));
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.objects.ToArray())
            {
                T found = gameObject.activeSelf ? gameObject.GetComponent<T>() : null;
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only the flag changes. Unity also runs OnEnable or OnDisable and, on first activation,
        /// Awake.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                if (transform != null)
                {
                    newTransform.localPosition = transform.localPosition;
                    components.Remove(transform);
                }
                transform = newTransform;
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                behaviour.started = false;
                if (activeSelf)
                {
                    behaviour.Call("Awake");
                }
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.activeSelf && o.tag == tag);
        }

        /// <summary>Calls the named method, public or not, on each component that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            // A method that no component has is skipped silently. Unity by default logs an error
            // when a message has no receiver.
            foreach (Component component in components.ToArray())
            {
                component.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal void Call(string methodName, params object[] args)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name == methodName && method.GetParameters().Length == args.Length)
                    {
                        method.Invoke(this, args);
                        return;
                    }
                }
            }
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutine(routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Invoke(this, methodName, time);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        Transform parent;

        /// <summary>
        /// Parents add only their positions. Unity's world position also applies the parents'
        /// rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>The object's facing in 2D: its y axis turned by the z angle.</summary>
        public Vector3 up
        {
            get { return Turn(new Vector3(0, 1, 0)); }
        }

        /// <summary>With worldPositionStays false the local position keeps its old values.</summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            this.parent = parent;
            if (worldPositionStays)
            {
                position = world;
            }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z)
        {
            position = position + Turn(new Vector3(x, y, z));
        }

        Vector3 Turn(Vector3 v)
        {
            double angle = rotation.eulerAngles.z * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(angle) - v.y * Math.Sin(angle)), (float)(v.x * Math.Sin(angle) + v.y * Math.Cos(angle)), v.z);
        }
    }

    public class RectTransform : Transform
    {
    }
}
