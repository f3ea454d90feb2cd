// Stand-in for the Unity engine's objects and components (no Unity here): GameObject, Transform,
// MonoBehaviour with messages and coroutines, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] public string name;
        [NonSerialized] internal bool destroyed;

        public static implicit operator bool(Object o) { return o is object && !o.destroyed; }

        /// <summary>
        /// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var src = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = clone(src, null, map);
            foreach (var pair in map)
                if (pair.Key is Component c) copyfields(c, (Component)pair.Value, map);
            copy.name = src.name + "(Clone)";
            copy.transform.position = position;
            foreach (var c in map.Values.OfType<Component>()) Engine.fill(c);
            if (Engine.loaded) Engine.activate(copy);
            return (T)map[original];
        }

        static GameObject clone(GameObject go, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(go.name) { tag = go.tag, active = go.active };
            map[go] = c;
            map[go.transform] = c.transform;
            c.transform.parent = parent;
            parent?.children.Add(c.transform);
            foreach (var comp in go.comps.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(comp.GetType());
                n.gameObject = c;
                c.comps.Add(n);
                map[comp] = n;
            }
            foreach (var t in go.transform.children) clone(t.gameObject, c.transform, map);
            return c;
        }

        static void copyfields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized) continue;
                    var v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out var m)) v = m;
                    else if (v is Array a)
                    {
                        var n = (Array)a.Clone();
                        for (int i = 0; i < n.Length; i++)
                            if (n.GetValue(i) is Object e && map.TryGetValue(e, out var me)) n.SetValue(me, i);
                        v = n;
                    }
                    f.SetValue(to, v);
                }
        }

        public static void Destroy(Object o)
        {
            // Destroying a component removes its whole GameObject in this stub; Unity removes only
            // that component.
            Engine.destroy(o as GameObject ?? ((Component)o).gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        [NonSerialized] internal bool active = true;
        [NonSerialized] internal List<Component> comps = new List<Component>();
        [NonSerialized] public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives objects outside UI a plain
            // Transform.
            transform = new RectTransform { gameObject = this };
            comps.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            var was = activeInHierarchy;
            active = value;
            if (!Engine.loaded || !Engine.objects.Contains(this)) return;
            if (!was && activeInHierarchy) Engine.activate(this);
            if (was && !activeInHierarchy) Engine.deactivate(this, true);
        }

        public T GetComponent<T>() { return comps.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            comps.Add(c);
            if (Engine.loaded && activeInHierarchy)
            {
                c.awoken = true;
                Engine.send(c, "Awake");
                if (activeInHierarchy) { c.enabledcalled = true; Engine.send(c, "OnEnable"); }
            }
            return c;
        }

        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            collect(this, list);
            return list.ToArray();
        }

        static void collect<T>(GameObject go, List<T> list)
        {
            if (!go.activeInHierarchy) return;
            list.AddRange(go.comps.OfType<T>());
            foreach (var t in go.transform.children) collect(t.gameObject, list);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just finds nothing in this stub, where Unity throws.
            return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        [NonSerialized] internal bool awoken, enabledcalled, started;

        public Transform transform => gameObject.transform;
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.start(this, routine, null); }

        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var m = Engine.method(GetType(), methodName);
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return Engine.start(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) { Engine.stop(this, methodName); }

        public static void print(object message) { Engine.Log("" + message); }
    }

    public class Transform : Component
    {
        [NonSerialized] public Transform parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        /// <summary>
        /// World position is the sum of local positions up the parents, ignoring their rotation and
        /// scale, which Unity applies.
        /// </summary>
        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        /// <summary>
        /// Always identity in this stub; Unity returns the object's real world rotation.
        /// </summary>
        public Quaternion rotation => Quaternion.identity;

        public void SetParent(Transform p)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = world;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class HideInInspector : Attribute { }
}
