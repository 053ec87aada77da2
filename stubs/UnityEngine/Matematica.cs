// Stand-in for the Unity engine's maths types (not the engine itself), with only the members
// that the game's scripts call.
using System;

namespace UnityEngine {

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float f) {
            return new Vector2(v.x * f, v.y * f);
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString() {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion {
        public static Quaternion identity = new Quaternion();
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public Color(float r, float g, float b) : this(r, g, b, 1) {
        }

        public override string ToString() {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
        }
    }

    public struct Bounds {
        public Vector3 center, extents;
    }

    public static class Mathf {
        public static float Lerp(float a, float b, float t) {
            return a + (b - a) * Clamp(t, 0, 1);
        }

        public static float Clamp(float value, float min, float max) {
            return value < min ? min : value > max ? max : value;
        }

        public static float Pow(float f, float p) {
            return (float)Math.Pow(f, p);
        }
    }

    public static class Random {
        /// <summary>
        /// Seed 1: every run draws the same numbers; Unity seeds differently each run.
        /// </summary>
        internal static System.Random gerador = new System.Random(1);

        public static int Range(int min, int max) {
            return max > min ? min + gerador.Next(max - min) : min;
        }

        public static float Range(float min, float max) {
            // Never returns max itself, which Unity's float Range can.
            return min + (float)gerador.NextDouble() * (max - min);
        }

        public static Vector2 insideUnitCircle {
            get {
                double angulo = gerador.NextDouble() * 2 * Math.PI, raio = Math.Sqrt(gerador.NextDouble());
                return new Vector2((float)(raio * Math.Cos(angulo)), (float)(raio * Math.Sin(angulo)));
            }
        }
    }

    public static class Time {
        /// <summary>
        /// A fixed 1/60 s per frame; Unity's deltaTime is the measured time of the last frame.
        /// </summary>
        public const float deltaTime = 1f / 60f;
        public static float time;
        public static int frameCount;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute {
    }
}
