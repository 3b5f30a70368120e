// Plain stand-in for the Unity engine: assets, values, enums and the small static services.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Coroutine { }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Sprite : Object
    {
        public Sprite() { }
    }

    public class Font : Object
    {
        public Font() { }
    }

    public class AudioClip : Object
    {
        public AudioClip() { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0) { }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public enum KeyCode { None, Escape }

    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspectorAttribute : Attribute { }

    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }

        /// <summary>Seconds since the start: the sum of the frame lengths.</summary>
        public static float time { get { return (float)now; } }
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        public static int Range(int min, int maxExclusive)
        {
            return min < maxExclusive ? source.Next(min, maxExclusive) : min;
        }

        public static float Range(float min, float maxInclusive)
        {
            return min + (float)source.NextDouble() * (maxInclusive - min);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message == null ? "Null" : message.ToString());
        }
    }

    public static class Resources
    {
        private static readonly Font arial = new Font { name = "Arial" };

        public static Object Load(string path)
        {
            return Engine.assets.TryGetValue(path, out Object asset) ? asset : null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path) as T;
        }

        public static Object GetBuiltinResource(Type type, string path)
        {
            // The type and path are ignored in this stub, and the same Arial font is always
            // returned, unlike Unity, which looks up the named built-in resource.
            return arial;
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; }

        /// <summary>
        /// This value is fixed in this stub, unlike Unity, which reports the platform it is running
        /// on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>Environment variable PERSISTENT_DATA_PATH, else save/ in the working folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.CurrentDirectory, "save") : path;
            }
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Quit()
        {
            Engine.quitRequested = true;
        }

        public static void OpenURL(string url)
        {
            // Only logged in this stub; no browser or other handler is opened, as it would be in
            // Unity.
            Debug.Log("OpenURL: " + url);
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; }

        /// <summary>True only during the frame that follows a host key press.</summary>
        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == Engine.frameKey;
        }
    }
}
