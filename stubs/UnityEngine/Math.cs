// Stand-in for the Unity engine: vectors, rotations and the math helpers, in Unity's conventions
// (left-handed, y up, z forward, angles in degrees, Euler order z, x, y).
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// A zero direction makes LookRotation divide 0 by 0 here, which gives NaN angles; Unity
    /// instead returns the identity rotation and logs a message.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object other) => other is Vector3 v && this == v;
        public override int GetHashCode() => HashCode.Combine(x, y, z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);

        internal N.Vector3 N => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y);
    }

    public struct Rect
    {
        public float width, height;

        internal Rect(float width, float height) { this.width = width; this.height = height; }
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        Quaternion(N.Quaternion q) { this.q = q; }

        internal static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.N), angle * MathF.PI / 180));

        // Turns z first, then x, then y.
        public static Quaternion Euler(float x, float y, float z) =>
            Mul(Mul(AngleAxis(y, Vector3.up), AngleAxis(x, new Vector3(1, 0, 0))), AngleAxis(z, Vector3.forward));

        // Turns forward onto the direction, keeping y up (no roll).
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            float pitch = -MathF.Asin(Math.Clamp(forward.y / length, -1, 1)) * 180 / MathF.PI;
            float yaw = MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI;
            return Euler(pitch, yaw, 0);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));

        public static Vector3 operator *(Quaternion rotation, Vector3 point) =>
            Vector3.From(N.Vector3.Transform(point.N, rotation.q));

        internal static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        internal Quaternion Inverse() => new Quaternion(N.Quaternion.Inverse(q));

        // The rotation matrix is Ry * Rx * Rz; its angles come back in [0, 360).
        public Vector3 eulerAngles
        {
            get
            {
                N.Matrix4x4 m = N.Matrix4x4.CreateFromQuaternion(q);
                // System.Numerics stores the matrix for row vectors, so element (row r, column c)
                // of the column-vector matrix is M(c+1)(r+1).
                float m12 = m.M32, m10 = m.M12, m11 = m.M22, m02 = m.M31, m22 = m.M33, m00 = m.M11, m20 = m.M13;
                float x = MathF.Asin(Math.Clamp(-m12, -1, 1)), y, z;
                if (MathF.Abs(m12) < 0.99999f)
                {
                    y = MathF.Atan2(m02, m22);
                    z = MathF.Atan2(m10, m11);
                }
                else
                {
                    y = MathF.Atan2(-m20, m00);
                    z = 0;
                }
                return new Vector3(Degrees(x), Degrees(y), Degrees(z));
            }
        }

        static float Degrees(float radians)
        {
            float d = radians * 180 / MathF.PI % 360;
            return d < 0 ? d + 360 : d;
        }
    }

    public struct Color
    {
        internal float r, g, b, a;

        internal Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = ((b - a) % 360 + 360) % 360;
            if (delta > 180) delta -= 360;
            return a + delta * Math.Clamp(t, 0, 1);
        }

        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // max is left out.
        public static int Range(int min, int max) => min >= max ? min : generator.Next(min, max);

        /// <summary>
        /// A seed gives System.Random's sequence here, so the numbers differ from what the same
        /// seed gives in Unity.
        /// </summary>
        public static void InitState(int seed) => generator = new System.Random(seed);
    }
}
