// Stand-in for the Unity engine: the host side (scenes, frames, messages, cloning) that the engine itself does.
// The game's code never calls Host; the example and the tests do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        class Timer { public MonoBehaviour b; public string method; public float t, rate; }
        class Routine { public MonoBehaviour b; public IEnumerator e; public float wait; }

        public static List<GameObject> SceneObjects = new List<GameObject>();
        public static List<string> Log = new List<string>();
        public static List<string> Labels = new List<string>();
        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool QuitRequested;
        public static event Action BeforeFrame;

        static Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
        static Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static List<Timer> timers = new List<Timer>();
        static List<Routine> routines = new List<Routine>();
        static List<Object> doomed = new List<Object>();
        static Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        static int deferDepth, assetDepth;
        static GameObject hovered;
        internal static string sceneName = "";
        internal static int sceneIndex = -1;
        internal static string pendingScene;
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static InputField focused;

        public static void RegisterScene(string name, int buildIndex, Action build)
        {
            scenes[name] = new KeyValuePair<int, Action>(buildIndex, build);
        }

        public static void LoadScene(string name)
        {
            KeyValuePair<int, Action> scene;
            if (!scenes.TryGetValue(name, out scene))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Clear();
            sceneName = name;
            sceneIndex = scene.Key;
            Build(scene.Value);
        }

        public static void Build(Action build)
        {
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            AwakePending();
        }

        public static T Asset<T>(Func<T> build)
        {
            assetDepth++;
            try { return build(); }
            finally { assetDepth--; }
        }

        public static void AddResource(string name, Object asset) { resources[name] = asset; }
        internal static Object Resource(string name) { Object o; return resources.TryGetValue(name, out o) ? o : null; }

        public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
        public static void Release(KeyCode key) { held.Remove(key); }
        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static bool Click(Button b)
        {
            if (!b || !b.interactable || !b.enabled || !b.gameObject.activeInHierarchy) return false;
            Guard(b.onClick.Invoke);
            return true;
        }

        public static void Hover(GameObject g)
        {
            if (hovered) hovered.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
            hovered = g;
            if (g) g.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
        }

        public static void UsePrefsFile(string path) { PlayerPrefs.Use(path); }

        public static void Reset()
        {
            Clear();
            sceneName = "";
            sceneIndex = -1;
            PlayerPrefs.Use(null);
            held.Clear(); down.Clear(); axes.Clear();
            QuitRequested = false;
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            Log.Clear();
            AudioListener.volume = 1f;
            QualitySettings.SetQualityLevel(0);
        }

        static void Clear()
        {
            foreach (GameObject g in SceneObjects.ToArray()) Kill(g);
            SceneObjects.Clear();
            timers.Clear(); routines.Clear(); doomed.Clear();
            pendingScene = null; focused = null; hovered = null;
        }

        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds - 0.001f; t += 0.02f) Frame();
        }

        public static void Frame(float dt = 0.02f)
        {
            Time.deltaTime = dt;
            if (BeforeFrame != null) BeforeFrame();
            if (down.Contains(KeyCode.Return) && focused) focused = null;
            Send(b => !b.started, b => { b.started = true; Call(b, "Start"); });
            // FixedUpdate runs exactly once per Frame here, with that frame's dt. Unity instead
            // runs it on its own fixed timestep, so it can run zero, one or several times in a
            // single rendered frame.
            Send(b => b.started, b => Call(b, "FixedUpdate"));
            Send(b => b.started, b => Call(b, "Update"));
            foreach (Timer t in timers.ToArray())
            {
                if (!t.b) { timers.Remove(t); continue; }
                t.t -= dt;
                if (t.t > 0f) continue;
                if (t.rate < 0f) timers.Remove(t); else t.t += t.rate;
                if (t.b.gameObject.activeInHierarchy) Call(t.b, t.method);
            }
            foreach (Routine r in routines.ToArray())
            {
                if (!r.b || !r.b.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                r.wait -= dt;
                if (r.wait <= 0f) Step(r);
            }
            Labels.Clear();
            // OnGUI is called once per Frame in this stub. In Unity it can be called several times
            // per frame, once for each layout, repaint and input event.
            Send(b => b.started, b => Call(b, "OnGUI"));
            down.Clear();
            foreach (Object o in doomed.ToArray())
            {
                if (o is GameObject g) Kill(g);
                else if (o is Component c && c.go != null) { c.destroyed = true; c.go.components.Remove(c); }
            }
            doomed.Clear();
            if (pendingScene != null) { string next = pendingScene; pendingScene = null; LoadScene(next); }
        }

        static void Send(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in SceneObjects.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components) if (c is MonoBehaviour m) live.Add(m);
            foreach (MonoBehaviour m in live)
                if (m.alive && m.enabled && m.awoken && m.gameObject.activeInHierarchy && when(m)) act(m);
        }

        internal static void Register(GameObject g)
        {
            if (assetDepth > 0) g.asset = true;
            else SceneObjects.Add(g);
        }

        internal static void AwakePending()
        {
            if (deferDepth > 0) return;
            foreach (GameObject g in SceneObjects.ToArray())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                    if (c is MonoBehaviour m && !m.awoken && m.alive) { m.awoken = true; Call(m, "Awake"); }
            }
        }

        internal static void QueueDestroy(Object o)
        {
            if (!ReferenceEquals(o, null) && !doomed.Contains(o)) doomed.Add(o);
        }

        /// <summary>
        /// Destroyed objects and their components only get flagged and unlinked here, with no
        /// OnDisable or OnDestroy message, unlike Unity, which sends both to each behaviour it
        /// destroys.
        /// </summary>
        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform c in g.transform.children.ToArray()) Kill(c.go);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            if (g.tr.parentT != null) g.tr.parentT.children.Remove(g.tr);
            SceneObjects.Remove(g);
            if (ReferenceEquals(focused, null) == false && focused.go == g) focused = null;
        }

        internal static void AddTimer(MonoBehaviour b, string method, float time, float rate)
        {
            timers.Add(new Timer { b = b, method = method, t = time, rate = rate });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator e)
        {
            Routine r = new Routine { b = b, e = e };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more = false;
            Guard(() => more = r.e.MoveNext());
            if (!more) { routines.Remove(r); return; }
            // Only a yielded WaitForSeconds delays the routine here, and any other yielded value
            // resumes it on the next Frame. Unity waits until a yielded coroutine or IEnumerator
            // has finished, and honours WaitForEndOfFrame and WaitForFixedUpdate.
            WaitForSeconds w = r.e.Current as WaitForSeconds;
            r.wait = w != null ? w.seconds : 0f;
        }

        static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        // Calls a Unity message or a SendMessage target by name, private or public; false when none takes these arguments.
        internal static bool Call(object target, string name, params object[] args)
        {
            MethodInfo m = Find(target.GetType(), name, args.Length);
            if (m == null && args.Length == 1) m = Find(target.GetType(), name, 0);
            if (m == null) return false;
            object[] pass = m.GetParameters().Length == 0 ? null : args;
            Guard(() => m.Invoke(target, pass));
            return true;
        }

        static MethodInfo Find(Type type, string name, int count)
        {
            string key = type.FullName + ":" + name;
            MethodInfo[] all;
            if (!methods.TryGetValue(key, out all))
            {
                List<MethodInfo> found = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name));
                methods[key] = all = found.ToArray();
            }
            return all.FirstOrDefault(x => x.GetParameters().Length == count);
        }

        // Instantiate: clones the hierarchy, remaps references into the clone and copies serialized values.
        internal static Object Clone(Object original, Transform parent, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            deferDepth++;
            GameObject copy;
            try
            {
                copy = CloneTree(src, map);
                foreach (KeyValuePair<object, object> p in map.ToArray())
                    if (p.Key is Component c && !(c is Transform)) CopyFields(c, p.Value, c.GetType(), map);
                copy.name = src.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { deferDepth--; }
            AwakePending();
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name);
            g.tag = src.tag;
            g.active = src.active;
            map[src] = g;
            foreach (Component c in src.components)
            {
                if (c.destroyed) continue;
                Component n = c is Transform ? (c is RectTransform ? g.AddRaw(typeof(RectTransform)) : g.transform) : g.AddRaw(c.GetType());
                map[c] = n;
                if (c is Behaviour b) ((Behaviour)n).m_Enabled = b.m_Enabled;
                if (c is Transform t)
                {
                    Transform nt = (Transform)n;
                    nt.localPosition = t.localPosition; nt.localRotation = t.localRotation; nt.localScale = t.localScale;
                    if (t is RectTransform rt) ((RectTransform)nt).rect = rt.rect;
                }
            }
            foreach (Transform child in src.transform.children) CloneTree(child.go, map).transform.SetParent(g.transform, false);
            return g;
        }

        static void CopyFields(object from, object to, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly)
                        f.SetValue(to, CopyValue(f.GetValue(from), map));
        }

        static object CopyValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            object m;
            if (v is Object) return map.TryGetValue(v, out m) ? m : v;
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            // Runtime listeners are not serialized, so a clone starts with none.
            if (v is UnityEventBase) return Activator.CreateInstance(t);
            if (t.IsArray)
            {
                Array a = (Array)v, n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
                return n;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(t);
                foreach (object o in (IList)v) n.Add(CopyValue(o, map));
                return n;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                object n = RuntimeHelpers.GetUninitializedObject(t);
                CopyFields(v, n, t, map);
                return n;
            }
            // A reference type that none of the cases above handle, such as a Dictionary or a
            // class without [Serializable], comes back as the same instance. So the clone shares
            // it with the original, whereas Unity does not serialize such a field and leaves the
            // clone with the value its own construction gave it.
            return v;
        }
    }
}
