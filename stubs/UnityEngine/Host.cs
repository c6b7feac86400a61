// Not Unity's: the host's side of the engine stand-in. It runs frames on simulated time (the part of Unity's
// player loop the game relies on), keeps the live objects, coroutines, invokes and pending destroys, records
// logged errors, and gives the blank scene: CreateSceneRoot makes a scene object, and what grows from it
// (blank children, blank components) follows the blank-scene rules of Transform.GetChild and GetComponent.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
    /// <summary>Runs the frame loop on simulated time and gives the host the blank scene.</summary>
    public static class Host
    {
        /// <summary>Simulated seconds per frame.</summary>
        private const double c_step = 0.02;
        /// <summary>The live GameObjects, in creation order.</summary>
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        /// <summary>Running coroutines.</summary>
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        /// <summary>Pending Invoke calls and Destroy calls, with the time they are due.</summary>
        internal static readonly List<(MonoBehaviour, string, double)> s_invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(Object, double)> s_destroys = new List<(Object, double)>();
        /// <summary>Methods found by type and name, most derived first.</summary>
        private static readonly Dictionary<(Type, string), List<MethodInfo>> s_methods = new Dictionary<(Type, string), List<MethodInfo>>();

        /// <summary>The texts of the errors already written to stderr.</summary>
        private static readonly HashSet<string> s_printed = new HashSet<string>();
        /// <summary>Exceptions thrown by messages, coroutines, invokes and SendMessage receivers, and logged engine errors.</summary>
        public static List<Exception> Errors { get; } = new List<Exception>();
        /// <summary>The live GameObjects, in creation order.</summary>
        public static IReadOnlyList<GameObject> Objects => s_objects;
        /// <summary>Frames run since the start or the last Reset.</summary>
        internal static long FrameCount { get; private set; }
        /// <summary>Simulated time in seconds.</summary>
        internal static double Now => FrameCount * c_step;

        /// <summary>A root object of the blank scene.</summary>
        public static GameObject CreateSceneRoot(string p_name) => new GameObject(p_name, true, true);

        /// <summary>Takes p_object out of the scene: no longer live, never active (an asset such as a loaded prefab, or a destroyed object).</summary>
        internal static void Unregister(GameObject p_object)
        {
            s_objects.Remove(p_object);
            p_object.m_asset = true;
        }

        /// <summary>Runs frames of 0.02 simulated seconds for p_seconds.</summary>
        public static void RunFor(float p_seconds)
        {
            for (long i = (long)Math.Round(p_seconds / c_step); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// One frame: Start for new behaviours, FixedUpdate and the physics messages, Update, due coroutines and
        /// invokes, LateUpdate, end-of-frame coroutines, then the destroys that are due.
        /// </summary>
        public static void Frame()
        {
            FrameCount++;
            Time.time = (float)Now;
            Time.deltaTime = (float)c_step;
            Send(null);
            Send("FixedUpdate");
            PhysicsStep.Step(new List<GameObject>(s_objects));
            Send("Update");
            for (int i = 0; i < s_coroutines.Count; i++)
            {
                if (Alive(s_coroutines[i]) && s_coroutines[i].IsReady(FrameCount, Now))
                {
                    s_coroutines[i].Resume();
                }
            }
            foreach ((MonoBehaviour l_target, string l_name, double l_due) in s_invokes.ToArray())
            {
                if (l_due <= Now + 1e-6 && s_invokes.Remove((l_target, l_name, l_due)) && l_target && !Call(l_target, l_name))
                {
                    LogError(new MissingMethodException("Trying to Invoke method: " + l_target.GetType().Name + "." + l_name + " couldn't be called."));
                }
            }
            Send("LateUpdate");
            for (int i = 0, l_count = s_coroutines.Count; i < l_count; i++)
            {
                if (Alive(s_coroutines[i]) && s_coroutines[i].m_wait == Coroutine.Wait.EndOfFrame)
                {
                    s_coroutines[i].Resume();
                }
            }
            s_coroutines.RemoveAll(l_coroutine => l_coroutine.m_done);
            foreach ((Object l_object, double l_due) in s_destroys.ToArray())
            {
                if (l_due <= Now + 1e-6 && s_destroys.Remove((l_object, l_due)))
                {
                    l_object.DestroyNow();
                }
            }
        }

        /// <summary>Destroys every object at once; clears time, errors, the quit request, coroutines, invokes and pending destroys.</summary>
        public static void Reset()
        {
            foreach (GameObject l_object in s_objects)
            {
                l_object.m_destroyed = true;
                l_object.m_components.ForEach(l_component => l_component.m_destroyed = true);
            }
            s_objects.Clear();
            s_coroutines.Clear();
            s_invokes.Clear();
            s_destroys.Clear();
            PhysicsStep.Reset();
            Errors.Clear();
            Application.HasQuit = false;
            FrameCount = 0;
            Time.time = 0f;
        }

        /// <summary>The T components on active objects, in hierarchy order, adding none.</summary>
        public static List<T> Components<T>() where T : Component
        {
            List<T> t_found = new List<T>();
            foreach (GameObject l_object in s_objects)
            {
                if (l_object.transform.m_parent == null)
                {
                    t_found.AddRange(l_object.GetComponentsInChildren<T>());
                }
            }
            return t_found;
        }

        /// <summary>Records an error: added to Errors, and written to stderr the first time its text is seen.</summary>
        internal static void LogError(Exception p_exception)
        {
            Errors.Add(p_exception);
            if (s_printed.Add(p_exception.ToString()))
            {
                Console.Error.WriteLine(p_exception);
            }
        }

        /// <summary>Resumes at once the coroutines that yielded p_finished, which just ended (as Unity does).</summary>
        internal static void ResumeWaiters(Coroutine p_finished)
        {
            foreach (Coroutine l_coroutine in s_coroutines.ToArray())
            {
                if (l_coroutine.m_wait == Coroutine.Wait.Other && l_coroutine.m_other == p_finished && Alive(l_coroutine))
                {
                    l_coroutine.Resume();
                }
            }
        }

        /// <summary>After p_object's active state may have changed: wakes it when it became active, ends coroutines when it became inactive.</summary>
        internal static void ActiveChanged(GameObject p_object, bool p_wasActive)
        {
            if (p_object.activeInHierarchy && !p_wasActive)
            {
                Awaken(p_object);
            }
            else if (!p_object.activeInHierarchy && p_wasActive)
            {
                s_coroutines.ForEach(l_coroutine => Alive(l_coroutine));
            }
        }

        /// <summary>Sends Awake to the behaviours of p_object's active subtree that have not had it.</summary>
        internal static void Awaken(GameObject p_object)
        {
            for (int i = 0; i < p_object.m_components.Count && p_object.activeInHierarchy; i++)
            {
                if (p_object.m_components[i] is Behaviour l_behaviour && !l_behaviour.m_awoken)
                {
                    l_behaviour.m_awoken = true;
                    Call(l_behaviour, "Awake");
                }
            }
            foreach (Transform l_child in p_object.transform.m_children.ToArray())
            {
                Awaken(l_child.gameObject);
            }
        }

        /// <summary>Calls the parameterless method p_name (any visibility, base classes included); false when there is none.</summary>
        internal static bool Call(Behaviour p_behaviour, string p_name)
        {
            MethodInfo t_method = Methods(p_behaviour.GetType(), p_name).Find(l_method => l_method.GetParameters().Length == 0);
            return t_method != null && Invoke(t_method, p_behaviour, null);
        }

        /// <summary>SendMessage to one behaviour: its method p_name taking p_value (an enum converts to int), else its parameterless one.</summary>
        internal static bool Deliver(MonoBehaviour p_behaviour, string p_name, object p_value)
        {
            foreach (MethodInfo l_method in Methods(p_behaviour.GetType(), p_name))
            {
                ParameterInfo[] l_parameters = l_method.GetParameters();
                if (p_value == null || l_parameters.Length != 1)
                {
                    continue;
                }
                if (l_parameters[0].ParameterType.IsInstanceOfType(p_value))
                {
                    return Invoke(l_method, p_behaviour, new object[] { p_value });
                }
                if (p_value is Enum && l_parameters[0].ParameterType == typeof(int))
                {
                    return Invoke(l_method, p_behaviour, new object[] { Convert.ToInt32(p_value) });
                }
            }
            return Call(p_behaviour, p_name);
        }

        /// <summary>Calls p_method and logs what it throws; true.</summary>
        private static bool Invoke(MethodInfo p_method, object p_target, object[] p_arguments)
        {
            try
            {
                p_method.Invoke(p_target, BindingFlags.DoNotWrapExceptions, null, p_arguments, null);
            }
            catch (Exception l_exception)
            {
                LogError(l_exception);
            }
            return true;
        }

        /// <summary>The methods named p_name of p_type and its base classes, most derived first.</summary>
        internal static List<MethodInfo> Methods(Type p_type, string p_name)
        {
            if (!s_methods.TryGetValue((p_type, p_name), out List<MethodInfo> t_methods))
            {
                t_methods = new List<MethodInfo>();
                for (Type l_type = p_type; l_type != null; l_type = l_type.BaseType)
                {
                    foreach (MethodInfo l_method in l_type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (l_method.Name == p_name && !l_method.IsGenericMethodDefinition)
                        {
                            t_methods.Add(l_method);
                        }
                    }
                }
                s_methods[(p_type, p_name)] = t_methods;
            }
            return t_methods;
        }

        /// <summary>Start (p_message null) to enabled, awoken behaviours not yet started, or p_message to enabled, started ones, on active objects.</summary>
        private static void Send(string p_message)
        {
            for (int i = 0; i < s_objects.Count; i++)
            {
                GameObject l_object = s_objects[i];
                for (int j = 0; j < l_object.m_components.Count && l_object.activeInHierarchy; j++)
                {
                    if (l_object.m_components[j] is Behaviour l_behaviour && l_behaviour.enabled && !l_behaviour.m_destroyed && l_behaviour.m_awoken)
                    {
                        if (p_message == null && !l_behaviour.m_started)
                        {
                            l_behaviour.m_started = true;
                            Call(l_behaviour, "Start");
                        }
                        else if (p_message != null && l_behaviour.m_started)
                        {
                            Call(l_behaviour, p_message);
                        }
                    }
                }
            }
        }

        /// <summary>False (and the coroutine ended) once it is done or its owner is destroyed or inactive.</summary>
        private static bool Alive(Coroutine p_coroutine)
        {
            if (!p_coroutine.m_owner || !p_coroutine.m_owner.gameObject.activeInHierarchy)
            {
                p_coroutine.m_done = true;
            }
            return !p_coroutine.m_done;
        }
    }
}
