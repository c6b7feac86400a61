// Stand-in for UnityEngine.Behaviour and UnityEngine.MonoBehaviour: components that can be enabled, receive
// the lifecycle messages from the frame loop (StandIn.Host), and run coroutines and Invoke on simulated time.
using System;
using System.Collections;
using System.Reflection;
using StandIn;

namespace UnityEngine
{
    /// <summary>A component that can be enabled; enabled ones on active objects get Start, FixedUpdate, Update and LateUpdate.</summary>
    public class Behaviour : Component
    {
        /// <summary>True once Awake, once Start, was sent.</summary>
        internal bool m_awoken, m_started;

        /// <summary>Enabled behaviours are updated; disabled ones still get SendMessage and physics messages, and keep their coroutines.</summary>
        public bool enabled { get; set; } = true;
    }

    /// <summary>Base of the game's scripts: coroutines, Invoke, and the messages sent by name.</summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>Starts a coroutine: the body runs at once up to its first yield. Null (with an error logged) when the object is inactive.</summary>
        public Coroutine StartCoroutine(IEnumerator p_routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Host.LogError(new InvalidOperationException("Coroutine couldn't be started because the game object '" + name + "' is inactive!"));
                return null;
            }
            Coroutine t_coroutine = new Coroutine(this, p_routine);
            Host.s_coroutines.Add(t_coroutine);
            t_coroutine.Resume();
            return t_coroutine;
        }

        /// <summary>Starts the IEnumerator method named p_methodName (any visibility), passing p_value when it takes a parameter.</summary>
        public Coroutine StartCoroutine(string p_methodName, object p_value)
        {
            foreach (MethodInfo l_method in Host.Methods(GetType(), p_methodName))
            {
                if (typeof(IEnumerator).IsAssignableFrom(l_method.ReturnType) && l_method.GetParameters().Length <= 1)
                {
                    object[] l_arguments = l_method.GetParameters().Length == 0 ? null : new object[] { p_value };
                    return StartCoroutine((IEnumerator)l_method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, l_arguments, null));
                }
            }
            Host.LogError(new MissingMethodException("Coroutine '" + p_methodName + "' couldn't be started: no such method on " + GetType().Name + "."));
            return null;
        }

        /// <summary>Stops a coroutine started by this behaviour.</summary>
        public void StopCoroutine(Coroutine p_routine)
        {
            if (p_routine != null && p_routine.m_owner == this)
            {
                p_routine.m_done = true;
            }
        }

        /// <summary>Stops every coroutine started by this behaviour.</summary>
        public void StopAllCoroutines()
        {
            Host.s_coroutines.ForEach(l_coroutine => l_coroutine.m_done |= l_coroutine.m_owner == this);
        }

        /// <summary>Calls the method named p_methodName after p_time simulated seconds, if this behaviour still exists.</summary>
        public void Invoke(string p_methodName, float p_time)
        {
            Host.s_invokes.Add((this, p_methodName, Host.Now + p_time));
        }
    }
}
