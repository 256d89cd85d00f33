// Stand-in for the Unity engine: the host side that Unity itself plays. It loads a scene built in
// code, runs frames (Start, Update, coroutines, plain physics, LateUpdate, end of frame, destroys)
// and sends messages by reflection. For the example and the tests only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The length of one frame in seconds of real time.</summary>
        public const float FrameLength = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool loading;
        internal static int frameCount;
        static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();

        /// <summary>Set once Application.Quit has run; the host's loop ends.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>Builds a scene, then awakes it in the order of creation, as Unity awakes a loaded scene.</summary>
        public static void Load(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && c.gameObject.activeInHierarchy && !((MonoBehaviour)c).awoken) Activate((MonoBehaviour)c);
        }

        /// <summary>One frame.</summary>
        public static void Tick()
        {
            frameCount++;
            // Every frame here lasts exactly FrameLength, so deltaTime is always 0.02 times
            // timeScale, unlike Unity, where frame length follows real time.
            Time.unscaledDeltaTime = FrameLength;
            Time.deltaTime = FrameLength * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.BeginFrame();
            List<MonoBehaviour> live = Live();
            foreach (MonoBehaviour mb in live)
                if (!mb.started && IsLive(mb))
                {
                    mb.started = true;
                    Send(mb, "Start", null);
                }
            Each("Update");
            Resume(false);
            // Physics runs here after Update and after the coroutines that wait a frame, unlike
            // Unity, which steps physics and sends trigger and collision messages before Update.
            Physics();
            Each("LateUpdate");
            Resume(true);
            Input.EndFrame();
            FlushDestroys();
        }

        /// <summary>Runs the frames for that many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameLength); i > 0 && !HasQuit; i--) Tick();
        }

        /// <summary>Destroys everything and sets time back to 0, for a fresh scene.</summary>
        public static void Reset()
        {
            destroyQueue.AddRange(objects);
            FlushDestroys();
            objects.Clear();
            components.Clear();
            routines.Clear();
            touching.Clear();
            Time.time = 0f;
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            HasQuit = false;
            Input.Clear();
            PlayerPrefs.Unload();
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (loading) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake", null);
            }
            if (mb.enabled && mb) Send(mb, "OnEnable", null);
        }

        internal static void Deactivate(MonoBehaviour mb)
        {
            if (mb.awoken && mb.enabled) Send(mb, "OnDisable", null);
            mb.StopAllCoroutines();
        }

        static bool IsLive(MonoBehaviour mb)
        {
            return mb && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (Component c in components)
                if (c is MonoBehaviour && IsLive((MonoBehaviour)c)) list.Add((MonoBehaviour)c);
            return list;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Live())
                if (mb.started && IsLive(mb)) Send(mb, message, null);
        }

        /// <summary>Calls the named method, whatever its access, if it takes no argument or one of the value's type.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object value)
        {
            Type arg = value == null ? null : value.GetType();
            MethodInfo m = FindMethod(mb.GetType(), name, arg);
            if (m == null) return false;
            try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name, Type arg)
        {
            var key = (type, name, arg);
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (m.Name == name && (ps.Length == 0 || ps.Length == 1 && arg != null && ps[0].ParameterType.IsAssignableFrom(arg)))
                    {
                        found = m;
                        break;
                    }
                }
            return methods[key] = found;
        }

        static void LogException(Exception e)
        {
            Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        internal static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (!more) c.done = true;
            if (c.done) return;
            c.wait = c.routine.Current;
            c.frame = frameCount;
            WaitForSeconds w = c.wait as WaitForSeconds;
            if (w != null) c.resumeAt = Time.time + w.seconds;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                if (c.done || endOfFrame != c.wait is WaitForEndOfFrame) continue;
                bool ready = c.wait is WaitForSeconds ? Time.time >= c.resumeAt
                    : c.wait is Coroutine ? ((Coroutine)c.wait).done
                    : endOfFrame || frameCount > c.frame;
                if (ready) Advance(c);
            }
            routines.RemoveAll(c => c.done);
        }

        /// <summary>
        /// Moves each rigidbody by its velocity, then sends OnTriggerEnter or OnCollisionEnter to both colliders of
        /// each pair that starts to overlap this frame.
        /// </summary>
        static void Physics()
        {
            foreach (Component c in components.ToArray())
                if (c is Rigidbody && c && c.gameObject.activeInHierarchy)
                    c.transform.position += ((Rigidbody)c).velocity * Time.deltaTime;
            List<Collider> cols = new List<Collider>();
            foreach (Component c in components)
                if (c is Collider && c && ((Collider)c).enabled && c.gameObject.activeInHierarchy) cols.Add((Collider)c);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.rigidbody == null && b.rigidbody == null || Within(a.transform, b.transform) || Within(b.transform, a.transform) || !Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    // Only the enter messages are sent here, once when a pair starts to overlap;
                    // Unity also sends the stay and exit messages, which this stub never sends.
                    if (a.isTrigger || b.isTrigger)
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        Vector3 va = a.rigidbody == null ? Vector3.zero : a.rigidbody.velocity;
                        Vector3 vb = b.rigidbody == null ? Vector3.zero : b.rigidbody.velocity;
                        a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject, relativeVelocity = va - vb }, SendMessageOptions.DontRequireReceiver);
                        b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject, relativeVelocity = vb - va }, SendMessageOptions.DontRequireReceiver);
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        /// <summary>Whether t is the object o or one of its parents.</summary>
        static bool Within(Transform t, Transform o)
        {
            for (; o != null; o = o.parent)
                if (o == t) return true;
            return false;
        }

        /// <summary>
        /// The boxes are axis-aligned and built from position, center and size alone, so rotation
        /// and scale are ignored, unlike Unity, whose colliders turn and scale with their
        /// transforms.
        /// </summary>
        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position + a.center - b.transform.position - b.center;
            Vector3 s = (a.size + b.size) * 0.5f;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }

        static void FlushDestroys()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (!o) continue;
                GameObject go = o as GameObject;
                if (go != null)
                {
                    foreach (Transform child in go.transform.children.ToArray()) destroyQueue.Add(child.gameObject);
                    foreach (Component c in go.components.ToArray()) Kill(c);
                    go.transform.parent = null;
                    go.destroyed = true;
                    objects.Remove(go);
                }
                else if (o is Component) Kill((Component)o);
                else o.destroyed = true;
            }
        }

        static void Kill(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            // Only OnDestroy is sent here, even when the behaviour is enabled on an active object;
            // Unity sends OnDisable first in that case.
            if (mb != null && mb.awoken) Send(mb, "OnDestroy", null);
            if (mb != null) mb.StopAllCoroutines();
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            components.Remove(c);
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    /// <summary>A running routine; yielding one waits until it ends.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal object wait;
        internal float resumeAt;
        internal int frame;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }
    }
}
