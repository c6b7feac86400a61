// Stand-in for UnityEngine.Object (and HideFlags): the base of engine objects, with Unity's rule that a destroyed
// object equals null, Destroy at the end of the frame or after a delay in simulated seconds (StandIn.Host), and
// Instantiate: a copy of an object with its children and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using StandIn;

namespace UnityEngine
{
    /// <summary>How an object is saved; plain state.</summary>
    public enum HideFlags
    {
        /// <summary>Nothing hidden.</summary>
        None = 0,
        /// <summary>Not saved with the scene.</summary>
        DontSave = 52
    }

    /// <summary>Base of engine objects. A destroyed object compares equal to null and tests false.</summary>
    public class Object
    {
        /// <summary>True once destroyed.</summary>
        internal bool m_destroyed;

        /// <summary>The object's name (a component's is its GameObject's).</summary>
        public virtual string name { get; set; } = "";
        /// <summary>How the object is saved; plain state.</summary>
        public HideFlags hideFlags { get; set; }

        /// <summary>False for null and for destroyed objects.</summary>
        public static implicit operator bool(Object p_object) => !ReferenceEquals(p_object, null) && !p_object.m_destroyed;
        /// <summary>Same object; against null, true when the other is null or destroyed (Unity's rule).</summary>
        public static bool operator ==(Object p_a, Object p_b) => ReferenceEquals(p_a, null) ? !p_b : ReferenceEquals(p_b, null) ? !p_a : ReferenceEquals(p_a, p_b);
        /// <summary>Negation of ==.</summary>
        public static bool operator !=(Object p_a, Object p_b) => !(p_a == p_b);
        /// <summary>Consistent with ==: a destroyed object equals null.</summary>
        public override bool Equals(object p_other) => p_other == null ? m_destroyed : ReferenceEquals(this, p_other);
        /// <summary>Identity hash.</summary>
        public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);

        /// <summary>Destroys p_object at the end of the frame (a GameObject with its children, a component off its object).</summary>
        public static void Destroy(Object p_object) => Destroy(p_object, 0f);

        /// <summary>Destroys p_object at the end of the frame in which p_time simulated seconds have passed.</summary>
        public static void Destroy(Object p_object, float p_time)
        {
            if (!ReferenceEquals(p_object, null))
            {
                Host.s_destroys.Add((p_object, Host.Now + p_time));
            }
        }

        /// <summary>Destroys this object now.</summary>
        internal virtual void DestroyNow()
        {
            m_destroyed = true;
        }

        /// <summary>A copy of p_original (of a component: of its whole GameObject, the matching component returned).</summary>
        public static Object Instantiate(Object p_original) => Copy(p_original, null, null);
        /// <summary>A copy at the original's world position and rotation, without parent.</summary>
        public static T Instantiate<T>(T p_original) where T : Object => (T)Copy(p_original, null, null);
        /// <summary>A copy under p_parent, keeping the original's local position, rotation and scale.</summary>
        public static T Instantiate<T>(T p_original, Transform p_parent) where T : Object => (T)Copy(p_original, p_parent, null);
        /// <summary>A copy at a world position and rotation.</summary>
        public static T Instantiate<T>(T p_original, Vector3 p_position, Quaternion p_rotation) where T : Object => (T)Copy(p_original, null, (p_position, p_rotation));

        /// <summary>A copy under p_parent at a world position and rotation.</summary>
        public static T Instantiate<T>(T p_original, Vector3 p_position, Quaternion p_rotation, Transform p_parent) where T : Object
        {
            return (T)Copy(p_original, p_parent, (p_position, p_rotation));
        }

        /// <summary>Makes the copy; references inside the copied hierarchy to the original's objects point at the copy's. Awake runs when it is active.</summary>
        private static Object Copy(Object p_original, Transform p_parent, (Vector3, Quaternion)? p_place)
        {
            if (!p_original)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject t_source = p_original as GameObject ?? (p_original as Component)?.gameObject;
            if (t_source == null)
            {
                Object t_copy = (Object)p_original.MemberwiseClone();
                t_copy.name += "(Clone)";
                return t_copy;
            }
            Dictionary<Object, Object> t_map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> t_originals = new List<Component>();
            GameObject t_root = CopyTree(t_source, t_map, t_originals);
            t_root.name += "(Clone)";
            t_originals.ForEach(l_original => CopyFields(l_original, (Component)t_map[l_original], t_map));
            if (p_parent != null)
            {
                t_root.transform.Attach(p_parent);
            }
            if (p_place != null || p_parent == null)
            {
                t_root.transform.position = p_place?.Item1 ?? t_source.transform.position;
                t_root.transform.rotation = p_place?.Item2 ?? t_source.transform.rotation;
            }
            Host.Awaken(t_root);
            return t_map[p_original];
        }

