// Stand-in for UnityEngine.Transform and UnityEngine.RectTransform: the object tree with local and world
// position, rotation and scale. On a blank-scene object (StandIn.Host), GetChild past the last child adds
// blank children.
using System;
using System.Collections;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    /// <summary>Position, rotation and scale of an object, and its place in the tree; enumerates its children.</summary>
    public class Transform : Component, IEnumerable
    {
        /// <summary>The parent, or null at the root.</summary>
        internal Transform m_parent;
        /// <summary>The children in order.</summary>
        internal readonly List<Transform> m_children = new List<Transform>();
        /// <summary>Rotation relative to the parent.</summary>
        private Quaternion m_localRotation = Quaternion.identity;

        /// <summary>Made by GameObject only.</summary>
        internal Transform()
        {
        }

        /// <summary>The parent; setting it keeps the world position, rotation and scale.</summary>
        public Transform parent
        {
            get { return m_parent; }
            set
            {
                Vector3 t_position = position;
                Quaternion t_rotation = rotation;
                Vector3 t_scale = lossyScale;
                bool t_wasActive = gameObject.activeInHierarchy;
                Attach(value);
                position = t_position;
                rotation = t_rotation;
                Vector3 t_parentScale = value == null ? Vector3.one : value.lossyScale;
                localScale = new Vector3(Divide(t_scale.x, t_parentScale.x), Divide(t_scale.y, t_parentScale.y), Divide(t_scale.z, t_parentScale.z));
                Host.ActiveChanged(gameObject, t_wasActive);
            }
        }

        /// <summary>The topmost transform of the tree.</summary>
        public Transform root => m_parent == null ? this : m_parent.root;

        /// <summary>The number of children that exist.</summary>
        public int childCount => m_children.Count;

        /// <summary>The child at p_index; past the last child it throws, except on a scene object, which adds blank children up to p_index.</summary>
        public Transform GetChild(int p_index)
        {
            if (p_index >= m_children.Count && p_index >= 0 && gameObject.m_scene && !m_destroyed)
            {
                while (m_children.Count <= p_index)
                {
                    new GameObject("Blank", true, true).transform.Attach(this);
                }
            }
            if (p_index < 0 || p_index >= m_children.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(p_index), "Transform child out of bounds");
            }
            return m_children[p_index];
        }

        /// <summary>Position relative to the parent.</summary>
        public Vector3 localPosition { get; set; }
        /// <summary>Rotation relative to the parent.</summary>
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value.Normalized(); } }
        /// <summary>Scale relative to the parent.</summary>
        public Vector3 localScale { get; set; } = Vector3.one;

        /// <summary>World position.</summary>
        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
            set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        /// <summary>World rotation.</summary>
        public Quaternion rotation
        {
            get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
            set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value.Normalized(); }
        }

        /// <summary>World scale, approximated as the product of the local scales up the tree.</summary>
        internal Vector3 lossyScale => m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale);

        /// <summary>The blue axis (local z) in world space.</summary>
        public Vector3 forward => rotation * Vector3.forward;

        /// <summary>The red axis (local x) in world space.</summary>
        public Vector3 right => rotation * Vector3.right;

        /// <summary>Turns so that forward points at p_target's position.</summary>
        public void LookAt(Transform p_target)
        {
            LookAt(p_target.position);
        }

        /// <summary>Turns so that forward points at p_worldPosition, up toward Vector3.up.</summary>
        public void LookAt(Vector3 p_worldPosition)
        {
            Vector3 t_direction = p_worldPosition - position;
            if (t_direction.sqrMagnitude > 1e-10f)
            {
                rotation = Quaternion.LookRotation(t_direction);
            }
        }

        /// <summary>Rotates by Euler angles in degrees about the local axes.</summary>
        public void Rotate(Vector3 p_eulers)
        {
            localRotation = m_localRotation * Quaternion.Euler(p_eulers);
        }

        /// <summary>Rotates p_angle degrees about p_axis, in local space.</summary>
        public void Rotate(Vector3 p_axis, float p_angle)
        {
            localRotation = m_localRotation * Quaternion.AngleAxis(p_angle, p_axis);
        }

        /// <summary>Enumerates the children (a copy of the list, so destroying them while enumerating is safe).</summary>
        public IEnumerator GetEnumerator() => new List<Transform>(m_children).GetEnumerator();

        /// <summary>Moves under p_parent (null: the root) at the end of its children, keeping the local values.</summary>
        internal void Attach(Transform p_parent)
        {
            for (Transform l_up = p_parent; l_up != null; l_up = l_up.m_parent)
            {
                if (l_up == this)
                {
                    return;
                }
            }
            m_parent?.m_children.Remove(this);
            m_parent = p_parent;
            p_parent?.m_children.Add(this);
        }

        /// <summary>A local point of this transform in world space.</summary>
        internal Vector3 TransformPoint(Vector3 p_point)
        {
            Vector3 t_inParent = localPosition + m_localRotation * Vector3.Scale(localScale, p_point);
            return m_parent == null ? t_inParent : m_parent.TransformPoint(t_inParent);
        }

        /// <summary>A world point in this transform's local space.</summary>
        internal Vector3 InverseTransformPoint(Vector3 p_point)
        {
            Vector3 t_inParent = m_parent == null ? p_point : m_parent.InverseTransformPoint(p_point);
            Vector3 t_local = Quaternion.Inverse(m_localRotation) * (t_inParent - localPosition);
            return new Vector3(Divide(t_local.x, localScale.x), Divide(t_local.y, localScale.y), Divide(t_local.z, localScale.z));
        }

        /// <summary>p_a / p_b, or 0 when p_b is 0.</summary>
        private static float Divide(float p_a, float p_b) => p_b == 0f ? 0f : p_a / p_b;
    }

    /// <summary>The Transform of UI elements; every blank-scene object has one.</summary>
    public class RectTransform : Transform
    {
        /// <summary>Made by GameObject only.</summary>
        internal RectTransform()
        {
        }
    }
}
