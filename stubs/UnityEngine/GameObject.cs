// Stand-in for UnityEngine (Unity's engine API): Object, GameObject, Component, Behaviour, MonoBehaviour
// and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // "null" once destroyed.
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get => objectName;
            set => objectName = value ?? "";
        }

        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";

        public override bool Equals(object other) =>
            other is Object o ? ReferenceEquals(this, o) : other == null && IsNull(this);

        public override int GetHashCode() => id;
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object exists) => !IsNull(exists);

        public static bool operator ==(Object x, Object y) =>
            IsNull(x) ? IsNull(y) : !IsNull(y) && ReferenceEquals(x, y);

        public static bool operator !=(Object x, Object y) => !(x == y);

        internal Object CopyObject()
        {
            Object copy = (Object)MemberwiseClone();
            copy.id = ++nextId;
            return copy;
        }

        // At the end of the frame.
        public static void Destroy(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.doomed.Add(obj);
            }
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
            {
                Engine.DestroyNow(obj);
            }
        }

        /// <summary>
        /// Empty here, unlike Unity, which keeps the target's root GameObject from being destroyed
        /// when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Prefab.Instantiate(original);

        public static T FindObjectOfType<T>() where T : Object =>
            (T)Engine.FindObjects(typeof(T)).FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.FindObjects(typeof(T)).Cast<T>().ToArray();
    }

    /// <summary>
    /// Only Cube is declared, with Unity's value 3; Unity also has Sphere, Capsule, Cylinder, Plane
    /// and Quad.
    /// </summary>
    public enum PrimitiveType { Cube = 3 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            isAsset = Engine.building > 0;
            transform = new Transform { go = this };
            components.Add(transform);
            if (!isAsset)
            {
                Engine.roots.Add(this);
            }
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; private set; } = true;

        internal bool ActiveChain => activeSelf && (transform.parentT == null || transform.parentT.go.ActiveChain);

        // Gets lifecycle calls, frames and coroutines.
        internal bool Live => !isAsset && !destroyed && ActiveChain;

        public bool activeInHierarchy => !destroyed && ActiveChain;
        public Camera camera => GetComponent<Camera>();

        internal void SetActiveRaw(bool value) => activeSelf = value;

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool was = Live;
            activeSelf = value;
            Engine.ActivationChanged(this, was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform))
            {
                return transform;
            }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(r.type) == null)
                {
                    AddComponent(r.type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            Prefab.ApplyDefaults(c);
            components.Add(c);
            if (!isAsset)
            {
                Engine.Register(c);
                if (Live)
                {
                    Engine.Wake(c);
                }
            }
            return c;
        }

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public Component GetComponent(Type type) =>
            components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().Where(c => !c.destroyed).ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) where T : Component =>
            (T)ComponentsBelow(typeof(T), includeInactive).FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component =>
            ComponentsBelow(typeof(T), includeInactive).Cast<T>().ToArray();

        internal IEnumerable<Component> ComponentsBelow(Type type, bool includeInactive) =>
            Engine.Tree(this).Where(n => includeInactive || n.ActiveChain)
                .SelectMany(n => n.components.ToArray()).Where(c => type.IsInstanceOfType(c) && !c.destroyed);

        /// <summary>
        /// A message that no script on the object has is skipped silently here, while Unity's
        /// default for SendMessage logs an error that the message has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (Live)
            {
                Engine.Send(this, methodName, value);
            }
        }

        // By name or path ("a/b").
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            string[] parts = name.Split('/');
            foreach (GameObject start in Engine.SceneObjects())
            {
                if (!start.Live || start.name != parts[0])
                {
                    continue;
                }
                Transform t = start.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                {
                    t = t.children.FirstOrDefault(c => c.name == parts[i] && c.go.Live);
                }
                if (t != null)
                {
                    return t.go;
                }
            }
            return null;
        }

        /// <summary>
        /// A tag missing from the project gives null here, and an empty array from
        /// FindGameObjectsWithTag, unlike Unity, which throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.SceneObjects().Where(g => g.Live && g.tag == tag).ToArray();

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            GameObject go = new GameObject(type.ToString());
            // The MeshFilter is left with no mesh here, while Unity assigns its built-in cube
            // mesh.
            go.AddComponent<MeshFilter>();
            Material material = new Material(Shader.Find("Diffuse")) { name = "Default-Diffuse" };
            go.AddComponent<MeshRenderer>().sharedMaterial = material;
            go.AddComponent<BoxCollider>();
            return go;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;

        public override string name
        {
            get => go != null ? go.name : base.name;
            set
            {
                if (go != null)
                {
                    go.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public Collider collider => go.GetComponent<Collider>();
        public Renderer renderer => go.GetComponent<Renderer>();
        public T GetComponent<T>() where T : Component => go.GetComponent<T>();

        public T GetComponentInChildren<T>(bool includeInactive = false) where T : Component =>
            go.GetComponentInChildren<T>(includeInactive);

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) where T : Component =>
            go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken, enableCalled;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value)
                {
                    return;
                }
                enabledValue = value;
                if (awoken && go != null && go.Live)
                {
                    Engine.Switch(this, value);
                }
            }
        }

        internal void SetEnabledRaw(bool value) => enabledValue = value;

        // Per-frame work of the engine's own behaviours (animators).
        internal virtual void Advance(float deltaTime)
        {
        }
    }

    // Scripts: lifecycle messages are found by name.
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<Coroutine> routines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                return null;
            }
            if (go == null || !go.Live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine);
            routines.Add(c);
            Engine.coroutines.Add(c);
            c.Step();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in routines.ToArray())
            {
                c.Stop();
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // Steps its iterator once a frame, or once the WaitForSeconds it yielded has passed.
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        int resumeFrame;
        double resumeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal void Stop()
        {
            done = true;
            owner.routines.Remove(this);
        }

        internal bool Ready => !done && Time.frameCount >= resumeFrame && Time.timeD + 1e-5 >= resumeTime;

        internal void Step()
        {
            bool moved;
            try
            {
                moved = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                Stop();
                return;
            }
            if (!moved)
            {
                Stop();
                return;
            }
            resumeFrame = Time.frameCount + 1;
            // Any yielded value other than WaitForSeconds, a Coroutine included, resumes on the
            // next frame, whereas Unity waits for a yielded Coroutine to finish.
            resumeTime = routine.Current is WaitForSeconds wait ? Time.timeD + wait.seconds : 0;
        }
    }
}