        /// <summary>Copies p_source and its children as code-made objects; records original to copy in p_map.</summary>
        private static GameObject CopyTree(GameObject p_source, Dictionary<Object, Object> p_map, List<Component> p_originals)
        {
            GameObject t_copy = new GameObject(p_source.name, false, p_source.transform is RectTransform);
            t_copy.m_activeSelf = p_source.activeSelf;
            t_copy.tag = p_source.tag;
            p_map[p_source] = t_copy;
            p_map[p_source.transform] = t_copy.transform;
            t_copy.transform.localPosition = p_source.transform.localPosition;
            t_copy.transform.localRotation = p_source.transform.localRotation;
            t_copy.transform.localScale = p_source.transform.localScale;
            foreach (Component l_component in p_source.m_components)
            {
                if (!(l_component is Transform))
                {
                    Component l_new = (Component)Activator.CreateInstance(l_component.GetType(), true);
                    l_new.m_gameObject = t_copy;
                    t_copy.m_components.Add(l_new);
                    p_map[l_component] = l_new;
                    p_originals.Add(l_component);
                }
            }
            foreach (Transform l_child in p_source.transform.m_children)
            {
                CopyTree(l_child.gameObject, p_map, p_originals).transform.Attach(t_copy.transform);
            }
            return t_copy;
        }

        /// <summary>Copies into p_copy every field of an engine component, a script's serialized fields (public or [SerializeField]), and enabled.</summary>
        private static void CopyFields(Component p_original, Component p_copy, Dictionary<Object, Object> p_map)
        {
            if (p_original is Behaviour t_behaviour)
            {
                ((Behaviour)p_copy).enabled = t_behaviour.enabled;
            }
            for (Type l_type = p_copy.GetType(); l_type != typeof(Component) && l_type != typeof(Behaviour) && l_type != typeof(MonoBehaviour); l_type = l_type.BaseType)
            {
                foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(p_copy is MonoBehaviour) || (l_field.IsPublic && !l_field.IsDefined(typeof(NonSerializedAttribute), false)) || l_field.IsDefined(typeof(SerializeField), false))
                    {
                        l_field.SetValue(p_copy, Remap(l_field.GetValue(p_original), p_map));
                    }
                }
            }
        }

        /// <summary>A field value for the copy: mapped objects, and new arrays, lists and dictionaries of mapped values.</summary>
        private static object Remap(object p_value, Dictionary<Object, Object> p_map)
        {
            Type t_type = p_value?.GetType();
            if (p_value is Object t_object)
            {
                return p_map.TryGetValue(t_object, out Object t_mapped) ? t_mapped : t_object;
            }
            if (p_value is Array t_array && t_array.Rank == 1)
            {
                Array t_newArray = (Array)t_array.Clone();
                for (int i = 0; i < t_array.Length; i++)
                {
                    t_newArray.SetValue(Remap(t_array.GetValue(i), p_map), i);
                }
                return t_newArray;
            }
            if (t_type != null && t_type.IsGenericType && t_type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList t_list = (IList)Activator.CreateInstance(t_type);
                foreach (object l_item in (IList)p_value)
                {
                    t_list.Add(Remap(l_item, p_map));
                }
                return t_list;
            }
            if (t_type != null && t_type.IsGenericType && t_type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary t_dictionary = (IDictionary)Activator.CreateInstance(t_type);
                foreach (DictionaryEntry l_entry in (IDictionary)p_value)
                {
                    t_dictionary.Add(l_entry.Key, Remap(l_entry.Value, p_map));
                }
                return t_dictionary;
            }
            return p_value;
        }
    }
}
