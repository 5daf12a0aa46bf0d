// Stand-in for UnityEngine (Unity's engine API): the host's frame driver (Engine) and the scene's lifecycle rules.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The host's driver: frames, input, and scene objects from prefab JSON.
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        // The plug-ins' tweens, after the coroutines.
        internal static event Action<float> frameTweens;

        public static IEnumerable<GameObject> Roots => roots.Where(g => !g.destroyed).ToArray();

        public static void Tick(float deltaTime = 0.02f)
        {
            Time.Advance(deltaTime);
            Input.BeginFrame();
            try
            {
                StartNew();
                // FixedUpdate runs exactly once per Tick whatever deltaTime is, whereas Unity runs
                // it zero or more times per frame to keep pace with its fixed timestep.
                Phase("FixedUpdate");
                Phase("Update");
                RunCoroutines();
                try
                {
                    frameTweens?.Invoke(Time.deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                foreach (Behaviour b in behaviours.ToArray())
                {
                    if (!(b is MonoBehaviour) && Running(b))
                    {
                        b.Advance(Time.deltaTime);
                    }
                }
                Phase("LateUpdate");
                ProcessDestroys();
            }
            finally
            {
                Input.EndFrame();
            }
        }

        public static void PressKey(KeyCode key) => Input.Press(key);
        public static void PressMouse(int button = 0) => Input.Press(KeyCode.Mouse0 + button);

        public static GameObject Spawn(string json)
        {
            GameObject go = Prefab.FromJson(json, null);
            Enter(go);
            return go;
        }

        // While above zero, new GameObjects are assets (no scene, no lifecycle).
        internal static int building;
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods =
            new Dictionary<(Type, string, bool), MethodInfo>();

        // Any access, the most derived; 0 or 1 parameter (1 preferred with an argument).
        static MethodInfo FindMethod(Type type, string name, bool withArgument)
        {
            if (methods.TryGetValue((type, name, withArgument), out MethodInfo found))
            {
                return found;
            }
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(Prefab.Flags)
                    .Where(m => m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1)
                    .OrderBy(m => m.GetParameters().Length == (withArgument ? 1 : 0) ? 0 : 1).FirstOrDefault();
            }
            return methods[(type, name, withArgument)] = found;
        }

        static void Call(MonoBehaviour target, MethodInfo method, object[] args = null)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (ArgumentException e)
            {
                Debug.LogException(e);
            }
        }

        // A parameterless method (lifecycle messages, EventDelegate's methods).
        internal static MethodInfo FindMessage(Type type, string name)
        {
            MethodInfo m = FindMethod(type, name, false);
            return m != null && m.GetParameters().Length == 0 ? m : null;
        }

        static void Message(Behaviour b, string name)
        {
            if (b is MonoBehaviour mb)
            {
                MethodInfo m = FindMessage(mb.GetType(), name);
                if (m != null)
                {
                    Call(mb, m);
                }
            }
        }

        static bool Running(Behaviour b) => !b.destroyed && b.awoken && b.enabled && b.go.Live;

        internal static void Register(Component c)
        {
            if (c is Behaviour b)
            {
                behaviours.Add(b);
            }
        }

        internal static void Wake(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b == null)
            {
                return;
            }
            if (!b.awoken)
            {
                b.awoken = true;
                Message(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.go.Live)
            {
                Switch(b, true);
            }
        }

        internal static void Switch(Behaviour b, bool on)
        {
            if (b.enableCalled == on)
            {
                return;
            }
            b.enableCalled = on;
            Message(b, on ? "OnEnable" : "OnDisable");
        }

        // After an active flag or parent changed.
        internal static void ActivationChanged(GameObject go, bool wasLive)
        {
            if (go.Live && !wasLive)
            {
                Activate(go);
            }
            else if (!go.Live && wasLive)
            {
                Deactivate(go);
            }
        }

        static void Activate(GameObject go)
        {
            foreach (GameObject node in Tree(go).ToArray())
            {
                foreach (Component c in node.components.ToArray())
                {
                    if (!node.Live)
                    {
                        break;
                    }
                    Wake(c);
                }
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (GameObject node in Tree(go).ToArray())
            {
                if (!node.Live)
                {
                    Quiet(node.components.OfType<Behaviour>());
                }
            }
        }

        static void Quiet(IEnumerable<Behaviour> all)
        {
            foreach (Behaviour b in all.ToArray())
            {
                Switch(b, false);
                (b as MonoBehaviour)?.StopAllCoroutines();
            }
        }

        // An asset tree into the scene.
        internal static void Enter(GameObject root)
        {
            foreach (GameObject node in Tree(root))
            {
                node.isAsset = false;
                node.components.ForEach(Register);
            }
            if (root.transform.parentT == null && !roots.Contains(root))
            {
                roots.Add(root);
            }
            if (root.Live)
            {
                Activate(root);
            }
        }

        internal static IEnumerable<GameObject> Tree(GameObject go) =>
            go.transform.children.ToArray().SelectMany(c => Tree(c.go)).Prepend(go);

        internal static IEnumerable<GameObject> SceneObjects() =>
            roots.ToArray().Where(r => !r.destroyed).SelectMany(Tree);

        internal static IEnumerable<Object> FindObjects(Type type) => SceneObjects().Where(n => n.Live)
            .SelectMany(n => n.components.ToArray().Where(c => !c.destroyed).Prepend<Object>(n))
            .Where(type.IsInstanceOfType);

        internal static void Send(GameObject go, string methodName, object value)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo m = mb.destroyed ? null : FindMethod(mb.GetType(), methodName, value != null);
                if (m != null)
                {
                    Call(mb, m, m.GetParameters().Length == 1 ? new[] { value } : null);
                }
            }
        }

        static void StartNew()
        {
            for (int round = 0; round < 10; round++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in behaviours.OfType<MonoBehaviour>().ToArray())
                {
                    if (mb.started || !Running(mb))
                    {
                        continue;
                    }
                    mb.started = any = true;
                    Message(mb, "Start");
                }
                if (!any)
                {
                    break;
                }
            }
        }

        static void Phase(string name)
        {
            foreach (MonoBehaviour mb in behaviours.OfType<MonoBehaviour>().ToArray())
            {
                if (mb.started && Running(mb))
                {
                    Message(mb, name);
                }
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done)
                {
                    continue;
                }
                if (c.owner.destroyed || !c.owner.go.Live)
                {
                    c.Stop();
                }
                else if (c.Ready)
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        // Also what OnDisable destroys in turn.
        static void ProcessDestroys()
        {
            for (int round = 0; round < 100 && doomed.Count > 0; round++)
            {
                Object[] due = doomed.ToArray();
                doomed.Clear();
                foreach (Object o in due)
                {
                    DestroyNow(o);
                }
            }
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            // Scripts get only OnDisable on the way out here; no OnDestroy message is sent, while
            // Unity also calls OnDestroy on destroyed scripts that had been awoken.
            if (obj is GameObject go)
            {
                GameObject[] nodes = Tree(go).ToArray();
                Quiet(nodes.SelectMany(n => n.components).OfType<Behaviour>());
                go.transform.parentT?.children.Remove(go.transform);
                roots.Remove(go);
                foreach (GameObject node in nodes)
                {
                    node.destroyed = true;
                    node.components.ForEach(c => c.destroyed = true);
                }
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted; destroy the GameObject instead.");
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b)
                {
                    Quiet(new[] { b });
                }
                c.go.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
        }
    }
}
