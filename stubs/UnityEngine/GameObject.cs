// Stand-in for UnityEngine.GameObject (and SendMessageOptions): components on a Transform tree, active state, tags,
// component look-ups, SendMessage by name, and the blank-scene rule (StandIn.Host): on a scene object,
// GetComponent<T>() that finds no T adds a blank T and keeps it; a game script only while the scene is read.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    /// <summary>Whether SendMessage requires a receiver.</summary>
    public enum SendMessageOptions
    {
        /// <summary>No receiver is an error (logged to Host.Errors).</summary>
        RequireReceiver,
        /// <summary>No receiver is fine.</summary>
        DontRequireReceiver
    }

    /// <summary>An object of the scene: a Transform plus components.</summary>
    public sealed class GameObject : Object
    {
        /// <summary>The components, the Transform first.</summary>
        internal readonly List<Component> m_components = new List<Component>();
        /// <summary>The object's own active flag.</summary>
        internal bool m_activeSelf = true;
        /// <summary>True for objects of the blank scene.</summary>
        internal readonly bool m_scene;
        /// <summary>True for an asset (prefab) out of the scene, and once destroyed: never active.</summary>
        internal bool m_asset;

        /// <summary>A new active object named "New Game Object", at the root.</summary>
        public GameObject() : this("New Game Object")
        {
        }

        /// <summary>A new active object named p_name, at the root.</summary>
        public GameObject(string p_name) : this(p_name, false, false)
        {
        }

        /// <summary>A new object; scene objects and p_rect ones get a RectTransform.</summary>
        internal GameObject(string p_name, bool p_scene, bool p_rect)
        {
            name = p_name;
            m_scene = p_scene;
            transform = p_scene || p_rect ? new RectTransform() : new Transform();
            transform.m_gameObject = this;
            m_components.Add(transform);
            Host.s_objects.Add(this);
        }

        /// <summary>The object's Transform.</summary>
        public Transform transform { get; }
        /// <summary>The tag ("Untagged" by default).</summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>The object's own active flag.</summary>
        public bool activeSelf => m_activeSelf;
        /// <summary>True when the object and all its parents are active.</summary>
        public bool activeInHierarchy => !m_destroyed && !m_asset && m_activeSelf && (transform.m_parent == null || transform.m_parent.gameObject.activeInHierarchy);

        /// <summary>Activates or deactivates the object. Activation wakes its behaviours; deactivation ends their coroutines.</summary>
        public void SetActive(bool p_value)
        {
            bool t_was = activeInHierarchy;
            m_activeSelf = p_value;
            Host.ActiveChanged(this, t_was);
        }

        /// <summary>Adds a new T; its Awake runs now when the object is active, else at its first activation.</summary>
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Adds a new component of type p_type.</summary>
        internal Component AddComponent(Type p_type)
        {
            Component t_component = (Component)Activator.CreateInstance(p_type, true);
            t_component.m_gameObject = this;
            m_components.Add(t_component);
            if (t_component is Behaviour t_behaviour && activeInHierarchy)
            {
                t_behaviour.m_awoken = true;
                Host.Call(t_behaviour, "Awake");
            }
            return t_component;
        }

        /// <summary>
        /// The first T on this object; on a scene object a blank T is added (and kept) when there is none (null for abstract T).
        /// A game script (a type from outside the engine) is added so only while the scene is read, up to the first frame.
        /// </summary>
        public T GetComponent<T>()
        {
            T t_found = Find<T>();
            if (t_found == null && m_scene && !m_destroyed && typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract
                && (typeof(T).Assembly == typeof(Component).Assembly || Host.FrameCount <= 1))
            {
                return (T)(object)AddComponent(typeof(T));
            }
            return t_found;
        }

        /// <summary>The first T on this object, adding nothing.</summary>
        internal T Find<T>()
        {
            return (T)(object)m_components.Find(l_component => l_component is T);
        }

        /// <summary>The first T on this object or its descendants (depth first), on active objects.</summary>
        public T GetComponentInChildren<T>()
        {
            T[] t_all = GetComponentsInChildren<T>();
            return t_all.Length > 0 ? t_all[0] : default;
        }

        /// <summary>Every T on this object and its descendants (depth first), on active objects.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            List<T> t_found = new List<T>();
            Collect(this, t_found);
            return t_found.ToArray();
        }

        /// <summary>Adds the T components of p_object's active subtree to p_found.</summary>
        private static void Collect<T>(GameObject p_object, List<T> p_found)
        {
            if (!p_object.activeInHierarchy)
            {
                return;
            }
            foreach (Component l_component in p_object.m_components)
            {
                if (l_component is T l_found)
                {
                    p_found.Add(l_found);
                }
            }
            p_object.transform.m_children.ForEach(l_child => Collect(l_child.gameObject, p_found));
        }

        /// <summary>The first T on this object or its ancestors, on active objects.</summary>
        public T GetComponentInParent<T>()
        {
            for (Transform l_transform = transform; l_transform != null; l_transform = l_transform.m_parent)
            {
                T l_found = l_transform.gameObject.Find<T>();
                if (l_found != null && l_transform.gameObject.activeInHierarchy)
                {
                    return l_found;
                }
            }
            return default;
        }

        /// <summary>SendMessage without value, a receiver required.</summary>
        public void SendMessage(string p_methodName) => SendMessage(p_methodName, null, SendMessageOptions.RequireReceiver);
        /// <summary>SendMessage with p_value, a receiver required.</summary>
        public void SendMessage(string p_methodName, object p_value) => SendMessage(p_methodName, p_value, SendMessageOptions.RequireReceiver);

        /// <summary>
        /// Calls the method p_methodName (any visibility, base classes included) of each MonoBehaviour here, disabled ones too,
        /// when the object is active; a receiver without parameter is called without p_value. No receiver with RequireReceiver
        /// logs an error to Host.Errors.
        /// </summary>
        public void SendMessage(string p_methodName, object p_value, SendMessageOptions p_options)
        {
            bool t_received = false;
            foreach (Component l_component in activeInHierarchy ? m_components.ToArray() : new Component[0])
            {
                if (l_component is MonoBehaviour l_behaviour && !l_behaviour.m_destroyed && Host.Deliver(l_behaviour, p_methodName, p_value))
                {
                    t_received = true;
                }
            }
            if (!t_received && p_options == SendMessageOptions.RequireReceiver)
            {
                Host.LogError(new MissingMethodException("SendMessage " + p_methodName + " has no receiver! (on '" + name + "')"));
            }
        }

        /// <summary>The active objects tagged p_tag.</summary>
        public static GameObject[] FindGameObjectsWithTag(string p_tag)
        {
            return Host.s_objects.FindAll(l_object => l_object.tag == p_tag && l_object.activeInHierarchy).ToArray();
        }

        /// <summary>Destroys the object with its children and components now.</summary>
        internal override void DestroyNow()
        {
            if (!m_destroyed)
            {
                foreach (Transform l_child in transform.m_children.ToArray())
                {
                    l_child.gameObject.DestroyNow();
                }
                m_components.ForEach(l_component => l_component.m_destroyed = true);
                m_destroyed = true;
                transform.m_parent?.m_children.Remove(transform);
                Host.Unregister(this);
            }
        }
    }
}
