// Stand-in for Unity's maths types Vector2, Vector3, Quaternion, Mathf and Bounds, with the real maths
// (Unity's conventions: left-handed, Euler angles in degrees applied Z, then X, then Y).
using System;

namespace UnityEngine
{
    /// <summary>A 2D vector; converts to and from Vector3.</summary>
    public struct Vector2
    {
        /// <summary>Components.</summary>
        public float x, y;

        /// <summary>Makes a vector from its components.</summary>
        public Vector2(float p_x, float p_y)
        {
            x = p_x;
            y = p_y;
        }

        /// <summary>(0, 0).</summary>
        public static Vector2 zero => new Vector2(0f, 0f);
        /// <summary>Drops z.</summary>
        public static implicit operator Vector2(Vector3 p_v) => new Vector2(p_v.x, p_v.y);
        /// <summary>Adds z = 0.</summary>
        public static implicit operator Vector3(Vector2 p_v) => new Vector3(p_v.x, p_v.y, 0f);
    }

    /// <summary>A 3D vector or point.</summary>
    public struct Vector3
    {
        /// <summary>Components.</summary>
        public float x, y, z;

        /// <summary>Makes a vector from its components.</summary>
        public Vector3(float p_x, float p_y, float p_z)
        {
            x = p_x;
            y = p_y;
            z = p_z;
        }

        /// <summary>(0, 0, 0).</summary>
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        /// <summary>(1, 1, 1).</summary>
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        /// <summary>(0, 1, 0).</summary>
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        /// <summary>(0, 0, 1).</summary>
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        /// <summary>(1, 0, 0).</summary>
        public static Vector3 right => new Vector3(1f, 0f, 0f);
        /// <summary>Length.</summary>
        public float magnitude => (float)Math.Sqrt(sqrMagnitude);
        /// <summary>Squared length.</summary>
        public float sqrMagnitude => x * x + y * y + z * z;
        /// <summary>This vector with length 1, or zero when too small.</summary>
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        /// <summary>Makes this vector length 1 (zero when too small).</summary>
        public void Normalize()
        {
            this = normalized;
        }

        /// <summary>Distance between two points.</summary>
        public static float Distance(Vector3 p_a, Vector3 p_b) => (p_a - p_b).magnitude;

        /// <summary>Moves p_current toward p_target by at most p_maxDistanceDelta.</summary>
        public static Vector3 MoveTowards(Vector3 p_current, Vector3 p_target, float p_maxDistanceDelta)
        {
            Vector3 t_delta = p_target - p_current;
            float t_distance = t_delta.magnitude;
            return t_distance <= p_maxDistanceDelta || t_distance == 0f ? p_target : p_current + t_delta / t_distance * p_maxDistanceDelta;
        }

        /// <summary>Linear interpolation, t clamped to [0, 1].</summary>
        public static Vector3 Lerp(Vector3 p_a, Vector3 p_b, float p_t) => p_a + (p_b - p_a) * Mathf.Clamp(p_t, 0f, 1f);
        /// <summary>Cross product.</summary>
        internal static Vector3 Cross(Vector3 p_a, Vector3 p_b) => new Vector3(p_a.y * p_b.z - p_a.z * p_b.y, p_a.z * p_b.x - p_a.x * p_b.z, p_a.x * p_b.y - p_a.y * p_b.x);
        /// <summary>Component-wise product.</summary>
        internal static Vector3 Scale(Vector3 p_a, Vector3 p_b) => new Vector3(p_a.x * p_b.x, p_a.y * p_b.y, p_a.z * p_b.z);
        /// <summary>Sum.</summary>
        public static Vector3 operator +(Vector3 p_a, Vector3 p_b) => new Vector3(p_a.x + p_b.x, p_a.y + p_b.y, p_a.z + p_b.z);
        /// <summary>Difference.</summary>
        public static Vector3 operator -(Vector3 p_a, Vector3 p_b) => new Vector3(p_a.x - p_b.x, p_a.y - p_b.y, p_a.z - p_b.z);
        /// <summary>Negation.</summary>
        public static Vector3 operator -(Vector3 p_a) => new Vector3(-p_a.x, -p_a.y, -p_a.z);
        /// <summary>Scaling.</summary>
        public static Vector3 operator *(Vector3 p_a, float p_d) => new Vector3(p_a.x * p_d, p_a.y * p_d, p_a.z * p_d);
        /// <summary>Scaling.</summary>
        public static Vector3 operator *(float p_d, Vector3 p_a) => p_a * p_d;
        /// <summary>Division by a number.</summary>
        public static Vector3 operator /(Vector3 p_a, float p_d) => new Vector3(p_a.x / p_d, p_a.y / p_d, p_a.z / p_d);
        /// <summary>Approximate equality, as in Unity (difference shorter than 1e-5).</summary>
        public static bool operator ==(Vector3 p_a, Vector3 p_b) => (p_a - p_b).sqrMagnitude < 9.99999944E-11f;
        /// <summary>Negation of ==.</summary>
        public static bool operator !=(Vector3 p_a, Vector3 p_b) => !(p_a == p_b);
        /// <summary>Exact equality of the components.</summary>
        public override bool Equals(object p_other) => p_other is Vector3 t_v && x == t_v.x && y == t_v.y && z == t_v.z;
        /// <summary>Hash of the components.</summary>
        public override int GetHashCode() => HashCode.Combine(x, y, z);
    }

