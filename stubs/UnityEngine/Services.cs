// Stand-in for UnityEngine's static services: Random, Debug, Application, Input (with KeyCode),
// Resources and JsonUtility. Input is set by the host through stand-in setters; Resources has
// no assets (missing art), so it hands out blank objects.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    /// <summary>Random numbers from one shared generator, seeded by InitState.</summary>
    public static class Random
    {
        private static System.Random m_generator = new System.Random();

        /// <summary>Reseeds the shared generator, so the same seed gives the same sequence.</summary>
        public static void InitState(int p_seed) => m_generator = new System.Random(p_seed);

        /// <summary>
        /// An int from p_min included to p_max excluded; p_min when both are equal. When p_min is above
        /// p_max, the result lies in (p_max, p_min], as in Unity.
        /// </summary>
        public static int Range(int p_min, int p_max)
        {
            if (p_min > p_max)
            {
                return p_max + 1 + m_generator.Next(p_min - p_max);
            }
            return m_generator.Next(p_min, p_max);
        }

        /// <summary>A float from p_min to p_max.</summary>
        public static float Range(float p_min, float p_max)
        {
            return p_min + (float)m_generator.NextDouble() * (p_max - p_min);
        }
    }

    /// <summary>Logging to the console.</summary>
    public static class Debug
    {
        /// <summary>Writes the message to standard output.</summary>
        public static void Log(object p_message) => Console.Out.WriteLine(p_message);
    }

    /// <summary>The app: its save folder and the quit request.</summary>
    public static class Application
    {
        /// <summary>
        /// The save folder: the environment variable UNITY_PERSISTENT_DATA_PATH, read on each access,
        /// or else the folder "PersistentData" under the current directory. The folder is created if it
        /// is missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string t_path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(t_path))
                {
                    t_path = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
                }
                Directory.CreateDirectory(t_path);
                return t_path;
            }
        }

        /// <summary>Stand-in flag (not Unity's): true once Quit was called. The host reads it.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>Asks to quit: sets HasQuit and nothing else.</summary>
        public static void Quit() => HasQuit = true;
    }

    /// <summary>The keys the game reads, with Unity's values.</summary>
    public enum KeyCode
    {
        /// <summary>Up arrow.</summary>
        UpArrow = 273,
        /// <summary>Down arrow.</summary>
        DownArrow = 274
    }

    /// <summary>Keys and mouse, as the host sets them.</summary>
    public static class Input
    {
        private static readonly Dictionary<KeyCode, bool> m_keys = new Dictionary<KeyCode, bool>();
        private static readonly Dictionary<int, bool> m_mouseButtons = new Dictionary<int, bool>();

        /// <summary>The mouse position in screen pixels; the host sets it.</summary>
        public static Vector3 mousePosition { get; set; }

        /// <summary>True while the key is held.</summary>
        public static bool GetKey(KeyCode p_key) => m_keys.TryGetValue(p_key, out bool t_held) && t_held;

        /// <summary>True while the mouse button (0 left, 1 right, 2 middle) is held.</summary>
        public static bool GetMouseButton(int p_button) => m_mouseButtons.TryGetValue(p_button, out bool t_held) && t_held;

        /// <summary>Stand-in setter (not Unity's): presses or releases a key.</summary>
        public static void SetKey(KeyCode p_key, bool p_held) => m_keys[p_key] = p_held;

        /// <summary>Stand-in setter (not Unity's): presses or releases a mouse button.</summary>
        public static void SetMouseButton(int p_button, bool p_held) => m_mouseButtons[p_button] = p_held;
    }

    /// <summary>
    /// Asset loading. No assets exist (missing art): each load gives a blank GameObject named by the
    /// path's last part, kept out of the scene like a prefab.
    /// </summary>
    public static class Resources
    {
        /// <summary>A blank prefab named after the last part of p_path.</summary>
        public static Object Load(string p_path)
        {
            GameObject t_asset = new GameObject(p_path.Substring(p_path.LastIndexOf('/') + 1));
            StandIn.Host.Unregister(t_asset);
            return t_asset;
        }
    }

    /// <summary>
    /// JSON of public fields and [SerializeField] non-public fields, in declaration order, handed on to
    /// System.Text.Json. Properties are not serialized.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions m_options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseSerializedFields } }
        };

        /// <summary>The object's serialized fields as JSON.</summary>
        public static string ToJson(object p_obj) => JsonSerializer.Serialize(p_obj, p_obj.GetType(), m_options);

        /// <summary>A new T filled from the JSON; fields the JSON lacks keep their initial values.</summary>
        public static T FromJson<T>(string p_json) => JsonSerializer.Deserialize<T>(p_json, m_options);

        /// <summary>Replaces an object type's JSON members with its serialized fields, base class first.</summary>
        private static void UseSerializedFields(JsonTypeInfo p_info)
        {
            if (p_info.Kind != JsonTypeInfoKind.Object)
            {
                return;
            }
            p_info.Properties.Clear();
            List<Type> t_chain = new List<Type>();
            for (Type t_type = p_info.Type; t_type != null && t_type != typeof(object); t_type = t_type.BaseType)
            {
                t_chain.Insert(0, t_type);
            }
            foreach (Type t_type in t_chain)
            {
                foreach (FieldInfo t_field in t_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!t_field.IsPublic && !t_field.IsDefined(typeof(SerializeField)))
                    {
                        continue;
                    }
                    JsonPropertyInfo t_property = p_info.CreateJsonPropertyInfo(t_field.FieldType, t_field.Name);
                    t_property.Get = t_field.GetValue;
                    t_property.Set = t_field.SetValue;
                    p_info.Properties.Add(t_property);
                }
            }
        }
    }

    /// <summary>Marks a non-public field for serialization.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    /// <summary>An inspector tooltip (no effect here).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TooltipAttribute : Attribute
    {
        /// <summary>Takes the tooltip text.</summary>
        public TooltipAttribute(string p_tooltip)
        {
        }
    }

    /// <summary>An inspector text area (no effect here).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class TextAreaAttribute : Attribute
    {
        /// <summary>Takes the fewest and the most lines shown.</summary>
        public TextAreaAttribute(int p_minLines, int p_maxLines)
        {
        }
    }

    /// <summary>An inspector slider range (no effect here).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>Takes the lowest and the highest value.</summary>
        public RangeAttribute(float p_min, float p_max)
        {
        }
    }

    /// <summary>Names a component the class needs (no effect here: the stand-in does not add it).</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>Takes the required component type.</summary>
        public RequireComponent(Type p_type)
        {
        }
    }
}
