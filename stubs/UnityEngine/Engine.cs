// Stand-in for Unity's player loop: the part of the engine that the host (host/ and the tests) drives.
// It keeps the scene's objects, steps frames on simulated time (Start, pointer messages, Update,
// coroutines and Invokes, trigger enters, then the pending scene load) and sends messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation { public MonoBehaviour owner; public string method; public double due; }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<Invocation> invokes = new List<Invocation>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        internal static double time;
        internal static int frame;
        internal static string pendingScene;
        /// <summary>Called with the scene's name once a requested load has cleared the old scene.</summary>
        public static Action<string> sceneLoader;
        /// <summary>Exceptions that scripts threw; Unity logs them and goes on, and so does this.</summary>
        public static List<Exception> errors = new List<Exception>();

        static GameObject pressed;
        static bool pressPending, releasePending;

        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) Object.Destroy(o);
            behaviours.Clear(); coroutines.Clear(); invokes.Clear(); touching.Clear(); errors.Clear();
            time = 0; frame = 0; pendingScene = null; pressed = null; pressPending = releasePending = false;
            Input.mousePosition = Vector3.zero;
            Cursor.visible = true;
            Application.openedURL = null;
        }

        public static void Press(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); pressPending = true; }
        public static void MovePointer(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); }
        public static void Release() { releasePending = true; }

        /// <summary>Presses and releases the pointer on a point, one frame each.</summary>
        public static void Click(float x, float y) { Press(x, y); Step(); Release(); Step(); }

        public static void Run(float seconds, float frameLength = 0.05f)
        {
            double end = time + seconds - 1e-6;
            while (time < end) Step(frameLength);
        }

        public static void Step(float frameLength = 0.05f)
        {
            frame++;
            time += frameLength;
            // Each frame here has the fixed length passed in, 0.05 seconds by default, on
            // simulated time, while Unity measures deltaTime from real time, so it varies from
            // frame to frame.
            Time.deltaTime = frameLength;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (!b.started && b.addedFrame < frame && b && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            Pointer();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.started && b && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update", null);
            foreach (Coroutine c in coroutines.ToArray())
                if (c.due <= time + 1e-6) c.Resume();
            coroutines.RemoveAll(c => c.done);
            foreach (Invocation i in invokes.Where(i => i.due <= time + 1e-6).ToArray())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method, null);
            }
            Triggers();
            behaviours.RemoveAll(b => !b);
            if (pendingScene != null) LoadPending();
        }

        static void LoadPending()
        {
            string scene = pendingScene;
            pendingScene = null;
            foreach (GameObject o in objects.Where(o => !o.transform.parent && !o.kept).ToArray()) Object.Destroy(o);
            touching.Clear();
            sceneLoader?.Invoke(scene);
        }

        static void Pointer()
        {
            if (pressPending)
            {
                pressPending = false;
                Vector3 p = Input.mousePosition;
                pressed = objects.Where(o => o.activeInHierarchy && Holds(o, p.x, p.y)).OrderBy(o => o.transform.position.z).FirstOrDefault();
                if (pressed) Send(pressed, "OnMouseDown", null);
            }
            else if (pressed && !releasePending) Send(pressed, "OnMouseDrag", null);
            if (releasePending)
            {
                releasePending = false;
                if (pressed) Send(pressed, "OnMouseUp", null);
                pressed = null;
            }
        }

        static bool Holds(GameObject o, float x, float y)
        {
            Vector3 size;
            BoxCollider box = o.GetComponent<BoxCollider>();
            BoxCollider2D box2D = o.GetComponent<BoxCollider2D>();
            if (box && box.enabled) size = box.size;
            else if (box2D && box2D.enabled) size = box2D.size;
            else return false;
            // The pointer test uses the box in x and y only and ignores the object's rotation,
            // where Unity casts a ray from the camera through the pointer.
            Bounds b = Box(o.transform, size);
            return x >= b.min.x && x <= b.max.x && y >= b.min.y && y <= b.max.y;
        }

        // Two enabled box colliders whose boxes start to overlap in x and y both get OnTriggerEnter.
        static void Triggers()
        {
            // Unity sends trigger messages only when at least one collider is marked as a trigger
            // and a rigidbody takes part. This pairs every enabled BoxCollider with neither check,
            // leaves BoxCollider2D out, ignores z, and never sends OnTriggerStay or OnTriggerExit.
            var boxes = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<BoxCollider>()).Where(c => c && c.enabled)
                .Select(c => (collider: c, box: Box(c.transform, c.size), scripted: c.gameObject.components.Any(x => x is MonoBehaviour))).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Length; i++)
                for (int j = i + 1; j < boxes.Length; j++)
                {
                    // A pair where neither side has a script has no one to tell.
                    if (!boxes[i].scripted && !boxes[j].scripted) continue;
                    Bounds a = boxes[i].box, b = boxes[j].box;
                    if (a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y) now.Add((boxes[i].collider, boxes[j].collider));
                }
            var entered = now.Where(p => !touching.Contains(p)).ToArray();
            touching = now;
            foreach (var (a, b) in entered)
                if (a && b && a.enabled && b.enabled)
                {
                    Send(a.gameObject, "OnTriggerEnter", new object[] { b });
                    Send(b.gameObject, "OnTriggerEnter", new object[] { a });
                }
        }

        // A collider's box in the world: its size times the object's scale, centred on the object.
        static Bounds Box(Transform t, Vector3 size) => new Bounds(t.position, Vector3.Scale(size, t.lossyScale));

        internal static void Added(MonoBehaviour b)
        {
            b.started = false;
            b.addedFrame = frame;
            behaviours.Add(b);
            // Awake runs here as soon as the component is added, even on an inactive object, while
            // Unity waits to call Awake until the object is first active.
            Call(b, "Awake", null);
        }

        // As in Unity, a message reaches a switched-off behaviour too.
        internal static void Send(GameObject target, string method, object[] args)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
                if (b) Call(b, method, args);
        }

        static void Call(MonoBehaviour b, string name, object[] args)
        {
            int count = args?.Length ?? 0;
            var key = (b.GetType(), name, count);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == count);
                methods[key] = m;
            }
            // A missing method is skipped without a word, while Unity's SendMessage requires a
            // receiver by default and logs an error when none is found.
            if (m == null) return;
            try
            {
                object result = m.Invoke(b, args?.Select((a, i) => Convert(a, m.GetParameters()[i].ParameterType)).ToArray());
                if (result is IEnumerator routine) StartCoroutine(b, routine);
            }
            catch (TargetInvocationException e) { Fail(e.InnerException); }
        }

        static object Convert(object value, Type type) => value == null || type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);

        internal static void Fail(Exception e)
        {
            errors.Add(e);
            Console.WriteLine(e.GetType().Name + ": " + e.Message);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            c.Resume();
            return c;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double due;
        internal bool done;

        // Runs the routine on to its next yield. It stops for good when its behaviour is destroyed.
        internal void Resume()
        {
            if (done) return;
            if (!owner) { done = true; return; }
            try { done = !routine.MoveNext(); }
            catch (Exception e) { done = true; Engine.Fail(e); }
            if (done) return;
            due = Engine.time + (routine.Current is WaitForSeconds w ? w.seconds : 1e-3);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime;
    }
}
