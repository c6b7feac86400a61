// Stand-in for UnityEngine.Component: a part of a GameObject, with the look-ups and SendMessage that go
// through its GameObject.
namespace UnityEngine
{
    /// <summary>Base of everything attached to a GameObject.</summary>
    public class Component : Object
    {
        /// <summary>The object this component belongs to.</summary>
        internal GameObject m_gameObject;

        /// <summary>The object this component belongs to.</summary>
        public GameObject gameObject => m_gameObject;

        /// <summary>The Transform of its object.</summary>
        public Transform transform => m_gameObject.transform;

        /// <summary>The tag of its object.</summary>
        public string tag => m_gameObject.tag;

        /// <summary>The name of its object.</summary>
        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        /// <summary>GameObject.GetComponent on its object (blank-scene rule included).</summary>
        public T GetComponent<T>() => m_gameObject.GetComponent<T>();

        /// <summary>GameObject.GetComponentInChildren on its object.</summary>
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();

        /// <summary>GameObject.GetComponentsInChildren on its object.</summary>
        public T[] GetComponentsInChildren<T>() => m_gameObject.GetComponentsInChildren<T>();

        /// <summary>GameObject.GetComponentInParent on its object.</summary>
        public T GetComponentInParent<T>() => m_gameObject.GetComponentInParent<T>();

        /// <summary>GameObject.SendMessage on its object.</summary>
        public void SendMessage(string p_methodName) => m_gameObject.SendMessage(p_methodName);

        /// <summary>GameObject.SendMessage on its object.</summary>
        public void SendMessage(string p_methodName, object p_value) => m_gameObject.SendMessage(p_methodName, p_value);

        /// <summary>GameObject.SendMessage on its object.</summary>
        public void SendMessage(string p_methodName, object p_value, SendMessageOptions p_options)
        {
            m_gameObject.SendMessage(p_methodName, p_value, p_options);
        }

        /// <summary>Removes this component from its object now (a Transform cannot be destroyed).</summary>
        internal override void DestroyNow()
        {
            if (this is Transform)
            {
                StandIn.Host.LogError(new System.InvalidOperationException("Can't destroy Transform component of '" + name + "'."));
                return;
            }
            m_destroyed = true;
            m_gameObject.m_components.Remove(this);
        }
    }
}
