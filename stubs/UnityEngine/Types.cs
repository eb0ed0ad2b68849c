// Stands in for the Unity engine's value types, time, randomness and the small components the game uses.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return a + (b - a) * t;
        }
    }

    /// <summary>A rotation kept as its Euler angles, which is all the game reads and writes.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public struct Rect
    {
        /// <summary>
        /// The arguments are dropped here, unlike Unity, which stores them.
        /// </summary>
        public Rect(float x, float y, float width, float height) { }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get { return Engine.FrameStep * timeScale; } }
        public static float time { get { return Engine.time; } }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here, where Unity reports the real display.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public class HideInInspector : Attribute { }

    public enum KeyCode { None, Escape }

    public enum SystemLanguage { English }

    public class Sprite : Object
    {
        /// <summary>
        /// Returns an empty sprite and ignores every argument, unlike Unity, which builds it from
        /// the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture2D mainTexture;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Component
    {
        /// <summary>
        /// Prints the object's name instead of playing a clip, as Unity would.
        /// </summary>
        public void Play() { Engine.Print("sound " + gameObject.name); }
    }
}
