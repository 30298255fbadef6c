// Stand-in for Unity: Vector3, Quaternion, Mathf, Random, Time and Debug, plus the Recorder
// where the stand-in notes what the game printed or did (logs, sounds, URLs, intents, scenes).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>Linear interpolation with t clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z;
        public static Quaternion identity => new Quaternion();
        /// <summary>Kept as Euler angles: nothing here rotates anything.</summary>
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { x = x, y = y, z = z };
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public static class Mathf
    {
        public const float Epsilon = float.Epsilon;
        public static bool Approximately(float a, float b) =>
            Math.Abs(b - a) < Math.Max(1E-06f * Math.Max(Math.Abs(a), Math.Abs(b)), Epsilon * 8);
    }

    public static class Random
    {
        /// <summary>The generator; a test may replace it with a seeded one.</summary>
        public static System.Random generator = new System.Random();
        /// <summary>min inclusive, max exclusive.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Time
    {
        /// <summary>Fixed frame length of the simulated clock.</summary>
        public static float deltaTime = 0.02f;
        public static float time;
    }

    public static class Debug
    {
        public static void Log(object message) => Recorder.Add("log: " + message);
        /// <summary>Draws only in Unity's scene view: nothing here.</summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    /// <summary>What the game printed or did, in order; the host prints and clears it.</summary>
    public static class Recorder
    {
        public static readonly List<string> Lines = new List<string>();
        public static void Add(string line) => Lines.Add(line);
    }
}
