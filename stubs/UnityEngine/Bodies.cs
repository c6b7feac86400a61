// Stand-in for UnityEngine's Rigidbody (with ForceMode), MeshCollider, Mesh, and the ray cast
// (Physics.Raycast, Ray, RaycastHit). There is no physics world: a Rigidbody keeps its velocities
// and takes impulses (mass 1), and the fixed step (PhysicsStep) moves a body that is not kinematic
// by its velocity, with no gravity and no rotation; there is no geometry, so a ray cast hits nothing.

namespace UnityEngine
{
    /// <summary>How a force is applied.</summary>
    public enum ForceMode
    {
        /// <summary>An instant push: force divided by mass, added to the velocity.</summary>
        Impulse = 1
    }

    /// <summary>A physics body: velocities and impulses of a body of mass 1 with a unit inertia tensor.</summary>
    public class Rigidbody : Component
    {
        private bool m_isKinematic;

        /// <summary>Linear velocity in world space.</summary>
        public Vector3 velocity { get; set; }

        /// <summary>Angular velocity in world space, radians per second.</summary>
        public Vector3 angularVelocity { get; set; }

        /// <summary>The cap on the angular velocity's magnitude; 7 by default.</summary>
        public float maxAngularVelocity { get; set; } = 7f;

        /// <summary>
        /// A kinematic body ignores forces. Making it kinematic stops it: both velocities become zero
        /// (so toggling it on and off clears them, as the game relies on).
        /// </summary>
        public bool isKinematic
        {
            get
            {
                return m_isKinematic;
            }
            set
            {
                m_isKinematic = value;
                if (value)
                {
                    velocity = Vector3.zero;
                    angularVelocity = Vector3.zero;
                }
            }
        }

        /// <summary>
        /// An impulse in world space: adds p_force / mass (mass 1) to the velocity. Ignored when
        /// kinematic.
        /// </summary>
        public void AddForce(Vector3 p_force, ForceMode p_mode)
        {
            if (!m_isKinematic)
            {
                velocity += p_force;
            }
        }

        /// <summary>
        /// An impulse torque in local space: turned into world space by the rotation and added to the
        /// angular velocity, whose magnitude is then capped at maxAngularVelocity. Ignored when
        /// kinematic.
        /// </summary>
        public void AddRelativeTorque(Vector3 p_torque, ForceMode p_mode)
        {
            if (m_isKinematic)
            {
                return;
            }
            Vector3 t_angular = angularVelocity + transform.rotation * p_torque;
            if (t_angular.sqrMagnitude > maxAngularVelocity * maxAngularVelocity)
            {
                t_angular = t_angular.normalized * maxAngularVelocity;
            }
            angularVelocity = t_angular;
        }
    }

    /// <summary>A mesh asset (blank: no art exists).</summary>
    public class Mesh : Object
    {
    }

    /// <summary>A collider shaped by a mesh.</summary>
    public class MeshCollider : Collider
    {
        /// <summary>The mesh giving the shape.</summary>
        public Mesh sharedMesh { get; set; }
    }

    /// <summary>A ray: an origin and a unit direction.</summary>
    public struct Ray
    {
        /// <summary>A ray from p_origin along p_direction (normalized).</summary>
        public Ray(Vector3 p_origin, Vector3 p_direction)
        {
            origin = p_origin;
            direction = p_direction.normalized;
        }

        /// <summary>Where the ray starts.</summary>
        public Vector3 origin { get; }

        /// <summary>The ray's unit direction.</summary>
        public Vector3 direction { get; }
    }

    /// <summary>What a ray hit. Nothing is ever hit here, so it stays empty.</summary>
    public struct RaycastHit
    {
        /// <summary>The collider hit; null.</summary>
        public Collider collider { get; }

        /// <summary>The UV coordinate at the hit point; zero.</summary>
        public Vector2 textureCoord { get; }
    }

    /// <summary>Ray casts against a world without geometry.</summary>
    public static class Physics
    {
        /// <summary>Casts p_ray up to p_maxDistance. There is no geometry: it hits nothing and returns false.</summary>
        public static bool Raycast(Ray p_ray, out RaycastHit p_hitInfo, float p_maxDistance)
        {
            p_hitInfo = new RaycastHit();
            return false;
        }
    }
}
