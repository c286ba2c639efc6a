// Stand-in for the engine's vector types (UnityEngine), not the engine. Quaternion simply holds
// Euler angles in degrees.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0, 1);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return default(Quaternion); }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            // The angles are kept as given, unlike Unity, whose eulerAngles come back in the range
            // 0 to 360.
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            double deg = 180 / Math.PI;
            return Euler((float)(-Math.Atan2(forward.y, Math.Sqrt(forward.x * forward.x + forward.z * forward.z)) * deg), (float)(Math.Atan2(forward.x, forward.z) * deg), 0);
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            Vector3 from = a.eulerAngles, to = b.eulerAngles;
            // Each Euler angle is blended on its own, unlike Unity's Slerp, which turns along the
            // shortest arc between the rotations, so the paths differ when more than one angle
            // changes.
            return Euler(Turn(from.x, to.x, t), Turn(from.y, to.y, t), Turn(from.z, to.z, t));
        }

        // Turns the shorter way round from one angle toward another.
        static float Turn(float from, float to, float t)
        {
            float delta = ((to - from) % 360 + 540) % 360 - 180;
            return from + delta * Math.Clamp(t, 0, 1);
        }

        // Rotates about z, then x, then y, as the engine applies Euler angles.
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            double rad = Math.PI / 180, x = q.eulerAngles.x * rad, y = q.eulerAngles.y * rad, z = q.eulerAngles.z * rad;
            double vx = v.x * Math.Cos(z) - v.y * Math.Sin(z), vy = v.x * Math.Sin(z) + v.y * Math.Cos(z), vz = v.z;
            double wy = vy * Math.Cos(x) - vz * Math.Sin(x), wz = vy * Math.Sin(x) + vz * Math.Cos(x);
            return new Vector3((float)(vx * Math.Cos(y) + wz * Math.Sin(y)), (float)wy, (float)(-vx * Math.Sin(y) + wz * Math.Cos(y)));
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
