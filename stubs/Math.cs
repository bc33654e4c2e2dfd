// Stand-in for the engine's maths types (UnityEngine): only what the scripts call, worked out with System.Numerics.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// As a record struct, == compares exactly, whereas Unity's Vector3 == treats vectors within a
    /// tiny distance of each other as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static readonly Vector3 forward = new Vector3(0, 0, 1);
        public static readonly Vector3 up = new Vector3(0, 1, 0);
        public float magnitude => N.Length();
        public static Vector3 operator +(Vector3 a, Vector3 b) => From(a.N + b.N);
        public static Vector3 operator -(Vector3 a, Vector3 b) => From(a.N - b.N);
        public static Vector3 operator *(Vector3 a, float d) => From(a.N * d);
        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        internal Num.Vector3 N => new Num.Vector3(x, y, z);
        internal static Vector3 From(Num.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public override string ToString() => "(" + x + ", " + y + ", " + z + ")";
    }

    public struct Quaternion
    {
        internal Num.Quaternion q;
        public static Quaternion identity => new Quaternion { q = Num.Quaternion.Identity };

        /// <summary>The rotation that turns Vector3.forward (+z) to face forward, with y up.</summary>
        public static Quaternion LookRotation(Vector3 forward) => forward.magnitude == 0 ? identity :
            new Quaternion { q = Num.Quaternion.CreateFromRotationMatrix(Num.Matrix4x4.CreateWorld(default, -forward.N, Vector3.up.N)) };

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion { q = Num.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0f, 1f)) };
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static readonly Color gray = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static readonly Color red = new Color(1f, 0f, 0f, 1f);
        public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
        /// <summary>Halves go to the even number.</summary>
        public static float Round(float f) => MathF.Round(f);
        public static float Floor(float f) => MathF.Floor(f);
    }
}
