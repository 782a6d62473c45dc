// Part of the plain stand-in for the Unity engine: vectors, rotation, colours, Mathf and Random.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        // As Unity: equal when less than 1e-5 apart.
        public static bool operator ==(Vector3 a, Vector3 b) { float x = a.x - b.x, y = a.y - b.y, z = a.z - b.z; return x * x + y * y + z * z < 9.99999944E-11f; }
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => (x, y, z).GetHashCode();
    }

    // Rotations here are all about z.
    public struct Quaternion
    {
        public float x, y, z, w;
        /// <summary>
        /// Only z is used here; Unity's Euler also applies the x and y angles.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double r = z * Math.PI / 360;
            return new Quaternion { z = (float)Math.Sin(r), w = (float)Math.Cos(r) };
        }
        /// <summary>
        /// x and y are always 0 here, while Unity gives all three angles.
        /// </summary>
        public Vector3 eulerAngles => new Vector3(0, 0, (float)((Math.Atan2(z, w) * 360 / Math.PI + 360) % 360));
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 size => new Vector2(width, height);
    }

    public static class Mathf
    {
        public static int Abs(int v) => Math.Abs(v);
        public static float Abs(float v) => Math.Abs(v);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>
        /// NextDouble gives [0, 1) here; Unity's value can also be exactly 1.
        /// </summary>
        public static float value => (float)rng.NextDouble();
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        public static float Range(float a, float b) => a + (b - a) * value;
    }
}
