// Stand-in for the Unity engine's services: Time, Screen, Input, Debug, Application, PlayerPrefs
// (a plain file in the working directory), Resources (files under Resources/ beside the
// program), and the assets the scripts touch: TextAsset, Sprite, Texture2D, Camera, GUITexture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>A fixed step: fifty frames a second.</summary>
        public static float deltaTime { get { return 0.02f; } }
        public static int frameCount { get; internal set; }
    }

    public static class Screen
    {
        public static int width { get { return 340; } }
    }

    public enum KeyCode { Escape = 27 }

    /// <summary>Set by the player before each frame; read by the scripts during it.</summary>
    public static class Input
    {
        static bool held, wasHeld, down, up;
        static HashSet<KeyCode> releasing = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; private set; }

        public static void SetMouse(Vector3 position, bool pressed) { mousePosition = position; held = pressed; }
        public static void ReleaseKey(KeyCode key) { releasing.Add(key); }

        internal static void Latch()
        {
            down = held && !wasHeld;
            up = !held && wasHeld;
            wasHeld = held;
            released = releasing;
            releasing = new HashSet<KeyCode>();
        }

        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
    }

    public static class Debug
    {
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public static class Application
    {
        /// <summary>The phone's store app is not here: the address is printed.</summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    /// <summary>
    /// Kept in the file PlayerPrefs.txt in the working directory: read once at the player's start,
    /// written on each change.
    /// </summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, string> prefs;

        /// <summary>Drops what was read, so the next call reads the file again, as a new run does.</summary>
        internal static void Forget() { prefs = null; }

        static Dictionary<string, string> Read()
        {
            return prefs ??= System.IO.File.Exists(File)
                ? System.IO.File.ReadAllLines(File).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1])
                : new Dictionary<string, string>();
        }

        static void Set(string key, string value)
        {
            Read()[key] = value ?? "";
            System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }
        public static void SetString(string key, string value) { Set(key, value); }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Read().TryGetValue(key, out string value) && int.TryParse(value, out int number) ? number : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Read().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void DeleteAll()
        {
            System.IO.File.Delete(File);
            prefs = null;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/PATH.* beside the program as a TextAsset; null where there is none.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
        }
    }

    public class Texture2D : Object
    {
        readonly Color[] pixels;
        public int width { get; }
        public int height { get; }

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = Enumerable.Repeat(Color.white, width * height).ToArray();
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

        Color Pixel(int x, int y) { return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }

        public Color32[] GetPixels32()
        {
            return pixels.Select(c => new Color32 { r = (byte)(c.r * 255), g = (byte)(c.g * 255), b = (byte)(c.b * 255), a = (byte)(c.a * 255) }).ToArray();
        }

        /// <summary>Samples at UV coordinates between the four nearest pixels, clamped at the edges.</summary>
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = (int)Math.Floor(x), y0 = (int)Math.Floor(y);
            float fx = x - x0, fy = y - y0;
            Color Mix(Color a, Color b, float t) { return new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t)); }
            return Mix(Mix(Pixel(x0, y0), Pixel(x0 + 1, y0), fx), Mix(Pixel(x0, y0 + 1), Pixel(x0 + 1, y0 + 1), fx), fy);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect };
        }
    }

    public class Camera : Component { }

    public class GUITexture : Component { }

    public class WaitForFixedUpdate { }

    /// <summary>Asked by the event system whether a point of its object takes the click.</summary>
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 origin = rect.position, scale = rect.lossyScale;
            localPoint = new Vector2((screenPoint.x - origin.x) / scale.x, (screenPoint.y - origin.y) / scale.y);
            return true;
        }
    }
}
