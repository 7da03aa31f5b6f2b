// Stand-in for Unity's engine API: the frame loop that Unity runs for the scripts (Awake, OnEnable,
// Start, Update, OnDisable, coroutines, Invoke, Destroy, scene loads) and SceneManager. The host calls
// Step or Run; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Each Step advances a fixed 0.02 seconds times timeScale, whatever real time has passed;
        /// Unity measures deltaTime from the frames it actually runs.
        /// </summary>
        const float frameTime = 0.02f;
        const float epsilon = 1e-4f;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<KeyCode> keysUp = new List<KeyCode>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> lifecycle = new Dictionary<(Type, string), MethodInfo>();
        static AsyncOperation loading;
        static int loadingScene, frame;
        static bool building;

        class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public float left; public int frame; }
        class Timer { public MonoBehaviour owner; public string method; public Object target; public float left; public int frame; }

        // ---- for the host
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Keeps an object out of the scene, as a prefab asset is: it only serves Instantiate.</summary>
        public static void Prefab(GameObject go)
        {
            roots.Remove(go);
            go.prefab = true;
        }

        public static void ReleaseKey(KeyCode key) => keysUp.Add(key);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0; i--) Step();
        }

        public static void Step()
        {
            frame++;
            Time.deltaTime = frameTime * Time.timeScale;
            MonoBehaviour[] live = behaviours.Where(b => b.onEnabled).ToArray();
            foreach (MonoBehaviour b in live)
                if (b.onEnabled && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in live)
                if (b.onEnabled && b.enabled) Call(b, "Update");

            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.onEnabled) { routines.Remove(r); continue; }    // coroutines end with their object
                if (r.frame == frame) continue;
                bool ready = r.wait is WaitForSeconds ? (r.left -= Time.deltaTime) <= epsilon : !(r.wait is AsyncOperation op) || op.isDone;
                if (ready && !Resume(r)) routines.Remove(r);
            }
            foreach (Timer t in timers.ToArray())
            {
                if (t.frame == frame || (t.left -= Time.deltaTime) > epsilon) continue;
                timers.Remove(t);
                if (t.method == null) doomed.Add(t.target);
                else if (t.owner) Call(t.owner, t.method);
            }

            foreach (Object o in doomed.ToArray()) Kill(o);
            doomed.Clear();
            keysUp.Clear();
            if (loading != null)
            {
                // Progress climbs by 0.3 a step up to 0.9, and the scene switches on the next
                // step, so a load ends on the fourth Step after it is requested; in Unity, the
                // time depends on the loading work.
                if (loading.progress < 0.9f) loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                else Switch();
            }
        }

        // ---- scenes
        internal static AsyncOperation Load(int index)
        {
            if (index < 0 || index >= scenes.Count)
            {
                Debug.Log("Scene " + index + " couldn't be loaded: it is not registered");
                return null;
            }
            loadingScene = index;
            return loading = new AsyncOperation();
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        static void Switch()
        {
            foreach (GameObject go in roots.Where(g => !g.kept).ToList()) Kill(go);
            building = true;
            try { scenes[loadingScene].build(); }
            finally { building = false; }
            foreach (GameObject go in roots.ToList()) Sync(go);
            loading.progress = 1f;
            loading.isDone = true;
            loading = null;
        }

        internal static IEnumerable<GameObject> Scene() => roots.ToArray().SelectMany(Tree);

        internal static IEnumerable<GameObject> Tree(GameObject go) =>
            new[] { go }.Concat(go.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));

        internal static IEnumerable<Component> ActiveComponents() =>
            Scene().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToArray());

        // ---- lifecycle: Awake once, then OnEnable, when first active in the hierarchy; OnDisable when not
        internal static void Sync(GameObject go)
        {
            if (building) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed || b.onEnabled == go.activeInHierarchy) continue;
                if (go.activeInHierarchy)
                {
                    if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
                    // OnEnable is called whatever the script's enabled flag, unlike Unity, which
                    // calls it only for an enabled script.
                    if (go.activeInHierarchy && !b.onEnabled) { b.onEnabled = true; Call(b, "OnEnable"); }
                }
                else
                {
                    b.onEnabled = false;
                    Call(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray()) Sync(child.gameObject);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            bool wasBuilding = building;
            building = true;
            GameObject copy = new GameObject(parent ? original.name : original.name + "(Clone)") { tag = original.tag, active = original.active };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            copy.transform.localScale = original.transform.localScale;
            if (parent) copy.transform.parent = parent;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // Fields are copied one by one as they stand, so a reference to an object inside
                // the original's hierarchy still points there, whereas Unity points it at the
                // matching copy.
                Component component = (Component)Activator.CreateInstance(c.GetType());
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(component, f.GetValue(c));
                component.gameObject = copy;
                copy.components.Add(component);
                if (component is MonoBehaviour b)
                {
                    b.awoken = b.started = b.onEnabled = false;
                    behaviours.Add(b);
                }
            }
            foreach (Transform child in original.transform.children.ToArray()) Clone(child.gameObject, copy.transform);
            building = wasBuilding;
            if (!parent) Sync(copy);
            return copy;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t > 0) timers.Add(new Timer { target = obj, left = t, frame = frame });
            else doomed.Add(obj);
        }

        /// <summary>
        /// No OnDestroy is called here, unlike Unity, which calls it on each script of a destroyed
        /// object.
        /// </summary>
        static void Kill(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                go.active = false;
                Sync(go);
                foreach (GameObject g in Tree(go).ToList())
                {
                    g.destroyed = true;
                    foreach (Component c in g.components)
                    {
                        c.destroyed = true;
                        behaviours.Remove(c as MonoBehaviour);
                    }
                }
                if (go.transform.parent) go.transform.parent.children.Remove(go.transform); else roots.Remove(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour b && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                behaviours.Remove(c as MonoBehaviour);
            }
        }

        // ---- coroutines and Invoke, in scaled time
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return;
            Routine r = new Routine { owner = owner, frame = frame };
            r.stack.Push(routine);
            if (Resume(r)) routines.Add(r);
        }

        static bool Resume(Routine r)
        {
            while (r.stack.Count > 0)
            {
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Console.Error.WriteLine(e); return false; }
                if (!more) { r.stack.Pop(); continue; }
                if (top.Current is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = top.Current;
                r.left = top.Current is WaitForSeconds w ? w.seconds : 0f;
                return true;
            }
            return false;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time) =>
            timers.Add(new Timer { owner = owner, method = method, left = time, frame = frame });

        // ---- calls by name, of any access, as Unity makes them; an exception is printed and play goes on
        internal static IEnumerable<MethodInfo> Methods(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return m;
        }

        internal static object Call(Component target, string name)
        {
            if (!lifecycle.TryGetValue((target.GetType(), name), out MethodInfo method))
                lifecycle[(target.GetType(), name)] = method = Methods(target.GetType()).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 0);
            return method == null ? null : Invoke(target, method, null);
        }

        internal static object Invoke(object target, MethodInfo method, object[] args)
        {
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); return null; }
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Load(Engine.SceneIndex(sceneName));
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
    }
}
