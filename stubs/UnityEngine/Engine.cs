// Stand-in for the Unity engine's player loop: the scene's objects, the lifecycle messages (Awake,
// OnEnable, Start, Update, OnGUI, OnDisable, OnDestroy), Invoke and coroutines on scaled time, the
// end-of-frame Destroy and scene loading. The host drives it a frame (1/30 s) at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>Where the engine prints logs, sounds, addresses and ads.</summary>
        public static TextWriter Out = Console.Out;

        /// <summary>Set by Application.Quit: the frame ends, PlayerPrefs are written and the host stops.</summary>
        public static bool QuitRequested;

        /// <summary>True while OnGUI runs: GUI drawing outside it throws, as in the engine.</summary>
        internal static bool InGUI;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, int> sceneIndexes = new Dictionary<string, int>();
        static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>(ReferenceEqualityComparer.Instance);
        static readonly HashSet<Behaviour> started = new HashSet<Behaviour>(ReferenceEqualityComparer.Instance);
        static Action pendingLoad;
        static bool loading;
        static long invokeSequence;

        class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public long sequence;
        }

        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        /// <summary>Clears the whole engine: objects, timers, time, input and the saved prefs cache.</summary>
        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) MarkDestroyed(g);
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            scenes.Clear();
            sceneIndexes.Clear();
            awoken.Clear();
            started.Clear();
            pendingLoad = null;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
        }

        /// <summary>Registers a scene under its build index and name, for SceneManager.LoadScene.</summary>
        public static void RegisterScene(int index, string name, Action build)
        {
            scenes[index] = build;
            sceneIndexes[name] = index;
        }

        /// <summary>Loads a registered scene now: builds its objects, then wakes them as the engine does.</summary>
        public static void LoadScene(int index)
        {
            foreach (GameObject g in roots.ToArray()) DestroyNow(g);
            roots.Clear();
            invokes.Clear();
            coroutines.Clear();
            loading = true;
            try
            {
                scenes[index]();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject g in roots.ToArray())
                if (g.activeInHierarchy) ActivateTree(g);
        }

        internal static void RequestLoad(int index, string label)
        {
            if (!scenes.ContainsKey(index))
            {
                // This stub writes the message with Debug.Log, but Unity reports a scene missing
                // from the build settings as an error.
                Debug.Log("Scene '" + label + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            pendingLoad = () => LoadScene(index);
        }

        internal static void RequestLoad(string name)
        {
            RequestLoad(sceneIndexes.TryGetValue(name, out int index) ? index : -1, name);
        }

        /// <summary>Every object of the scene, parents before their children.</summary>
        public static IEnumerable<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject g in roots.ToArray()) Collect(g, all);
            return all;
        }

        static void Collect(GameObject g, List<GameObject> all)
        {
            if (g.destroyed) return;
            all.Add(g);
            foreach (Transform child in g.transform.children.ToArray()) Collect(child.gameObject, all);
        }

        static IEnumerable<Behaviour> RunningBehaviours()
        {
            foreach (GameObject g in AllObjects())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Component c in g.components.ToArray())
                    if (c is Behaviour b && b.isActiveAndEnabled) yield return b;
            }
        }

        /// <summary>Runs one frame; input (a tap, a drop) is handled after the starts, before the updates.</summary>
        public static void Step(Action input = null)
        {
            Time.Advance();
            Input.BeginFrame();
            List<Behaviour> toStart;
            while ((toStart = RunningBehaviours().Where(b => !started.Contains(b)).ToList()).Count > 0)
            {
                foreach (Behaviour b in toStart)
                {
                    if (!b.isActiveAndEnabled || !started.Add(b)) continue;
                    MethodInfo start = Messages.Find(b.GetType(), "Start");
                    if (start == null) continue;
                    object result = Call(b, start);
                    if (result is IEnumerator routine && b is MonoBehaviour mb) StartCoroutine(mb, routine, null);
                }
            }
            input?.Invoke();
            // Each frame sends only Update here, and then OnGUI, but Unity also calls FixedUpdate
            // and LateUpdate.
            foreach (Behaviour b in RunningBehaviours().ToList())
                if (b.isActiveAndEnabled && started.Contains(b)) Messages.Send(b, "Update");
            RunCoroutines();
            RunInvokes();
            InGUI = true;
            // This stub calls OnGUI once per behaviour per frame, but Unity may call it several
            // times in a frame, once for each GUI event such as layout and repaint.
            foreach (Behaviour b in RunningBehaviours().ToList())
                if (b.isActiveAndEnabled) Messages.Send(b, "OnGUI");
            InGUI = false;
            FlushDestroy();
            if (pendingLoad != null)
            {
                Action load = pendingLoad;
                pendingLoad = null;
                load();
            }
            if (QuitRequested) PlayerPrefs.Save();
        }

        static object Call(Behaviour b, MethodInfo m)
        {
            try
            {
                return m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // Activation -----------------------------------------------------------------------

        internal static void HierarchyChanged(GameObject g, bool wasActive)
        {
            if (loading) return;
            bool now = g.activeInHierarchy;
            if (now && !wasActive) ActivateTree(g);
            else if (!now && wasActive) DeactivateTree(g);
        }

        static void ActivateTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
                if (g.activeInHierarchy && !c.destroyed) Activate(c);
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeInHierarchy) ActivateTree(child.gameObject);
        }

        internal static void Activate(Component c)
        {
            if (loading || !(c is Behaviour b)) return;
            if (awoken.Add(b)) Messages.Send(b, "Awake");
            if (b.enabled && b.isActiveAndEnabled) Messages.Send(b, "OnEnable");
        }

        static void DeactivateTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray())
            {
                if (c is Behaviour b && b.enabled && awoken.Contains(b)) Messages.Send(b, "OnDisable");
                if (c is MonoBehaviour mb) StopCoroutines(mb, co => true);
            }
            foreach (Transform child in g.transform.children.ToArray())
                if (child.gameObject.activeSelf) DeactivateTree(child.gameObject);
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (loading) return;
            if (value)
            {
                if (awoken.Add(b)) Messages.Send(b, "Awake");
                Messages.Send(b, "OnEnable");
            }
            else if (awoken.Contains(b))
            {
                Messages.Send(b, "OnDisable");
            }
        }

        // Destroy --------------------------------------------------------------------------

        internal static void Destroy(Object obj)
        {
            if (obj == null || pendingDestroy.Exists(o => ReferenceEquals(o, obj))) return;
            pendingDestroy.Add(obj);
        }

        static void MarkDestroyed(GameObject g)
        {
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children) MarkDestroyed(child.gameObject);
            g.destroyed = true;
        }

        static void FlushDestroy()
        {
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (obj.IsDestroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) DeactivateTree(g);
                Transform parent = g.transform.parentTransform;
                if (parent != null) parent.children.RemoveAll(t => ReferenceEquals(t, g.transform));
                else roots.RemoveAll(r => ReferenceEquals(r, g));
                DestroyTree(g);
            }
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.isActiveAndEnabled && awoken.Contains(b)) Messages.Send(b, "OnDisable");
                DestroyComponent(c);
            }
        }

        static void DestroyTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) DestroyComponent(c);
            foreach (Transform child in g.transform.children.ToArray()) DestroyTree(child.gameObject);
            g.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && awoken.Contains(b)) Messages.Send(b, "OnDestroy");
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
                CancelInvoke(mb, null);
            }
            if (!(c is Transform)) c.gameObject.components.RemoveAll(o => ReferenceEquals(o, c));
            c.destroyed = true;
        }

        // Invoke ---------------------------------------------------------------------------

        internal static void AddInvoke(MonoBehaviour target, string method, float delay)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.exactTime + delay, sequence = invokeSequence++ });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            List<Invocation> due = invokes.Where(i => i.due <= Time.exactTime + 1e-6).OrderBy(i => i.due).ThenBy(i => i.sequence).ToList();
            foreach (Invocation i in due)
            {
                if (!invokes.Remove(i) || i.target.IsDestroyed) continue;
                MethodInfo m = Messages.Find(i.target.GetType(), i.method);
                if (m == null || m.GetParameters().Length != 0)
                {
                    Debug.Log("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                    continue;
                }
                Call(i.target, m);
            }
        }

        // Coroutines -----------------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner == (object)owner && which(c))
                {
                    c.done = true;
                    coroutines.Remove(c);
                }
            }
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            c.frame = Time.frameCount;
            if (!more)
            {
                c.done = true;
                coroutines.Remove(c);
                return;
            }
            // Only WaitForSeconds and Coroutine hold a routine back here, and any other yielded
            // value resumes it on the next frame. Unity runs a yielded IEnumerator as a nested
            // coroutine and waits for it to finish, but this stub treats it like a one-frame wait.
            c.resumeAt = c.routine.Current is WaitForSeconds w ? Time.exactTime + w.seconds : 0;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || c.owner.IsDestroyed || c.frame >= Time.frameCount) continue;
                object current = c.routine.Current;
                if (current is WaitForSeconds && Time.exactTime + 1e-6 < c.resumeAt) continue;
                if (current is Coroutine inner && !inner.done) continue;
                Advance(c);
            }
        }
    }
}
