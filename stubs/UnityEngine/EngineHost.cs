// Stand-in for the Unity engine, which is not rebuilt here: the host side that the example and
// the tests call. It registers scene builders, loads scenes, runs frames (Start, triggers, Update,
// coroutines, LateUpdate, OnGUI, then deferred destroys and loads) and takes the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, int> sceneNames = new Dictionary<string, int>();
        static readonly List<MonoBehaviour> built = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly HashSet<KeyValuePair<BoxCollider, Rigidbody>> touching = new HashSet<KeyValuePair<BoxCollider, Rigidbody>>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        static bool building, makingAsset;
        static int frame, pendingLoad = -1;
        internal static int loadedLevel = -1;
        internal static List<string> guiDrawing = new List<string>();

        public const float FrameTime = 1f / 30f;

        /// <summary>What OnGUI drew in the last frame.</summary>
        public static IReadOnlyList<string> Gui { get; private set; } = new List<string>();
        /// <summary>Set once Application.Quit is called.</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions thrown by scripts; each is printed too.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static IEnumerable<KeyValuePair<string, object>> PlayerPrefsEntries { get { return PlayerPrefs.Values; } }

        public static void RegisterScene(int index, string name, Action build)
        {
            scenes[index] = build;
            sceneNames[name] = index;
        }

        internal static int SceneIndex(string name)
        {
            int index;
            return sceneNames.TryGetValue(name, out index) ? index : -1;
        }

        /// <summary>Destroys every object and clears time, input, errors and PlayerPrefs.</summary>
        public static void Reset()
        {
            foreach (var go in Live())
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            destroys.Clear();
            touching.Clear();
            pendingLoad = loadedLevel = -1;
            frame = 0;
            Time.now = 0;
            Time.timeScale = 1f;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Input.down.Clear();
            Input.up.Clear();
            Input.axes.Clear();
            Input.touches = 0;
            AudioListener.volume = 1f;
            AudioListener.pause = false;
            PlayerPrefs.Clear();
            QuitRequested = false;
            Errors.Clear();
            Gui = new List<string>();
        }

        /// <summary>Makes an object that is not in the scene, as a prefab is.</summary>
        public static GameObject Prefab(string name)
        {
            makingAsset = true;
            try { return new GameObject(name); }
            finally { makingAsset = false; }
        }

        /// <summary>Loads a scene at once, by build index or name.</summary>
        public static void Load(int index) { RequestLoad(index); FinishFrame(); }

        public static void Load(string name) { Load(SceneIndex(name)); }

        public static void Step() { Step(FrameTime); }

        public static void Step(float dt)
        {
            frame++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.now += Time.deltaTime;

            foreach (var mb in Behaviours())
                if (mb.live && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            Triggers();
            foreach (var mb in Behaviours())
                if (mb.live && mb.started) Call(mb, "Update");
            foreach (var co in routines.ToArray())
            {
                if (co.stopped || !co.owner || !co.owner.gameObject.activeInHierarchy) routines.Remove(co);
                else if (frame > co.yieldFrame && Time.now >= co.resumeAt) Advance(co);
            }
            foreach (var mb in Behaviours())
                if (mb.live && mb.started) Call(mb, "LateUpdate");
            guiDrawing = new List<string>();
            foreach (var mb in Behaviours())
                if (mb.live && mb.started) Call(mb, "OnGUI");
            Gui = guiDrawing;
            FinishFrame();
        }

        /// <summary>Runs frames of 1/30 s for the given time.</summary>
        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Step();
        }

        /// <summary>The key is down for one frame and up the frame after.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.down.Add(key);
            Step();
            Input.down.Clear();
            Input.up.Add(key);
            Step();
            Input.up.Clear();
        }

        /// <summary>A finger touches the screen for one frame.</summary>
        public static void Touch()
        {
            Input.touches = 1;
            Step();
            Input.touches = 0;
        }

        public static void SetAxis(string name, float value) { Input.axes[name] = value; }

        /// <summary>Clicks the button at the path when it is active, enabled and interactable, then runs a frame.</summary>
        public static bool Click(string path)
        {
            GameObject go = GameObject.Find(path);
            Button button = go ? go.GetComponent<Button>() : null;
            bool clicked = button && button.enabled && button.interactable;
            if (clicked) Run(() => button.onClick.Invoke());
            else Console.WriteLine("cannot click " + path);
            Step();
            return clicked;
        }

        /// <summary>Finds an object by name or "A/B/C" path, inactive ones too.</summary>
        public static GameObject Find(string path) { return Find(path, false); }

        internal static GameObject Find(string path, bool activeOnly)
        {
            string[] parts = path.Trim('/').Split('/');
            foreach (var go in Live())
            {
                if (activeOnly && !go.activeInHierarchy) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
                if (i < 0 && (!path.StartsWith("/") || t == null)) return go;
            }
            return null;
        }

        internal static List<GameObject> Live() { return objects.FindAll(go => !go.destroyed); }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in Live())
                foreach (var c in go.components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static void Created(GameObject go)
        {
            if (makingAsset) go.isAsset = true;
            else objects.Add(go);
        }

        internal static Component AddComponent(GameObject go, Type type, bool wake)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb && !go.isAsset)
            {
                if (building) built.Add(mb);
                else if (wake && go.activeInHierarchy) Wake(mb);
            }
            return c;
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.live && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                mb.live = true;
                Call(mb, "OnEnable");
            }
        }

        static void Disable(MonoBehaviour mb)
        {
            if (!mb.live) return;
            mb.live = false;
            Call(mb, "OnDisable");
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelfValue == value) return;
            bool before = go.activeInHierarchy;
            go.activeSelfValue = value;
            ActiveChanged(go, before);
        }

        // Called when an object's own flag or its parent changed; wakes or disables its scripts.
        internal static void ActiveChanged(GameObject go, bool before)
        {
            if (go.isAsset || building || before == go.activeInHierarchy) return;
            if (before) DisableTree(go, true);
            else WakeTree(go);
        }

        static void WakeTree(GameObject go)
        {
            if (!go.activeSelf || go.destroyed) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb) Wake(mb);
            foreach (var child in go.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        static void DisableTree(GameObject go, bool top)
        {
            if (!top && !go.activeSelf) return;
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb) Disable(mb);
            foreach (var child in go.transform.children.ToArray()) DisableTree(child.gameObject, false);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || building || !mb.gameObject.activeInHierarchy) return;
            if (mb.enabled) Wake(mb);
            else Disable(mb);
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj) destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                go.destroyed = true;
            }
            else
            {
                var c = (Component)obj;
                if (c is MonoBehaviour mb)
                {
                    Disable(mb);
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
                c.destroyed = true;
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
        }

        internal static void RequestLoad(int index)
        {
            if (scenes.ContainsKey(index)) pendingLoad = index;
            else Console.WriteLine("Scene " + index + " is not in the build");
        }

        static void FinishFrame()
        {
            foreach (var d in destroys.ToArray())
                if (Time.now >= d.Value)
                {
                    destroys.Remove(d);
                    DestroyNow(d.Key);
                }
            if (pendingLoad < 0) return;
            int index = pendingLoad;
            pendingLoad = -1;
            foreach (var go in Live())
                if (go.transform.parent == null && !go.keep) DestroyNow(go);
            objects.RemoveAll(go => go.destroyed);
            loadedLevel = index;
            built.Clear();
            building = true;
            try { Run(scenes[index]); }
            finally { building = false; }
            foreach (var mb in built.ToArray())
                if (!mb.destroyed && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Triggers()
        {
            var live = Live();
            var triggers = new List<BoxCollider>();
            var bodies = new List<Rigidbody>();
            foreach (var go in live)
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components)
                {
                    // Only box colliders marked as triggers are gathered here; Unity fires trigger
                    // messages for every collider shape.
                    if (c is BoxCollider box && box.isTrigger) triggers.Add(box);
                    if (c is Rigidbody body) bodies.Add(body);
                }
            }
            touching.RemoveWhere(p => !triggers.Contains(p.Key) || !bodies.Contains(p.Value));
            foreach (var trigger in triggers)
                foreach (var body in bodies)
                {
                    if (trigger.gameObject == body.gameObject) continue;
                    var pair = new KeyValuePair<BoxCollider, Rigidbody>(trigger, body);
                    // A body counts as inside only when its transform's position lies within the
                    // box, and it needs no collider of its own. With no collider, the trigger's
                    // scripts get null as the other collider. Unity instead tests the overlap of
                    // both colliders' volumes and sends nothing to a body that has no collider.
                    bool inside = trigger.Contains(body.transform.position), was = touching.Contains(pair);
                    string message = inside ? (was ? "OnTriggerStay" : "OnTriggerEnter") : (was ? "OnTriggerExit" : null);
                    if (message == null) continue;
                    if (inside) touching.Add(pair);
                    else touching.Remove(pair);
                    SendTrigger(trigger.gameObject, message, body.GetComponent<Collider>());
                    SendTrigger(body.gameObject, message, trigger);
                }
        }

        // Trigger messages reach disabled scripts too, as in the engine.
        static void SendTrigger(GameObject go, string message, Collider other)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Call(mb, message, other);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            routines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more = false;
            Run(() => more = co.routine.MoveNext());
            if (!more)
            {
                co.stopped = true;
                return;
            }
            // Any yielded value other than WaitForSeconds resumes on the next frame, including a
            // nested IEnumerator or another Coroutine. Unity instead waits for a nested coroutine
            // to finish before resuming.
            var wait = co.routine.Current as WaitForSeconds;
            co.yieldFrame = frame;
            co.resumeAt = Time.now + (wait != null ? wait.seconds : 0);
        }

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Clone(source, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            if (!building) WakeTree(copy);
            return (T)map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelfValue = source.activeSelfValue };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
                if (!(c is Transform)) map[c] = AddComponent(copy, c.GetType(), false);
            foreach (var child in source.transform.children)
                Clone(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        // Copies a component's fields; references into the cloned tree point at their copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledValue = b.enabledValue;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    Object mapped;
                    if (v is Object o && map.TryGetValue(o, out mapped)) v = mapped;
                    // Every instance field is copied, private and non-serialized ones too. Lists
                    // and arrays are shared by reference between original and copy, so their
                    // elements are not remapped to the clone. Unity's Instantiate copies only
                    // serialized fields and gives the copy its own lists and arrays.
                    f.SetValue(to, v);
                }
        }

        /// <summary>Calls a script's method by name (any access), with or without its one argument.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo[] found;
            string key = mb.GetType().FullName + ":" + name;
            if (!methods.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (m.Name == name && m.GetParameters().Length <= 1 && !list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()))
                            list.Add(m);
                methods[key] = found = list.ToArray();
            }
            if (found.Length == 0) return false;
            MethodInfo method = Array.Find(found, m => m.GetParameters().Length == (arg == null ? 0 : 1)) ?? found[0];
            object[] args = method.GetParameters().Length == 0 ? null : new[] { arg };
            Run(() => method.Invoke(mb, args));
            return true;
        }

        // Runs script code; an exception is printed and kept, and the frame goes on, as in the engine.
        static void Run(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Errors.Add(e);
                Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }
    }
}
