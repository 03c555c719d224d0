// Stand-in for the Unity engine: the frame loop that the host drives, the scene list, callbacks
// found by name, coroutines, and deferred destroys and level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static bool building;
        internal static int pendingLevel = -1;

        /// <summary>Errors raised by scripts during callbacks (Unity logs them and goes on).</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested { get; internal set; }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static void ClearScenes() => scenes.Clear();
        public static int SceneCount => scenes.Count;
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        /// <summary>Drops every object and clears the engine's state: time, input, draws, contacts.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) Kill(go);
            objects.Clear(); coroutines.Clear(); pendingDestroy.Clear();
            Errors.Clear(); pendingLevel = -1; QuitRequested = false;
            Time.Reset(); Input.Clear(); GUI.draws.Clear(); Physics.Reset();
        }

        public static void LoadScene(int index)
        {
            pendingLevel = -1;
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
            coroutines.RemoveAll(c => c.owner.destroyed);
            Time.timeSinceLevelLoad = 0;
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            var before = new HashSet<GameObject>(objects);
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            foreach (var go in objects.Where(g => !before.Contains(g) && g.transform.parent == null && !g.isPrefab).ToList()) Wake(go);
        }

        /// <summary>Marks a hierarchy as a prefab: an asset that gets no callbacks and is not found.</summary>
        public static T MakePrefab<T>(T obj) where T : Object
        {
            var go = obj as GameObject ?? ((Component)(Object)obj).gameObject;
            foreach (var t in go.transform.Hierarchy()) t.gameObject.isPrefab = true;
            return obj;
        }

        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.isPrefab && !g.destroyed);
        internal static void Register(GameObject go) => objects.Add(go);

        /// <summary>The enabled components of type T on active scene objects.</summary>
        public static List<T> Visible<T>() where T : Behaviour =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).Where(c => c.enabled && !c.destroyed).ToList();

        static IEnumerable<MonoBehaviour> Live() =>
            SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(m => m.awake && m.enabled && !m.destroyed).ToList();

        static bool Runs(MonoBehaviour m) => !m.destroyed && m.enabled && m.owner.activeInHierarchy;

        /// <summary>One frame: Start, physics, Update, coroutines, LateUpdate, OnGUI, destroys, level load.</summary>
        public static void Frame()
        {
            Time.Advance();
            StartNew(Live()); // Start comes before an object's first physics step
            // Exactly one physics step runs each frame here, where Unity runs as many fixed steps
            // as the elapsed time calls for, which can be none or several.
            Physics.Step();
            var live = Live();
            StartNew(live);   // and objects made by contacts start before their first Update
            foreach (var m in live) if (m.started && Runs(m)) Call(m, "Update");
            StepCoroutines(false);
            foreach (var m in live) if (m.started && Runs(m)) Call(m, "LateUpdate");
            GUI.draws.Clear();
            foreach (var m in Live()) if (m.started && Runs(m)) Call(m, "OnGUI");
            StepCoroutines(true);
            foreach (var o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            if (pendingLevel >= 0) LoadScene(pendingLevel);
            Time.frameCount++;
        }

        static void StartNew(IEnumerable<MonoBehaviour> live)
        {
            foreach (var m in live) if (!m.started && Runs(m)) { m.started = true; Call(m, "Start"); }
        }

        public static void Quit()
        {
            foreach (var m in Live()) Call(m, "OnApplicationQuit");
            QuitRequested = true;
        }

        // ---- callbacks ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static void Call(MonoBehaviour mb, string name, object arg = null)
        {
            var m = Method(mb.GetType(), name);
            if (m == null) return;
            try
            {
                var ps = m.GetParameters();
                // A callback that takes one parameter gets the default value of its type when the
                // caller passes no argument, where Unity always passes the real argument, such as
                // the collision.
                object result = m.Invoke(mb, ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) });
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Report(mb, name, e.InnerException); }
        }

        internal static void Report(MonoBehaviour mb, string name, Exception e)
        {
            string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            string line = $"{e.GetType().Name} in {mb.GetType().Name}.{name} ({mb.name}): {e.Message} {at}";
            Errors.Add(line + "\n" + e.StackTrace);
            Console.WriteLine("[error] " + line);
        }

        // ---- creation and activation ----
        internal static void ComponentAdded(Component c)
        {
            if (!building && c is MonoBehaviour mb && !c.owner.isPrefab && c.owner.activeInHierarchy)
                WakeOne(mb);
        }

        static void WakeOne(MonoBehaviour mb)
        {
            if (!mb.awake) { mb.awake = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed) Call(mb, "OnEnable");
        }

        static void Wake(GameObject root)
        {
            foreach (var t in root.transform.Hierarchy().ToList())
                if (t.gameObject.activeInHierarchy)
                    foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList()) WakeOne(mb);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            bool was = go.activeInHierarchy;
            var before = was ? go.transform.Hierarchy().Where(t => t.gameObject.activeInHierarchy).ToList() : null;
            go.active = value;
            if (building || go.isPrefab || was == go.activeInHierarchy) return;
            if (value) Wake(go);
            else
                foreach (var t in before)
                    foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (mb.awake && mb.enabled) Call(mb, "OnDisable");
        }

        internal static Object Clone(Object original, Vector3? pos, Quaternion? rot)
        {
            var src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool was = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CopyTree(src, null, map);
                foreach (var c in map.Values.OfType<Component>().ToList()) Remap(c, map);
            }
            finally { building = was; }
            copy.name = src.name + "(Clone)";
            if (pos.HasValue) copy.transform.position = pos.Value;
            if (rot.HasValue) copy.transform.rotation = rot.Value;
            if (!building) Wake(copy);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = go;
            map[src.transform] = go.transform;
            var t = go.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            foreach (var comp in src.components.Skip(1).Where(c => !c.destroyed))
            {
                var c = (Component)comp.ShallowCopy();
                c.owner = go;
                if (c is MonoBehaviour mb) { mb.awake = false; mb.started = false; }
                go.components.Add(c);
                map[comp] = c;
                c.OnCopied();
            }
            foreach (var child in src.transform.children.ToList()) CopyTree(child.gameObject, t, map);
            return go;
        }

        static readonly Type[] engineBases = { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform) };

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var type = c.GetType(); type != null && !engineBases.Contains(type); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                    {
                        var copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) copy.SetValue(ne, i);
                        f.SetValue(c, copy);
                    }
                }
        }

        // ---- destroying ----
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            // Destroying calls OnDisable but never OnDestroy, where Unity also calls OnDestroy on
            // each awakened script of the destroyed object.
            if (o is GameObject go)
            {
                if (go.activeInHierarchy && !go.isPrefab)
                    foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>()) if (mb.awake && mb.enabled) Call(mb, "OnDisable");
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
                Kill(go);
            }
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb && mb.awake && mb.enabled && c.owner.activeInHierarchy) Call(mb, "OnDisable");
                c.owner.components.Remove(c);
                c.destroyed = true;
                coroutines.RemoveAll(k => k.owner == c);
            }
            else o.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (var t in go.transform.Hierarchy().ToList())
            {
                t.gameObject.destroyed = true;
                foreach (var c in t.gameObject.components) c.destroyed = true;
                objects.Remove(t.gameObject);
            }
            coroutines.RemoveAll(k => k.owner.destroyed);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var c = new Coroutine { owner = mb, routine = routine, frame = Time.frameCount };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; coroutines.Remove(c); return; }
                c.wait = c.routine.Current;
                if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
            }
            catch (Exception e) { c.done = true; coroutines.Remove(c); Report(c.owner, "coroutine", e); }
        }

        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done || !Runs(c.owner) && c.owner.destroyed) continue;
                if (!c.owner.owner.activeInHierarchy) continue;
                // A yielded WWW resumes on the next frame without waiting for any download, where
                // Unity resumes the coroutine only once the request has finished.
                bool ready = endOfFrame
                    ? c.wait is WaitForEndOfFrame
                    : c.frame != Time.frameCount && (c.wait == null || c.wait is WWW
                        || c.wait is WaitForSeconds && Time.time >= c.until || c.wait is Coroutine k && k.done);
                if (ready) Advance(c);
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public static class Time
    {
        /// <summary>The fixed real length of a frame.</summary>
        public const float FrameStep = 1f / 30f;
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static int frameCount { get; internal set; }

        internal static void Advance()
        {
            // deltaTime is always FrameStep times timeScale, for example 1/30 s at scale 1 or 1/60
            // s at scale 0.5, where Unity measures the real time each frame took.
            deltaTime = FrameStep * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void Reset() { timeScale = 1; time = deltaTime = timeSinceLevelLoad = 0; frameCount = 0; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("[warning] " + message);
        /// <summary>
        /// Besides printing, each error is added to Engine.Errors, which Unity's Debug.LogError
        /// does not do.
        /// </summary>
        public static void LogError(object message) { Console.WriteLine("[error] " + message); Engine.Errors.Add(message?.ToString()); }
    }
}
