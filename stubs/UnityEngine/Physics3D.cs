// Stand-in for Unity's 3D physics core: Collider, Collision, and each fixed step: bodies move by their velocity, then the
// trigger/collision messages.
// There is no geometry: a collider is a stand-in box centred on its transform, `size` times the scale.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A collider: a stand-in box of `size` (times the scale) centred on the transform.</summary>
    public class Collider : Component
    {
        /// <summary>Stand-in (not Unity's): size of the box before scaling.</summary>
        public Vector3 size = Vector3.one;

        /// <summary>Disabled colliders take no part in triggers and collisions.</summary>
        public bool enabled { get; set; } = true;
        /// <summary>A trigger sends OnTrigger messages instead of OnCollisionEnter.</summary>
        public bool isTrigger { get; set; }

        /// <summary>The box in world space: centred on the transform, `size` times the scale.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 t_size = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.position, new Vector3(Mathf.Abs(t_size.x), Mathf.Abs(t_size.y), Mathf.Abs(t_size.z)));
            }
        }

        /// <summary>The Rigidbody on this object or the nearest ancestor that has one.</summary>
        internal Rigidbody Body()
        {
            for (Transform l_transform = transform; l_transform != null; l_transform = l_transform.m_parent)
            {
                Rigidbody l_body = l_transform.gameObject.Find<Rigidbody>();
                if (l_body != null)
                {
                    return l_body;
                }
            }
            return null;
        }
    }

    /// <summary>What OnCollisionEnter receives.</summary>
    public class Collision
    {
        /// <summary>A collision with p_other.</summary>
        internal Collision(GameObject p_other)
        {
            gameObject = p_other;
        }

        /// <summary>The other object of the collision.</summary>
        public GameObject gameObject { get; }
    }

    /// <summary>The trigger and collision messages of the fixed step.</summary>
    internal static class PhysicsStep
    {
        /// <summary>Trigger pairs and collision pairs touching at the last step.</summary>
        private static HashSet<(Collider, Collider)> s_triggers = new HashSet<(Collider, Collider)>(), s_collisions = new HashSet<(Collider, Collider)>();

        /// <summary>Forgets every pair.</summary>
        internal static void Reset()
        {
            s_triggers.Clear();
            s_collisions.Clear();
        }

        /// <summary>
        /// Moves each body on an active object that is not kinematic by its velocity over the step. Then, for enabled colliders
        /// on active objects whose boxes intersect, where at least one has a Rigidbody (and not both the same one):
        /// OnTriggerEnter/Stay/Exit when either is a trigger, else OnCollisionEnter when one body is not kinematic.
        /// </summary>
        internal static void Step(List<GameObject> p_objects)
        {
            List<Collider> t_colliders = new List<Collider>();
            List<Rigidbody> t_bodies = new List<Rigidbody>();
            foreach (GameObject l_object in p_objects)
            {
                foreach (Component l_component in l_object.activeInHierarchy ? l_object.m_components : new List<Component>())
                {
                    if (l_component is Rigidbody l_body && !l_body.isKinematic)
                    {
                        l_body.transform.position += l_body.velocity * Time.deltaTime;
                    }
                    else if (l_component is Collider l_collider && l_collider.enabled)
                    {
                        t_colliders.Add(l_collider);
                        t_bodies.Add(l_collider.Body());
                    }
                }
            }
            HashSet<(Collider, Collider)> t_triggers = new HashSet<(Collider, Collider)>(), t_collisions = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < t_colliders.Count; i++)
            {
                for (int j = i + 1; j < t_colliders.Count; j++)
                {
                    (Collider l_a, Collider l_b) = (t_colliders[i], t_colliders[j]);
                    (Rigidbody l_bodyA, Rigidbody l_bodyB) = (t_bodies[i], t_bodies[j]);
                    if (l_a.gameObject == l_b.gameObject || l_bodyA == l_bodyB || !l_a.bounds.Intersects(l_b.bounds))
                    {
                        continue;
                    }
                    if (l_a.isTrigger || l_b.isTrigger)
                    {
                        t_triggers.Add((l_a, l_b));
                        Send(l_a, l_b, s_triggers.Contains((l_a, l_b)) ? "OnTriggerStay" : "OnTriggerEnter");
                    }
                    else if (t_collisions.Add((l_a, l_b)) && !s_collisions.Contains((l_a, l_b)) && ((l_bodyA && !l_bodyA.isKinematic) || (l_bodyB && !l_bodyB.isKinematic)))
                    {
                        l_a.gameObject.SendMessage("OnCollisionEnter", new Collision(l_b.gameObject), SendMessageOptions.DontRequireReceiver);
                        l_b.gameObject.SendMessage("OnCollisionEnter", new Collision(l_a.gameObject), SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            foreach ((Collider l_a, Collider l_b) in s_triggers)
            {
                // As in Unity, pairs that stop touching because one was disabled, deactivated or destroyed get no exit.
                if (!t_triggers.Contains((l_a, l_b)) && t_colliders.Contains(l_a) && t_colliders.Contains(l_b))
                {
                    Send(l_a, l_b, "OnTriggerExit");
                }
            }
            (s_triggers, s_collisions) = (t_triggers, t_collisions);
        }

        /// <summary>Sends p_message to each collider's object with the other collider.</summary>
        private static void Send(Collider p_a, Collider p_b, string p_message)
        {
            p_a.gameObject.SendMessage(p_message, p_b, SendMessageOptions.DontRequireReceiver);
            p_b.gameObject.SendMessage(p_message, p_a, SendMessageOptions.DontRequireReceiver);
        }
    }
}
