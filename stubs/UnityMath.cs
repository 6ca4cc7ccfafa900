// Stand-in for the Unity engine's value types and small static helpers: Vector2, Vector3,
// Quaternion (kept as Euler angles), Color, Rect, Mathf, Random, Time, Debug, HeaderAttribute.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 v, float d)
        {
            return new Vector2(v.x * d, v.y * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 v, float d)
        {
            return new Vector3(v.x * d, v.y * d, v.z * d);
        }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity
        {
            get { return new Quaternion(); }
        }

        /// <summary>
        /// Angles are stored as passed, so Euler(0, 0, -30).eulerAngles.z stays -30. Unity converts
        /// to a rotation and reads eulerAngles back in 0 to 360, giving 330.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { eulerAngles = new Vector3(x, y, z) };
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red
        {
            get { return new Color(1, 0, 0, 1); }
        }

        public static Color black
        {
            get { return new Color(0, 0, 0, 1); }
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Mathf
    {
        /// <summary>t is clamped to 0..1.</summary>
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }

        /// <summary>1 for zero and above, -1 below.</summary>
        public static float Sign(float f)
        {
            return f >= 0 ? 1 : -1;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard output, whereas Unity sends the message to its Console window and
        /// player log.
        /// </summary>
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, whereas in Unity it draws a heading above the field in the
        /// Inspector.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }
}
