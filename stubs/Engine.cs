// A stand-in for Unity's engine: the frame loop that the host runs. Unity keeps this to itself; the
// example and the tests call Frame, Prefab and Reset in its place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float time)> doomed = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Component> waking = new List<Component>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        internal static float time;

        // An asset: in no scene, it gets no messages and is never found; Instantiate copies it.
        public static GameObject Prefab(string name, params Type[] components) => new GameObject(name, false, components);

        // Removes every object, as if the game had just been started.
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray())
                Remove(g);
            doomed.Clear();
            coroutines.Clear();
            waking.Clear();
            contacts.Clear();
            Input.axes.Clear();
            SceneManager.next = null;
        }

        public static void Frame()
        {
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                if (Send(b, "Start") is System.Collections.IEnumerator routine)
                    b.StartCoroutine(routine);
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
                Send(b, "Update");
            coroutines.RemoveAll(c => c.done || c.owner.destroyed);
            foreach (Coroutine c in coroutines.ToArray())
                if (c.owner.gameObject.activeInHierarchy)
                    c.Step();
            Physics();
            Visibility();
            Flush();
            if (SceneManager.next != null)
                Load();
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.activeInHierarchy);

        static MonoBehaviour[] Behaviours() =>
            Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToArray();

        // Calls a message by its name, private or public, where the behaviour has it.
        internal static object Send(MonoBehaviour b, string message, params object[] args)
        {
            var key = (b.GetType(), message);
            if (!methods.TryGetValue(key, out MethodInfo method))
                methods[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static void SendAll(GameObject g, string message, params object[] args)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                Send(b, message, args);
        }

        // A scene's objects wake once the host has made them all and set their fields.
        internal static void Awake(Component component)
        {
            if (loading)
                waking.Add(component);
            else if (component is MonoBehaviour b)
                Send(b, "Awake");
        }

        static void Load()
        {
            foreach (GameObject g in objects.Where(g => !g.persistent && g.transform.parent == null).ToArray())
                Remove(g);
            loading = true;
            SceneManager.Load();
            loading = false;
            Component[] scene = waking.ToArray();
            waking.Clear();
            foreach (Component component in scene)
                Awake(component);
            Flush();
        }

        static void Flush()
        {
            foreach (var d in doomed.Where(d => d.time <= time).ToArray())
            {
                doomed.Remove(d);
                Remove(d.obj);
            }
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject g && objects.Remove(g))
            {
                foreach (Component component in g.components)
                    component.destroyed = true;
                foreach (Transform child in g.transform.children.ToArray())
                    Remove(child.gameObject);
            }
        }

        // Plain 2D physics: bodies fall under gravity, and every collider is a circle of radius 0.5
        // that tells both sides when it begins to overlap another.
        static void Physics()
        {
            foreach (Rigidbody2D body in Live().SelectMany(g => g.components).OfType<Rigidbody2D>().ToArray())
                body.Step();
            Collider2D[] colliders = Live().SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToArray();
            contacts.RemoveWhere(pair => pair.Item1.destroyed || pair.Item2.destroyed);
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 pa = a.transform.position, pb = b.transform.position;
                    float dx = pa.x - pb.x, dy = pa.y - pb.y;
                    if (dx * dx + dy * dy >= 1f)
                        contacts.Remove((a, b));
                    else if (contacts.Add((a, b)) && a.enabled && b.enabled)
                    {
                        SendAll(a.gameObject, "OnTriggerEnter2D", b);
                        SendAll(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
        }

        // The main camera sees 5 units to each side of it; what it saw and no longer sees is told so.
        static void Visibility()
        {
            Camera camera = Camera.main;
            if (camera == null)
                return;
            Vector3 c = camera.transform.position;
            foreach (GameObject g in Live().ToArray())
            {
                Vector3 p = g.transform.position;
                bool sees = Math.Abs(p.x - c.x) <= 5f && Math.Abs(p.y - c.y) <= 5f;
                if (g.seen && !sees)
                    SendAll(g, "OnBecameInvisible");
                g.seen = sees;
            }
        }
    }
}
