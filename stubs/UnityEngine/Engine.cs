// Stand-in for the engine's runtime (version-4 era): the objects of the loaded scene, the behaviours'
// lifecycle and messages, and the frame loop. The player (stubs/Player) and the tests drive it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static float fixedClock;
        static GameObject pointed, pointedLastFrame;
        static bool clickPending;
        internal static string levelToLoad;

        public static string CurrentScene { get; internal set; }
        public static bool QuitRequested { get; internal set; }
        public static event Action<string> SceneLoaded;
        public static event Action Quit;

        // Objects of the scene, in load order, parents before their children; read without a copy by
        // the engine's own look-ups (raycasts, Camera.main, the physics step), which change no list.
        internal static IReadOnlyList<GameObject> Objects() { return objects; }

        // Clears the scene, the clocks and the input: a fresh start of the player.
        public static void Reset()
        {
            objects.Clear(); toDestroy.Clear(); destroyLater.Clear(); invokes.Clear();
            Physics2D.Reset(); Input.Reset(); Random.Reset();
            Time.Reset();
            fixedClock = 0f; pointed = pointedLastFrame = null; clickPending = false;
            levelToLoad = null; QuitRequested = false; CurrentScene = null;
            PlayerPrefs.Load();
        }

        public static void LoadScene(string name)
        {
            // As the engine does with a scene not in its build, a missing list is reported and the
            // current scene stays.
            if (!SceneList.Exists(name))
            {
                if (CurrentScene == null) throw new System.IO.FileNotFoundException("no scene list " + name);
                Debug.LogError("no scene list " + name);
                return;
            }
            foreach (var go in objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            objects.Clear(); toDestroy.Clear(); destroyLater.Clear(); invokes.Clear(); Physics2D.Reset();
            pointed = pointedLastFrame = null;
            Time.timeSinceLevelLoad = 0f;
            Application.Register(name);
            CurrentScene = name;
            SceneLoaded?.Invoke(name);
            // As in the engine, the whole scene is there before the first Awake, so a script finds
            // any object of it by name; the objects then wake in list order.
            var roots = SceneList.Load(name);
            foreach (var root in roots) Register(root);
            foreach (var root in roots) Activated(root);
        }

        internal static void RequestQuit() { QuitRequested = true; Quit?.Invoke(); }

        public static GameObject Find(string path)
        {
            if (path.StartsWith("/")) path = path.Substring(1);
            string[] parts = path.Split('/');
            foreach (var go in objects)
            {
                if (go.destroyed || !go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.parent;
                    match = t != null && t.gameObject.name == parts[i];
                }
                if (match) return go;
            }
            return null;
        }

        // Finds an object of the scene by path, active or not (for the player and the tests).
        public static GameObject FindAny(string path)
        {
            string[] parts = path.Split('/');
            GameObject found = objects.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && !g.destroyed);
            for (int i = 1; i < parts.Length && found != null; i++)
            {
                Transform t = found.transform.Find(parts[i]);
                found = t == null ? null : t.gameObject;
            }
            return found;
        }

        // Brings an object and its children into the scene; active behaviours get Main and Awake now.
        internal static void Enter(GameObject root)
        {
            Register(root);
            Activated(root);
        }

        static void Register(GameObject go)
        {
            if (!objects.Contains(go)) objects.Add(go);
            foreach (var child in go.transform.children) Register(child.gameObject);
        }

        internal static void Activated(GameObject go)
        {
            if (!go.activeInHierarchy || !objects.Contains(go)) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Wake(b);
            foreach (var child in go.transform.children.ToList()) Activated(child.gameObject);
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour b && objects.Contains(c.gameObject) && c.gameObject.activeInHierarchy) Wake(b);
        }

        static void Wake(MonoBehaviour b)
        {
            if (b.awoken || b.destroyed) return;
            b.awoken = true;
            Call(b, "Main", null);
            Call(b, "Awake", null);
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy; }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            foreach (var go in objects.ToList())
                foreach (var c in go.components.ToList())
                    if (c is MonoBehaviour b && Live(b)) yield return b;
        }

        static void EnsureStarted(MonoBehaviour b)
        {
            if (b.started) return;
            b.started = true;
            Call(b, "Start", null);
        }

        static void Run(string message)
        {
            foreach (var b in Behaviours())
            {
                if (!Live(b)) continue;
                EnsureStarted(b);
                if (Live(b)) Call(b, message, null);
            }
        }

        public static void Point(GameObject target) { pointed = target; }
        public static void Click() { clickPending = true; }

        // One frame of the player at 60 frames a second of game time.
        public static void Frame()
        {
            // Every frame lasts exactly 1/60 second of game time times timeScale, where the
            // engine's deltaTime is the measured length of the last frame; at timeScale 0.5 each
            // frame here is 1/120 s, and at 0 the fixed step never runs.
            Time.deltaTime = (1f / 60f) * Time.timeScale;
            foreach (var b in Behaviours()) EnsureStarted(b);

            fixedClock += Time.deltaTime;
            while (fixedClock >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedClock -= Time.fixedDeltaTime;
                // Inside a fixed step deltaTime reads the fixed step, as in the engine.
                float frameDelta = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Run("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Time.deltaTime = frameDelta;
            }

            Mouse();
            Run("Update");
            foreach (var inv in invokes.Where(i => i.due <= Time.timeSinceLevelLoad + 1e-6f).ToList())
            {
                invokes.Remove(inv);
                if (!inv.target.destroyed) Call(inv.target, inv.method, null);
            }
            Run("LateUpdate");
            Animate();
            Visibility();

            foreach (var later in destroyLater.Where(d => d.due <= Time.timeSinceLevelLoad + 1e-6f).ToList())
            {
                destroyLater.Remove(later);
                MarkForDestroy(later.obj);
            }
            foreach (var obj in toDestroy.ToList()) DestroyNow(obj);
            toDestroy.Clear();

            Time.timeSinceLevelLoad += Time.deltaTime;
            // This also advances a fixed 1/60 per frame, unscaled, where the engine's
            // realtimeSinceStartup reads a real clock, so a frame that takes long in wall time
            // still counts as 1/60 s.
            Time.realtimeSinceStartup += 1f / 60f;

            if (QuitRequested) return;
            if (levelToLoad != null)
            {
                string next = levelToLoad;
                levelToLoad = null;
                LoadScene(next);
            }
        }

        static void Mouse()
        {
            // As in the engine, an object is under the pointer by an enabled GUI element or collider.
            GameObject now = pointed != null && !pointed.destroyed && pointed.activeInHierarchy &&
                pointed.components.Any(c => !c.destroyed && (c is GUIElement g && g.enabled || c is Collider2D col && col.enabled)) ? pointed : null;
            if (now != pointedLastFrame)
            {
                if (pointedLastFrame != null && !pointedLastFrame.destroyed) SendMessage(pointedLastFrame, "OnMouseExit", null, false);
                if (now != null) SendMessage(now, "OnMouseEnter", null, false);
                pointedLastFrame = now;
            }
            if (now == null) { clickPending = false; return; }
            SendMessage(now, "OnMouseOver", null, false);
            if (clickPending)
            {
                clickPending = false;
                // Both OnMouseDown and OnMouseUp arrive in the frame of the click, where the
                // engine sends OnMouseUp only in a later frame when the button is let go;
                // OnMouseUpAsButton is never sent here.
                SendMessage(now, "OnMouseDown", null, false);
                SendMessage(now, "OnMouseUp", null, false);
            }
        }

        static void Animate()
        {
            foreach (var go in objects.ToList())
                if (go.activeInHierarchy)
                    foreach (var a in go.components.OfType<Animator>())
                        if (a.enabled) a.stateTime += Time.deltaTime;
        }

        // Renderers inside a camera's view become visible; the change is sent to their object.
        static void Visibility()
        {
            var cams = objects.Where(o => o.activeInHierarchy).Select(o => o.camera).Where(c => c != null && c.enabled).ToList();
            foreach (var go in objects.ToList())
                foreach (var r in go.components.OfType<Renderer>().ToList())
                {
                    // Visibility is only an overlap in x and y between the renderer's bounds and
                    // the rectangle between the camera's viewport corners at depth 0, not the
                    // engine's view frustum, so the z of the bounds and the near and far planes
                    // play no part.
                    bool now = go.activeInHierarchy && r.enabled && cams.Any(c => InView(c, r.bounds));
                    if (now == r.visible) continue;
                    r.visible = now;
                    if (!go.destroyed) SendMessage(go, now ? "OnBecameVisible" : "OnBecameInvisible", null, true);
                }
        }

        static bool InView(Camera cam, Bounds b)
        {
            Vector3 lo = cam.ViewportToWorldPoint(new Vector3(0f, 0f, 0f)), hi = cam.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
            return b.max.x >= lo.x && b.min.x <= hi.x && b.max.y >= lo.y && b.min.y <= hi.y;
        }

        internal static void MarkForDestroy(Object obj) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); }

        static readonly List<(Object obj, float due)> destroyLater = new List<(Object, float)>();
        internal static void DestroyLater(Object obj, float delay) { destroyLater.Add((obj, Time.timeSinceLevelLoad + delay)); }

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                go.transform.SetParent(null, false);
                objects.Remove(go);
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        internal static void Invoke(MonoBehaviour b, string method, float delay) { invokes.Add((b, method, Time.timeSinceLevelLoad + delay)); }

        /// <summary>
        /// A method that no behaviour of the object has is skipped in silence, whereas the engine's
        /// SendMessage with its default options logs an error that the message has no receiver.
        /// </summary>
        public static void SendMessage(GameObject go, string name, object value) { SendMessage(go, name, value, true); }

        // Calls the method on each behaviour of the object whose parameter takes the value; an int and
        // a float convert to each other. Inactive objects get nothing.
        internal static void SendMessage(GameObject go, string name, object value, bool toDisabled)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (var c in go.components.ToList())
                if (c is MonoBehaviour b && !b.destroyed && b.awoken && (toDisabled || b.enabled)) Call(b, name, value);
        }

        static MethodInfo[] Lookup(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(l => l.GetBaseDefinition() == m.GetBaseDefinition())));
            return methods[(type, name)] = list.ToArray();
        }

        static void Call(MonoBehaviour b, string name, object value)
        {
            foreach (var m in Lookup(b.GetType(), name))
            {
                var ps = m.GetParameters();
                object[] args;
                if (ps.Length == 0) args = null;
                else if (value == null) args = ps[0].ParameterType.IsValueType ? null : new object[] { null };
                else if (ps[0].ParameterType.IsInstanceOfType(value)) args = new[] { value };
                else if ((value is int || value is float) && (ps[0].ParameterType == typeof(float) || ps[0].ParameterType == typeof(int)))
                    args = new[] { Convert.ChangeType(value is float f && ps[0].ParameterType == typeof(int) ? (object)(int)f : value, ps[0].ParameterType) };
                else continue;
                if (ps.Length == 1 && args == null) continue;
                try { m.Invoke(b, args); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException, b); }
                return;
            }
        }
    }

    public static class Debug
    {
        public static bool Quiet = Environment.GetEnvironmentVariable("ENGINE_QUIET") == "1";
        public static readonly List<Exception> Errors = new List<Exception>();
        public static event Action<string> Logged;
        public static void LogError(string message)
        {
            Logged?.Invoke(message);
            if (!Quiet) Console.Error.WriteLine(message);
        }

        // As the engine does, an exception in a script is logged and the frame goes on.
        public static void LogException(Exception e, Object context)
        {
            Errors.Add(e);
            if (!Quiet) Console.Error.WriteLine("exception in " + context + ": " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }
    }

    public static class Time
    {
        public static float deltaTime = 1f / 60f;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static float timeSinceLevelLoad;
        public static float realtimeSinceStartup;
        internal static void Reset() { deltaTime = 1f / 60f; timeScale = 1f; timeSinceLevelLoad = 0f; realtimeSinceStartup = 0f; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 whatever the display, where the engine reports the real
        /// size of the screen or window.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Application
    {
        static readonly List<string> levels = new List<string>();
        public static int targetFrameRate = -1;

        internal static void Register(string name) { if (!levels.Contains(name)) levels.Add(name); }

        // Index of the loaded scene among the scenes loaded so far.
        public static int loadedLevel { get { return levels.IndexOf(Engine.CurrentScene); } }

        // The scene loads at the end of the frame.
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
        /// <summary>
        /// The index counts scenes in the order they were first loaded in this run, as loadedLevel
        /// does, not the engine's build-settings order.
        /// </summary>
        public static void LoadLevel(int index) { Engine.levelToLoad = levels[index]; }
        public static void Quit() { PlayerPrefs.Save(); Engine.RequestQuit(); }
    }
}
