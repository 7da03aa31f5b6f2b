// Stand-in for Unity's engine API: plain data types and services (maths, colours, materials, lights,
// physics components without a simulation, audio without sound, PlayerPrefs, WWW, Application, Input).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }

    /// <summary>A rotation kept as its Euler angles: nothing here turns vectors with it.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity => new Quaternion();
        public override string ToString() => eulerAngles.ToString();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color white => new Color(1, 1, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        /// <summary>
        /// True only for a name already given to SetColor; Unity answers from the material's
        /// shader, whether the value was set or not.
        /// </summary>
        public bool HasProperty(string name) => colors.ContainsKey(name);
        public Color GetColor(string name) => colors[name];
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static float fogDensity;
        public static Color ambientGroundColor, ambientSkyColor, ambientEquatorColor;
        public static Material skybox;
    }

    public class Texture2D : Object { }
    public class Sprite : Object { }
    /// <summary>
    /// Every clip here lasts a fixed one second; in Unity, length is the clip's real duration.
    /// </summary>
    public class AudioClip : Object { public float length = 1f; }

    public class Renderer : Component { public Material material; }
    public class MeshRenderer : Renderer { }
    public class Light : Behaviour { public Color color = Color.white; public float intensity = 1f; }
    public class Animator : Behaviour { }
    public class CanvasGroup : Component { public bool interactable = true; }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unlike Unity, a camera whose component is disabled still counts here, as only the active
        /// object and the tag are checked.
        /// </summary>
        public static Camera main => Engine.ActiveComponents().OfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera");
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public bool isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f, volume = 1f;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }

    // ---- physics components as plain data: no simulation runs here
    public enum ForceMode { VelocityChange }

    public class Rigidbody : Component
    {
        public bool useGravity = true, isKinematic;
        public Vector3 velocity;
        /// <summary>
        /// Adds to velocity even on a kinematic body; in Unity, a kinematic body takes no force.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    }

    public class Collider : Component { public bool enabled = true, isTrigger; }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class Collision { public Vector3 relativeVelocity; }

    public static class Physics
    {
        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true) { }
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        /// <summary>
        /// Only keys that the host passes to Engine.ReleaseKey count, and only until the end of the
        /// current Step; no device is read.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => Engine.keysUp.Contains(key);
    }

    public static class Application
    {
        public static string identifier = "com.example.island";
        public static event Action quitting;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quitting?.Invoke();
    }

    /// <summary>Reads file:// URLs and local paths; a relative path is taken from the program's folder.</summary>
    public class WWW : IDisposable
    {
        public readonly byte[] bytes;
        public readonly string error;

        public WWW(string url)
        {
            // The file is read whole in the constructor, so the result is there at once; Unity's
            // WWW fetches in the background until isDone.
            try { bytes = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, url.StartsWith("file://") ? url.Substring(7) : url)); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { error = e.Message; }
        }

        public string text => bytes == null ? null : Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// The bytes are not decoded and every texture is an empty one, unlike Unity, which builds
        /// the texture from the image data.
        /// </summary>
        public Texture2D texture => bytes == null ? null : new Texture2D { name = "texture" };
        public void Dispose() { } // holds no native download to release
    }

    /// <summary>Kept in memory; where the host names a file, loaded from it and written by Save.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string file;

        public static void UseFile(string path)
        {
            file = path;
            if (!File.Exists(path)) return;
            foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')))
                prefs[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
        }

        public static void Save()
        {
            if (file != null)
                File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();
    }

    // ---- inspector attributes: the editor alone reads them
    public abstract class PropertyAttribute : Attribute { }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public float fillAmount = 1f; }
    public class Selectable : Behaviour { public bool interactable = true; }
    public class Button : Selectable { }
    public class Slider : Selectable { public float value; }
}
