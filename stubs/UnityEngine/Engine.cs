// Stand-in for the Unity engine's player loop (no Unity here): loads a scene built in code, then steps
// frames on simulated time: Start, Update, coroutines, tweens, visibility and destroys. Logs what it is told.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static List<string> log = new List<string>();
        public static bool loaded;
        public static long frame;
        public static double now;
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        static List<GameObject> destroying = new List<GameObject>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void Log(string line) { log.Add(line); }

        internal static MethodInfo method(Type t, string name)
        {
            if (!methods.TryGetValue((t, name), out var m))
            {
                for (var b = t; m == null && b != null; b = b.BaseType)
                    m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                methods[(t, name)] = m;
            }
            return m;
        }

        internal static object send(Component c, string name)
        {
            var m = method(c.GetType(), name);
            if (m == null || m.GetParameters().Length > 0) return null;
            try { return m.Invoke(c, null); }
            catch (TargetInvocationException e) { Log("error: " + e.InnerException); return null; }
        }

        /// <summary>Loads the objects built so far as Unity loads a scene: empty serialized values, then Awake/OnEnable.</summary>
        public static void load()
        {
            foreach (var go in objects.ToArray())
                foreach (var c in go.comps) fill(c);
            loaded = true;
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null) activate(go);
        }

        /// <summary>Ends the scene: OnDisable for what is active, then nothing is left.</summary>
        public static void unload()
        {
            foreach (var go in objects.ToArray())
                if (go.transform.parent == null && go.activeSelf) deactivate(go, true);
            objects.Clear(); coroutines.Clear(); destroying.Clear(); log.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            loaded = false; frame = 0; now = 0;
            Input.keys.Clear(); Input.mousedown = Input.mouseheld = false;
        }

        internal static void fill(Component c)
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                var t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if ((t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) || t.IsSerializable && t.IsClass) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static void activate(GameObject go)
        {
            if (!go.activeSelf) return;
            foreach (var c in go.comps.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!c.awoken) { c.awoken = true; send(c, "Awake"); }
                if (go.activeInHierarchy && !(c is Behaviour b && !b.enabled)) { c.enabledcalled = true; send(c, "OnEnable"); }
            }
            foreach (var t in go.transform.children.ToArray())
                if (go.activeInHierarchy) activate(t.gameObject);
        }

        internal static void deactivate(GameObject go, bool root)
        {
            if (!root && !go.activeSelf) return;
            coroutines.RemoveAll(r => { if (r.owner.gameObject != go) return false; r.done = true; return true; });
            foreach (var c in go.comps.ToArray())
                if (c.enabledcalled) { c.enabledcalled = false; send(c, "OnDisable"); }
            foreach (var t in go.transform.children.ToArray()) deactivate(t.gameObject, false);
        }

        internal static void destroy(GameObject go) { if (!destroying.Contains(go)) destroying.Add(go); }

        internal static Coroutine start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Log("coroutine " + name + " not started: " + owner.gameObject.name + " is inactive");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            c.step();
            return c;
        }

        internal static void stop(MonoBehaviour owner, string name)
        {
            coroutines.RemoveAll(r => { if (r.owner != owner || r.name != name) return false; r.done = true; return true; });
        }

        static IEnumerable<MonoBehaviour> running()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).Where(b => b.enabled && b.enabledcalled).ToArray();
        }

        /// <summary>One frame of Time.deltaTime.</summary>
        public static void step()
        {
            frame++;
            now += Time.deltaTime;
            foreach (var b in running())
            {
                if (b.started || !b.enabledcalled) continue;
                b.started = true;
                if (send(b, "Start") is IEnumerator e) b.StartCoroutine(e);
            }
            // Only Start and Update reach scripts each frame; unlike Unity, no FixedUpdate or
            // LateUpdate is ever sent here.
            foreach (var b in running())
                if (b.started && b.enabledcalled) send(b, "Update");
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.ready) c.step();
            coroutines.RemoveAll(c => c.done);
            DG.Tweening.DOTween.update(Time.deltaTime);
            visibility();
            while (destroying.Count > 0)
            {
                remove(destroying[0]);
                destroying.RemoveAt(0);
            }
            Input.keys.Clear();
            Input.mousedown = false;
        }

        public static void run(float seconds)
        {
            for (var end = now + seconds - 1e-6; now < end; ) step();
        }

        /// <summary>
        /// Visibility is a rectangle test of the object's position against the orthographic
        /// camera's half-height and half-width, with no sprite bounds, and only OnBecameVisible is
        /// sent; Unity uses the renderer's bounds and also sends OnBecameInvisible.
        /// </summary>
        static void visibility()
        {
            var cam = Object.FindObjectOfType<Camera>();
            if (cam == null) return;
            var h = cam.orthographicSize;
            var w = h * Screen.width / Screen.height;
            foreach (var go in objects.Where(g => g.activeInHierarchy).ToArray())
            {
                var sr = go.GetComponent<SpriteRenderer>();
                if (sr == null) continue;
                var d = go.transform.position - cam.transform.position;
                var seen = Math.Abs(d.x) <= w && Math.Abs(d.y) <= h;
                if (seen && !sr.visible)
                    foreach (var c in go.comps.ToArray()) send(c, "OnBecameVisible");
                sr.visible = seen;
            }
        }

        /// <summary>
        /// Removed objects, here and in unload, only get OnDisable; Unity also sends OnDestroy to
        /// their components.
        /// </summary>
        static void remove(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) deactivate(go, true);
            foreach (var t in go.transform.children.ToArray()) remove(t.gameObject);
            go.destroyed = true;
            foreach (var c in go.comps) c.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        /// <summary>Takes a built object out of the scene, to serve as a prefab for Instantiate.</summary>
        public static GameObject asset(GameObject go)
        {
            objects.Remove(go);
            foreach (var t in go.transform.children) asset(t.gameObject);
            return go;
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public class WaitForFixedUpdate : YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal bool done;
        object wait;
        long frame;
        double until;

        /// <summary>
        /// Any yield other than WaitForSeconds or a Coroutine, WaitForFixedUpdate included, resumes
        /// on the next frame; in Unity WaitForFixedUpdate waits for the physics step.
        /// </summary>
        internal bool ready => wait is Coroutine c ? c.done : Engine.frame > frame && Engine.now >= until - 1e-6;

        internal void step()
        {
            try
            {
                if (!routine.MoveNext()) { done = true; return; }
            }
            catch (Exception e) { Engine.Log("error: " + e); done = true; return; }
            wait = routine.Current;
            frame = Engine.frame;
            until = wait is WaitForSeconds w ? Engine.now + w.seconds : 0;
        }
    }
}
