// Engine stand-in: the running scene and the frame loop. Messages are found by name (public or private,
// declared or inherited) and called on the scripts of active objects; one script's exception is logged
// and the frame goes on. Order of a frame: Start for new scripts, FixedUpdate and physics steps, Update,
// due Invoke calls and coroutines, LateUpdate, OnGUI, then the end of frame (destroys, scene swaps).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Holds the scene's objects, pending destroys, coroutines and Invoke calls. Frame drives one
    /// frame through them, and Build holds back Awake and OnEnable, via deferring, until a builder
    /// has made all its objects. Unlike Unity, OnGUI runs once per frame. The fixed-step loop has
    /// no Time.maximumDeltaTime cap, so a long frame runs as many FixedUpdate steps as fit.
    /// </summary>
    internal static class World
    {
        internal static readonly List<GameObject> Objects = new List<GameObject>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        internal static bool deferring;
        static float fixedAccumulator;

        class Routine
        {
            public MonoBehaviour owner;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public int frame;
        }

        class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due, repeat;
        }

        public static IEnumerable<T> Live<T>() where T : Component
        {
            foreach (GameObject go in Objects.ToArray())
            {
                if (!go.Running)
                    continue;
                foreach (Component c in go.components.ToArray())
                    if (c is T t && !c.destroyed)
                        yield return t;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + ":" + name;
            if (methods.TryGetValue(key, out MethodInfo found))
                return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract)
                    {
                        found = m;
                        break;
                    }
                if (found != null)
                    break;
            }
            methods[key] = found;
            return found;
        }

        /// <summary>Calls a message on one script; nothing happens when the script has no such method.</summary>
        internal static void Call(Component c, string name, object arg = null)
        {
            if (!(c is MonoBehaviour mb))
                return;
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null)
                return;
            try
            {
                object[] args = m.GetParameters().Length == 1 ? new[] { arg } : null;
                object result = m.Invoke(c, args);
                if (result is IEnumerator routine)
                    StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
        }

        internal static void SendMessage(GameObject go, string name, object arg)
        {
            foreach (Component c in go.components.ToArray())
                if (!c.destroyed)
                    Call(c, name, arg);
        }

        /// <summary>Sends a message to every script of every running object (application focus, pause, quit).</summary>
        internal static void Broadcast(string name, object arg)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
                Call(mb, name, arg);
        }

        /// <summary>Brings a component's Awake / OnEnable / OnDisable up to date with its object's state.</summary>
        internal static void Refresh(Component c)
        {
            if (deferring || c.owner == null || !(c is MonoBehaviour))
                return;
            bool running = c.owner.Running && !c.destroyed;
            if (running && !c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            bool on = running && ((Behaviour)c).enabled;
            if (on != c.enabledCalled && c.awoken)
            {
                c.enabledCalled = on;
                Call(c, on ? "OnEnable" : "OnDisable");
            }
        }

        internal static void RefreshHierarchy(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                Refresh(c);
            foreach (Transform child in go.transform.children.ToArray())
                RefreshHierarchy(child.gameObject);
        }

        /// <summary>Runs a scene builder: every object it makes joins the scene, then each script wakes.</summary>
        internal static void Build(Action builder)
        {
            bool was = deferring;
            deferring = true;
            try { builder(); }
            finally { deferring = was; }
            if (!was)
                foreach (GameObject go in Objects.ToArray())
                    if (go.transform.parent == null)
                        RefreshHierarchy(go);
        }

        static bool Enabled(Component c)
        {
            return c is MonoBehaviour mb && !c.destroyed && mb.enabled && c.owner.Running && c.awoken;
        }

        static void CallAll(string name)
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
                if (Enabled(mb) && mb.started)
                    Call(mb, name);
        }

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in Live<MonoBehaviour>())
                if (Enabled(mb) && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
        }

        internal static void Frame(float dt)
        {
            Time.BeginFrame(dt);
            RunStarts();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-5f && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                try
                {
                    CallAll("FixedUpdate");
                    PhysicsWorld.Step(Time.fixedDeltaTime);
                }
                finally { Time.inFixedStep = false; }
            }
            Input.SendMouseEvents();
            RunStarts();
            CallAll("Update");
            RunInvokes();
            RunRoutines();
            CallAll("LateUpdate");
            CallAll("OnGUI");
            EndOfFrame();
            Input.EndFrame();
        }

        static void RunInvokes()
        {
            foreach (Invocation inv in invokes.ToArray())
            {
                if (!invokes.Contains(inv) || inv.due > Time.time)
                    continue;
                if (inv.owner == null || !inv.owner.owner.Running)
                {
                    invokes.Remove(inv);
                    continue;
                }
                if (inv.repeat >= 0)
                    inv.due += inv.repeat;
                else
                    invokes.Remove(inv);
                Call(inv.owner, inv.method);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && (method == null || i.method == method));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Routine r = new Routine { owner = owner };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return new Coroutine();
        }

        static void Finish(Routine r)
        {
            routines.Remove(r);
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r))
                    continue;
                if (r.owner == null || !r.owner.owner.Running)
                {
                    Finish(r);
                    continue;
                }
                if (r.frame == Time.frameCount)
                    continue;
                Advance(r);
            }
        }

        /// <summary>Runs a coroutine up to its next yield; it goes on in a later frame.</summary>
        static void Advance(Routine r)
        {
            r.frame = Time.frameCount;
            while (r.stack.Count > 0)
            {
                bool moved;
                try { moved = r.stack.Peek().MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    Finish(r);
                    return;
                }
                if (!moved)
                {
                    r.stack.Pop();
                    continue;
                }
                // Any yielded value that is not an IEnumerator, null included, resumes the
                // coroutine next frame. Unlike Unity, yielding the Coroutine that StartCoroutine
                // returns does not wait for that coroutine to finish.
                object y = r.stack.Peek().Current;
                if (y is IEnumerator nested)
                {
                    r.stack.Push(nested);
                    continue;
                }
                return;
            }
            Finish(r);
        }

        internal static void DestroyAtEndOfFrame(Object obj)
        {
            if (!toDestroy.Contains(obj))
                toDestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            // Destroying a Transform does nothing here, where Unity refuses it with a logged
            // error.
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray())
                    DestroyComponent(c);
                go.destroyed = true;
                if (go.transform.parent != null)
                    go.transform.parent.children.Remove(go.transform);
                Objects.Remove(go);
            }
            else if (obj is Component c && !(obj is Transform))
            {
                DestroyComponent(c);
                c.owner.components.Remove(c);
            }
            else if (!(obj is Transform))
                obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Transform)
            {
                c.destroyed = true;
                return;
            }
            if (c.enabledCalled)
            {
                c.enabledCalled = false;
                Call(c, "OnDisable");
            }
            if (c.awoken)
                Call(c, "OnDestroy");
            c.destroyed = true;
            routines.RemoveAll(r => ReferenceEquals(r.owner, c));
            invokes.RemoveAll(i => ReferenceEquals(i.owner, c));
        }

        static void EndOfFrame()
        {
            if (toDestroy.Count > 0)
            {
                Object[] batch = toDestroy.ToArray();
                toDestroy.Clear();
                foreach (Object o in batch)
                    DestroyNow(o);
                Serializer.ForgetDestroyed();
            }
            SceneManagement.SceneManager.SwapIfPending();
        }

        /// <summary>Destroys every object of the scene, as a scene swap does; a reset also drops what is left pending.</summary>
        internal static void Clear(bool sceneSwap)
        {
            // A scene swap destroys every root object, where Unity keeps objects marked with
            // DontDestroyOnLoad.
            foreach (GameObject go in Objects.ToArray())
                if (go.transform.parent == null)
                    DestroyNow(go);
            toDestroy.Clear();
            if (!sceneSwap)
            {
                Objects.Clear();
                routines.Clear();
                invokes.Clear();
            }
            fixedAccumulator = 0;
        }
    }

    public sealed class Coroutine
    {
    }
}
