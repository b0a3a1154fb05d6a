// Stand-in for the Unity engine's values, input, clock and attributes.
using System;

namespace UnityEngine
{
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
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color32
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return this.r + "," + this.g + "," + this.b + "," + this.a;
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive)
        {
            return random.Next(minInclusive, maxExclusive);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly 0.02 s here, unlike Unity, where deltaTime is the measured
        /// length of the last frame.
        /// </summary>
        public static float deltaTime => 0.02f;

        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        Escape,
        Mouse0
    }

    public enum TouchPhase
    {
        Began
    }

    public struct Touch
    {
        public int fingerId;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static bool mouseUp;
        internal static bool escape;
        internal static bool overUI;

        public static Touch[] touches { get; internal set; } = new Touch[0];

        public static int touchCount => touches.Length;

        /// <summary>
        /// Only Mouse0 ever reports key-up, and below only Escape reports key-down; any other key
        /// gives false, unlike Unity.
        /// </summary>
        public static bool GetKeyUp(KeyCode key)
        {
            return key == KeyCode.Mouse0 && mouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && escape;
        }
    }

    public enum DeviceType
    {
        Handheld,
        Desktop
    }

    public static class SystemInfo
    {
        public static DeviceType deviceType = DeviceType.Desktop;
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.hasQuit = true;
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName;
        public string menuName;
        public int order;
    }
}