    /// <summary>A rotation, as a unit quaternion.</summary>
    public struct Quaternion
    {
        /// <summary>Components.</summary>
        public float x, y, z, w;

        /// <summary>Makes a quaternion from its components.</summary>
        public Quaternion(float p_x, float p_y, float p_z, float p_w)
        {
            x = p_x;
            y = p_y;
            z = p_z;
            w = p_w;
        }

        /// <summary>No rotation.</summary>
        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        /// <summary>Rotation of p_x, p_y, p_z degrees about the axes (Z first, then X, then Y).</summary>
        public static Quaternion Euler(float p_x, float p_y, float p_z)
        {
            return AngleAxis(p_y, Vector3.up) * AngleAxis(p_x, Vector3.right) * AngleAxis(p_z, Vector3.forward);
        }

        /// <summary>Rotation from Euler angles in degrees.</summary>
        public static Quaternion Euler(Vector3 p_euler) => Euler(p_euler.x, p_euler.y, p_euler.z);

        /// <summary>The Euler angles in degrees, each in [0, 360).</summary>
        public Vector3 eulerAngles => new Vector3(
            Wrap(Math.Asin(Mathf.Clamp(2f * (w * x - y * z), -1f, 1f))),
            Wrap(Math.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y))),
            Wrap(Math.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z))));

        /// <summary>Rotation of p_angle degrees about p_axis.</summary>
        public static Quaternion AngleAxis(float p_angle, Vector3 p_axis)
        {
            Vector3 t_axis = p_axis.normalized * (float)Math.Sin(p_angle * Mathf.Deg2Rad * 0.5f);
            return new Quaternion(t_axis.x, t_axis.y, t_axis.z, (float)Math.Cos(p_angle * Mathf.Deg2Rad * 0.5f));
        }

        /// <summary>Rotation whose forward is p_forward, with no roll (up toward Vector3.up).</summary>
        public static Quaternion LookRotation(Vector3 p_forward)
        {
            Vector3 t_f = p_forward.normalized;
            if (t_f.sqrMagnitude == 0f)
            {
                return identity;
            }
            float t_yaw = (float)Math.Atan2(t_f.x, t_f.z) * Mathf.Rad2Deg;
            float t_pitch = -(float)Math.Asin(Mathf.Clamp(t_f.y, -1f, 1f)) * Mathf.Rad2Deg;
            return Euler(t_pitch, t_yaw, 0f);
        }

        /// <summary>Interpolates from p_a to p_b by p_t (clamped to [0, 1]) and normalizes the result.</summary>
        public static Quaternion Lerp(Quaternion p_a, Quaternion p_b, float p_t)
        {
            float t_t = Mathf.Clamp(p_t, 0f, 1f);
            float t_b = (p_a.x * p_b.x + p_a.y * p_b.y + p_a.z * p_b.z + p_a.w * p_b.w < 0f ? -1f : 1f) * t_t;
            return new Quaternion(p_a.x * (1f - t_t) + p_b.x * t_b, p_a.y * (1f - t_t) + p_b.y * t_b,
                p_a.z * (1f - t_t) + p_b.z * t_b, p_a.w * (1f - t_t) + p_b.w * t_b).Normalized();
        }

        /// <summary>The inverse rotation.</summary>
        internal static Quaternion Inverse(Quaternion p_q) => new Quaternion(-p_q.x, -p_q.y, -p_q.z, p_q.w);

        /// <summary>This quaternion scaled to length 1 (identity when zero).</summary>
        internal Quaternion Normalized()
        {
            float t_length = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
            return t_length < 1e-10f ? identity : new Quaternion(x / t_length, y / t_length, z / t_length, w / t_length);
        }

        /// <summary>Rotation p_b followed by rotation p_a.</summary>
        public static Quaternion operator *(Quaternion p_a, Quaternion p_b)
        {
            return new Quaternion(
                p_a.w * p_b.x + p_a.x * p_b.w + p_a.y * p_b.z - p_a.z * p_b.y,
                p_a.w * p_b.y + p_a.y * p_b.w + p_a.z * p_b.x - p_a.x * p_b.z,
                p_a.w * p_b.z + p_a.z * p_b.w + p_a.x * p_b.y - p_a.y * p_b.x,
                p_a.w * p_b.w - p_a.x * p_b.x - p_a.y * p_b.y - p_a.z * p_b.z);
        }

        /// <summary>Rotates a vector.</summary>
        public static Vector3 operator *(Quaternion p_q, Vector3 p_v)
        {
            Vector3 t_u = new Vector3(p_q.x, p_q.y, p_q.z);
            Vector3 t_t = Vector3.Cross(t_u, p_v) * 2f;
            return p_v + t_t * p_q.w + Vector3.Cross(t_u, t_t);
        }

        /// <summary>An angle in radians as degrees in [0, 360).</summary>
        private static float Wrap(double p_radians) => (float)((p_radians * 180.0 / Math.PI % 360.0 + 360.0) % 360.0);
    }

    /// <summary>Maths helpers on floats and ints.</summary>
    public static class Mathf
    {
        /// <summary>π.</summary>
        public const float PI = (float)Math.PI;
        /// <summary>Degrees to radians factor.</summary>
        public const float Deg2Rad = PI / 180f;
        /// <summary>Radians to degrees factor.</summary>
        public const float Rad2Deg = 180f / PI;
        /// <summary>Absolute value.</summary>
        public static float Abs(float p_f) => Math.Abs(p_f);
        /// <summary>Absolute value.</summary>
        public static int Abs(int p_value) => Math.Abs(p_value);
        /// <summary>p_value kept within [p_min, p_max].</summary>
        public static float Clamp(float p_value, float p_min, float p_max) => p_value < p_min ? p_min : p_value > p_max ? p_max : p_value;
        /// <summary>Smaller of two values.</summary>
        public static float Min(float p_a, float p_b) => Math.Min(p_a, p_b);
        /// <summary>Larger of two values.</summary>
        public static float Max(float p_a, float p_b) => Math.Max(p_a, p_b);
        /// <summary>Larger of two values.</summary>
        public static int Max(int p_a, int p_b) => Math.Max(p_a, p_b);
        /// <summary>Square root.</summary>
        public static float Sqrt(float p_f) => (float)Math.Sqrt(p_f);
        /// <summary>Linear interpolation, t clamped to [0, 1].</summary>
        public static float Lerp(float p_a, float p_b, float p_t) => p_a + (p_b - p_a) * Clamp(p_t, 0f, 1f);
    }

    /// <summary>An axis-aligned box.</summary>
    public struct Bounds
    {
        /// <summary>Centre and full size.</summary>
        public Vector3 center, size;

        /// <summary>Makes a box from its centre and size.</summary>
        public Bounds(Vector3 p_center, Vector3 p_size)
        {
            center = p_center;
            size = p_size;
        }

        /// <summary>Half the size.</summary>
        public Vector3 extents => size * 0.5f;
        /// <summary>Lowest corner.</summary>
        public Vector3 min => center - extents;
        /// <summary>Highest corner.</summary>
        public Vector3 max => center + extents;

        /// <summary>True when the two boxes overlap or touch.</summary>
        public bool Intersects(Bounds p_other)
        {
            Vector3 t_min = min, t_max = max, t_oMin = p_other.min, t_oMax = p_other.max;
            return t_min.x <= t_oMax.x && t_max.x >= t_oMin.x && t_min.y <= t_oMax.y && t_max.y >= t_oMin.y && t_min.z <= t_oMax.z && t_max.z >= t_oMin.z;
        }
    }
}
