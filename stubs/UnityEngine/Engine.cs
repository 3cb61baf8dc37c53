// Stand-in for the Unity engine: time, logging, input, prefs, application, scenes, rendering and physics stand-ins.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message) { Write(Convert.ToString(message)); }
        public static void LogError(object message) { Write("Error: " + message); }
        static void Write(string line) { Host.Log.Add(line); Console.WriteLine(line); }
    }

    public static class Screen
    {
        /// <summary>
        /// This is fixed at 1280 and writable, unlike Unity, where it gives the window's width in
        /// pixels and cannot be set.
        /// </summary>
        public static int width = 1280;
    }

    public class GUISkin : ScriptableObject { }

    public static class GUI
    {
        public static GUISkin skin;
        // Nothing is drawn: the label's text is kept for the host to show.
        public static void Label(Rect position, string text) { Host.Labels.Add(text); }
    }

    public class Texture : Object { }
    public class Texture2D : Texture
    {
        /// <summary>
        /// The size is ignored and no pixels are kept, unlike Unity, which makes a texture of that
        /// width and height.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public Material() { }
    }

    public class Renderer : Component
    {
        Material own;
        // One material per renderer, made on the first read.
        public Material material { get { return own ?? (own = new Material()); } }
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (GameObject g in Host.SceneObjects)
                {
                    Camera c = g.GetComponent<Camera>();
                    if (g.tag == "MainCamera" && g.activeInHierarchy && c != null) return c;
                }
                return null;
            }
        }
    }

    public class AudioClip : Object { }
    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class QualitySettings
    {
        static int level;
        public static string[] names = { "Low", "Medium", "High" };
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = index; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        // Saved values go to the host's file at once, so they outlive the run as in Unity.
        internal static void Use(string path)
        {
            values.Clear();
            file = path;
            if (file == null || !File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                string[] p = line.Split('\t');
                if (p.Length != 3) continue;
                values[p[0]] = p[1] == "i" ? int.Parse(p[2]) : p[1] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static void Save()
        {
            if (file == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in values)
                lines.Add(p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }

        public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // Not a web page: the page address is empty.
        public static string absoluteURL { get { return ""; } }
        public static NetworkReachability internetReachability { get { return Host.Reachability; } }
        public static void Quit() { Host.QuitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// This only logs the address, unlike Unity, which opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Host.Resource(path); }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class Coroutine : YieldInstruction { }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, RightArrow, LeftArrow, LeftShift, LeftControl,
        Mouse0, Mouse1, Mouse2
    }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return Host.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Host.down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static float GetAxis(string axisName) { float v; return Host.axes.TryGetValue(axisName, out v) ? v : 0f; }
    }

    public struct RaycastHit { }

    public class Collider : Component
    {
        public bool isTrigger;
        public Vector3 center;
        /// <summary>
        /// A plain Collider counts as a one-unit box at center, and no collider here follows
        /// rotation or scale, unlike Unity, whose bounds are the shape's world-space box.
        /// </summary>
        public virtual Bounds bounds { get { return new Bounds(transform.position + center, Vector3.one); } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public override Bounds bounds { get { return new Bounds(transform.position + center, size); } }
    }

    public enum CollisionFlags { None }

    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;
        public override Bounds bounds { get { return new Bounds(transform.position + center, new Vector3(2 * radius, height, 2 * radius)); } }

        // Plain geometry: moves without blocking and tells a trigger box the controller has entered it.
        public CollisionFlags Move(Vector3 motion)
        {
            Bounds before = bounds;
            transform.position = transform.position + motion;
            Bounds after = bounds;
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (c.isTrigger && c != this && !c.bounds.Intersects(before) && c.bounds.Intersects(after))
                {
                    c.gameObject.SendMessage("OnTriggerEnter", this, SendMessageOptions.DontRequireReceiver);
                    if (this) gameObject.SendMessage("OnTriggerEnter", c, SendMessageOptions.DontRequireReceiver);
                }
            // This is always None, unlike Unity, which sets flags such as Below or Sides when the
            // move touches something.
            return CollisionFlags.None;
        }
    }

    public static class Physics
    {
        // Sweeps the capsule's box; colliders it already overlaps at the start are not hit, as in Unity.
        public static bool CapsuleCast(Vector3 point1, Vector3 point2, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            Vector3 r = new Vector3(radius, radius, radius);
            Bounds start = Box(Vector3.Min(point1, point2) - r, Vector3.Max(point1, point2) + r);
            Vector3 shift = direction.normalized * maxDistance;
            Bounds swept = Box(Vector3.Min(start.min, start.min + shift), Vector3.Max(start.max, start.max + shift));
            // The hit stays empty, unlike Unity, which fills in the point, normal, distance and
            // collider of the first hit.
            hitInfo = new RaycastHit();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if (!c.isTrigger && c.bounds.Intersects(swept) && !c.bounds.Intersects(start))
                    return true;
            return false;
        }

        static Bounds Box(Vector3 min, Vector3 max) { return new Bounds((min + max) * 0.5f, max - min); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get { return Host.sceneName; } }
        public int buildIndex { get { return Host.sceneIndex; } }
    }

    public static class SceneManager
    {
        // Carried out at the end of the frame, as Unity loads a scene.
        public static void LoadScene(string sceneName) { Host.pendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene(); }
    }
}
