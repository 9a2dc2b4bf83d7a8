// Stands in for the game engine, not the engine itself: vectors, rotations, time, randomness and the screen.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        // Turns current toward target by at most maxRadiansDelta, and moves its length toward the
        // target's by at most maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float currentLength = current.magnitude, targetLength = target.magnitude;
            if (currentLength == 0 || targetLength == 0)
                return current; // no direction to turn from or toward
            Vector3 from = current / currentLength, to = target / targetLength;
            float dot = from.x * to.x + from.y * to.y + from.z * to.z;
            float turn = Math.Min((float)Math.Acos(Math.Clamp(dot, -1f, 1f)), maxRadiansDelta);
            // The axis to turn about; for opposite directions any axis across them will do.
            Vector3 axis = Cross(from, to);
            if (axis.magnitude < 1e-6f)
                axis = Cross(from, Math.Abs(from.y) < 0.9f ? new Vector3(0, 1, 0) : new Vector3(1, 0, 0));
            axis = axis / axis.magnitude;
            Vector3 direction = from * (float)Math.Cos(turn) + Cross(axis, from) * (float)Math.Sin(turn);
            return direction * (currentLength + Math.Clamp(targetLength - currentLength, -maxMagnitudeDelta, maxMagnitudeDelta));
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // A turn about y (yaw) after a turn about x (pitch), so that the forward axis points along forward.
        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            if (length == 0)
                return identity;
            double yaw = Math.Atan2(forward.x, forward.z) / 2, pitch = -Math.Asin(forward.y / length) / 2;
            float sy = (float)Math.Sin(yaw), cy = (float)Math.Cos(yaw), sp = (float)Math.Sin(pitch), cp = (float)Math.Cos(pitch);
            return new Quaternion(cy * sp, sy * cp, -sy * sp, cy * cp);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            Vector3 axis = new Vector3(rotation.x, rotation.y, rotation.z);
            Vector3 twice = Vector3.Cross(axis, point) * 2;
            return point + twice * rotation.w + Vector3.Cross(axis, twice);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color red => new Color { r = 1, a = 1 };
    }

    // There is no renderer here, so debug lines are not drawn.
    public static class Debug
    {
        public static void DrawRay(Vector3 start, Vector3 direction, Color color)
        {
        }

        public static void DrawLine(Vector3 start, Vector3 end)
        {
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // The upper bound is excluded.
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    // Every frame is 1/60 s of real time.
    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime => timeScale / 60f;
    }

    public static class Screen
    {
        public static int width = 1600;
        public static int height = 900;
    }
}
