// A stand-in for Unity's engine: objects, components and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        // A destroyed object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        /// <summary>
        /// A destroyed component stays on its object in this stub and still gets Update, unlike
        /// Unity, which removes it.
        /// </summary>
        public static void Destroy(Object obj, float t) => Engine.doomed.Add((obj, Engine.time + t));

        /// <summary>
        /// The rotation is ignored here, unlike Unity.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            Vector3 from = original.transform.position;
            return original.Copy(null, new Vector3(position.x - from.x, position.y - from.y, position.z - from.z));
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();

        /// <summary>
        /// Passing a component throws a cast error here, unlike Unity, which applies this to the
        /// component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).persistent = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal readonly bool inScene;
        internal bool persistent, seen;
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name, params Type[] components) : this(name, true, components) { }

        internal GameObject(string name, bool inScene, params Type[] components)
        {
            this.name = name;
            this.inScene = inScene;
            transform = (Transform)Add(new Transform());
            if (inScene)
                Engine.objects.Add(this);
            foreach (Type type in components)
                Add((Component)Activator.CreateInstance(type));
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (inScene)
                Engine.Awake(component);
            return component;
        }

        // Copies this object, its components with their field values and its children into the scene.
        internal GameObject Copy(Transform parent, Vector3 offset)
        {
            // The copy keeps the original's name, unlike Unity, which adds "(Clone)".
            var copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.parent = parent;
            Vector3 p = transform.position;
            copy.transform.position = new Vector3(p.x + offset.x, p.y + offset.y, p.z + offset.z);
            foreach (Component component in components.Where(c => !(c is Transform)))
                copy.Add((Component)component.MemberwiseCopy());
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.Copy(copy.transform, offset);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool TryGetComponent<T>(out T component) => (component = GetComponent<T>()) != null;

        public bool CompareTag(string tag) => gameObject.tag == tag;

        internal object MemberwiseCopy() => MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine(this, routine);
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in Engine.coroutines.Where(c => c.owner == this && !c.invoke))
                coroutine.done = true;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Repeat(methodName, time, repeatRate)).invoke = true;

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Engine.Send(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        /// <summary>
        /// Moving a parent does not move its children here, unlike Unity.
        /// </summary>
        public Vector3 position;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Translate(Vector3 translation) =>
            position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done, invoke;
        float until;
        Coroutine waitingFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        // Runs to the next yield once what it waits for has come.
        internal void Step()
        {
            if (done || Engine.time < until || waitingFor != null && !waitingFor.done)
                return;
            waitingFor = null;
            if (!routine.MoveNext())
                done = true;
            else if (routine.Current is WaitForSeconds wait)
                until = Engine.time + wait.seconds;
            else if (routine.Current is Coroutine other)
                waitingFor = other;
            else
                until = Engine.time + Time.deltaTime;
        }
    }
}
