// Stand-in for Unity's player loop: the loaded scenes, the frame (Start, Update, Invoke,
// coroutines, animation events, end-of-frame destroys and scene loads), object creation,
// Instantiate's deep copy and the log. The host drives it; the game's scripts reach it only
// through the UnityEngine types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace StandIn
{
    internal sealed class SceneData
    {
        public string path;
        public int buildIndex;
        public bool loaded;
        public readonly List<GameObject> roots = new List<GameObject>();

        public string name
        {
            get { return LastPart(path); }
        }

        /// <summary>The last part of a scene path: a scene's name.</summary>
        public static string LastPart(string path)
        {
            return path.Substring(path.LastIndexOf('/') + 1);
        }
    }

    public static class Engine
    {
        /// <summary>Width and height of the screen in pixels; the camera centres on the world origin.</summary>
        public const float ScreenWidth = 1024, ScreenHeight = 768;
        /// <summary>World units per canvas pixel: the host scales each Canvas by it.</summary>
        public const float CanvasScale = 0.01f;

        sealed class Timer
        {
            public MonoBehaviour owner;
            public float due;
            public long frame;
            public Action action;
            public bool invoke;
        }

        static readonly List<(string path, Action build)> buildList = new List<(string, Action)>();
        static readonly List<SceneData> scenes = new List<SceneData>();
        static SceneData active, keep, prefabs, building;
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Action> sceneQueue = new List<Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static long frame;
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static float Time { get; private set; }
        public static bool QuitRequested { get; private set; }
        public static Action<string> Log = Console.WriteLine;

        /// <summary>Drops every object and scene of the previous run: a fresh engine.</summary>
        public static void Reset()
        {
            foreach (SceneData scene in scenes.Concat(new[] { keep, prefabs }).Where(s => s != null).ToList())
                foreach (GameObject root in scene.roots.ToList())
                    DestroyNow(root, false);
            buildList.Clear();
            scenes.Clear();
            destroyQueue.Clear();
            sceneQueue.Clear();
            timers.Clear();
            Resources.ClearCache();
            UnityEngine.EventSystems.EventSystem.current = null;
            Input.mousePosition = new Vector3(ScreenWidth / 2, ScreenHeight / 2, 0);
            Time = 0;
            frame = 0;
            QuitRequested = false;
            active = building = null;
            keep = new SceneData { path = "DontDestroyOnLoad", buildIndex = -1, loaded = true };
            prefabs = new SceneData { path = "Prefabs", buildIndex = -1 };
        }

        /// <summary>Adds a scene to the build list; <paramref name="build"/> creates its objects.</summary>
        public static void AddScene(string path, Action build)
        {
            buildList.Add((path, build));
        }

        /// <summary>Objects created inside <paramref name="build"/> belong to no scene until instantiated.</summary>
        public static T MakePrefab<T>(Func<T> build)
        {
            SceneData before = building;
            building = prefabs;
            try { return build(); }
            finally { building = before; }
        }

        internal static IEnumerable<SceneData> LoadedScenes
        {
            get { return scenes.Concat(new[] { keep }); }
        }

        internal static SceneData ActiveScene
        {
            get { return active; }
        }

        internal static IEnumerable<string> BuildPaths
        {
            get { return buildList.Select(b => b.path); }
        }

        /// <summary>The loaded scenes, the DontDestroyOnLoad one last, with their root objects.</summary>
        public static IEnumerable<(string path, GameObject[] roots)> SceneRoots()
        {
            return LoadedScenes.Select(s => (s.path, s.roots.ToArray())).ToList();
        }

        public static IEnumerable<GameObject> AllObjects()
        {
            return LoadedScenes.SelectMany(s => s.roots.ToList()).SelectMany(Subtree);
        }

        public static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
                foreach (GameObject g in Subtree(child.gameObject))
                    yield return g;
        }

        internal static void Register(GameObject go)
        {
            go.sceneData = building ?? active ?? keep;
            go.sceneData.roots.Add(go);
        }

        internal static void MoveToScene(GameObject go, SceneData scene)
        {
            foreach (GameObject g in Subtree(go))
                g.sceneData = scene;
        }

        internal static void KeepOnLoad(GameObject go)
        {
            // A child is walked up to its root and that whole root is kept here, while Unity's
            // DontDestroyOnLoad works only on root objects and just logs a warning when given a
            // child.
            while (go.transform.parent != null)
                go = go.transform.parent.gameObject;
            go.sceneData.roots.Remove(go);
            keep.roots.Add(go);
            MoveToScene(go, keep);
        }

        static bool Live(GameObject go)
        {
            return go.sceneData != prefabs && go.sceneData != building && go.sceneData.loaded;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is Behaviour b && Live(c.gameObject) && c.gameObject.activeInHierarchy)
                Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.enabledCalled && !b.destroyed)
            {
                b.enabledCalled = true;
                Send(b, "OnEnable");
            }
        }

        /// <summary>
        /// Deactivating an object leaves its timers and coroutines running here, whereas Unity
        /// stops a behaviour's coroutines when its GameObject is deactivated.
        /// </summary>
        static void Sleep(Behaviour b)
        {
            if (b.enabledCalled)
            {
                b.enabledCalled = false;
                Send(b, "OnDisable");
            }
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (!Live(go))
                return;
            foreach (GameObject g in Subtree(go).ToList())
                if (g.activeInHierarchy == nowActive)
                    foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                        if (nowActive) Wake(b); else Sleep(b);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!Live(b.gameObject) || !b.gameObject.activeInHierarchy)
                return;
            if (b.enabled) Wake(b); else Sleep(b);
        }

        /// <summary>Calls a method by name, public or not, as Unity's messages do; nothing when absent.</summary>
        public static void Send(Object target, string methodName, params object[] args)
        {
            MethodInfo method = FindMethod(target.GetType(), methodName, args.Length);
            if (method == null)
                return;
            ParameterInfo[] parameters = method.GetParameters();
            if (parameters.Length > args.Length)
                args = args.Concat(parameters.Skip(args.Length).Select(p => p.DefaultValue)).ToArray();
            try
            {
                // The return value is dropped, so a message such as Start written as an
                // IEnumerator never runs its body here, whereas Unity runs it as a coroutine.
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            if (!methods.TryGetValue((type, name, argCount), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    var named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name).ToList();
                    method = named.FirstOrDefault(m => m.GetParameters().Length == argCount)
                        ?? named.FirstOrDefault(m => m.GetParameters().Length > argCount && m.GetParameters().Skip(argCount).All(p => p.IsOptional));
                }
                methods[(type, name, argCount)] = method;
            }
            return method;
        }

        public static void LogException(Exception e)
        {
            Log("exception: " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>
        /// The name is matched literally, so a name containing '/' is not followed as a path,
        /// whereas Unity's GameObject.Find reads it as a path down the hierarchy.
        /// </summary>
        internal static GameObject Find(string name)
        {
            return AllObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj))
                destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj, bool callbacks = true)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                foreach (GameObject g in Subtree(go).Reverse().ToList())
                    foreach (Component c in g.components.ToList())
                        DestroyComponent(c, callbacks);
                foreach (GameObject g in Subtree(go).ToList())
                    g.destroyed = true;
                if (go.transform.parentValue != null)
                    go.transform.parentValue.children.Remove(go.transform);
                else
                    go.sceneData.roots.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                DestroyComponent(c, callbacks);
                c.gameObject.components.Remove(c);
            }
            else
            {
                // A Transform also lands here and is only flagged destroyed while staying on its
                // object, whereas Unity refuses to destroy a Transform and logs an error.
                obj.destroyed = true;
            }
        }

        static void DestroyComponent(Component c, bool callbacks)
        {
            if (c is Behaviour b && callbacks && b.awoken)
            {
                Sleep(b);
                Send(b, "OnDestroy");
            }
            timers.RemoveAll(t => t.owner == c);
            c.destroyed = true;
        }

        internal static void Schedule(MonoBehaviour owner, float delay, Action action, bool invoke = false)
        {
            timers.Add(new Timer { owner = owner, due = Time + Math.Max(0, delay), frame = frame, action = action, invoke = invoke });
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            timers.RemoveAll(t => t.owner == owner && t.invoke);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            void Step()
            {
                bool more;
                try { more = routine.MoveNext(); }
                catch (Exception e) { LogException(e); return; }
                if (!more)
                    return;
                // Only WaitForSeconds delays the next step. Any other yielded value, including a
                // nested IEnumerator or Coroutine, resumes one frame later, while Unity waits for
                // a nested coroutine to finish first.
                Schedule(owner, routine.Current is WaitForSeconds wait ? wait.seconds : 0, Step);
            }
            Step();
        }

        /// <summary>Sends a message to every component of the object at the next frame (an animation event).</summary>
        internal static void SendNextFrame(GameObject go, string methodName)
        {
            timers.Add(new Timer { owner = null, due = Time, frame = frame, action = () =>
            {
                if (go)
                    foreach (Component c in go.components.ToList())
                        Send(c, methodName);
            } });
        }

        internal static void QueueSceneChange(Action change)
        {
            sceneQueue.Add(change);
        }

        internal static int BuildIndexOf(string nameOrPath)
        {
            for (int i = 0; i < buildList.Count; i++)
            {
                string path = buildList[i].path;
                if (path == nameOrPath || SceneData.LastPart(path) == nameOrPath)
                    return i;
            }
            return -1;
        }

        internal static void LoadScene(int index, LoadSceneMode mode)
        {
            if (index < 0 || index >= buildList.Count)
            {
                Debug.LogError("Scene with build index " + index + " couldn't be loaded: it is not in the build list");
                return;
            }
            QueueSceneChange(() => LoadSceneNow(index, mode));
        }

        static void LoadSceneNow(int index, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in scenes.ToList())
                    UnloadNow(old);
            }
            var scene = new SceneData { path = buildList[index].path, buildIndex = index };
            Log("scene: " + scene.path + (mode == LoadSceneMode.Additive ? " (additive)" : ""));
            building = scene;
            try { buildList[index].build(); }
            catch (Exception e) { LogException(e); }
            finally { building = null; }
            scene.loaded = true;
            scenes.Add(scene);
            if (mode == LoadSceneMode.Single || active == null)
                active = scene;
            foreach (GameObject go in scene.roots.ToList().SelectMany(Subtree).ToList())
                if (go.activeInHierarchy && !go.destroyed)
                    foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
                        Wake(b);
        }

        internal static void UnloadNow(SceneData scene)
        {
            if (!scenes.Contains(scene))
                return;
            foreach (GameObject root in scene.roots.ToList())
                DestroyNow(root);
            scene.loaded = false;
            scenes.Remove(scene);
            if (active == scene)
                active = scenes.LastOrDefault();
        }

        internal static void SetActive(SceneData scene)
        {
            active = scene;
        }

        internal static void Quit()
        {
            Log("quit");
            QuitRequested = true;
        }

        /// <summary>True while a frame at the same time would still do something.</summary>
        public static bool Pending
        {
            get
            {
                return sceneQueue.Count > 0 || destroyQueue.Count > 0
                    || timers.Any(t => t.due <= Time)
                    || Behaviours().Any(b => !b.started);
            }
        }

        /// <summary>The time of the next timer, or null when none is waiting.</summary>
        public static float? NextDue
        {
            get { return timers.Count == 0 ? (float?)null : timers.Min(t => t.due); }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
                .Where(b => b.enabled && b.awoken && !b.destroyed);
        }

        /// <summary>One frame: Start, Update, due timers and events, then destroys and scene changes.</summary>
        public static void Frame(float deltaTime)
        {
            Time += deltaTime;
            frame++;
            foreach (MonoBehaviour b in Behaviours().ToList())
            {
                if (b.destroyed || b.started)
                    continue;
                b.started = true;
                Send(b, "Start");
            }
            // Update is the only per-frame message sent; this loop never calls FixedUpdate or
            // LateUpdate, which Unity calls every frame.
            foreach (MonoBehaviour b in Behaviours().ToList())
                if (!b.destroyed)
                    Send(b, "Update");
            foreach (Timer t in timers.Where(t => t.due <= Time && t.frame < frame).OrderBy(t => t.due).ToList())
            {
                if (!timers.Remove(t))
                    continue;
                try { t.action(); }
                catch (Exception e) { LogException(e); }
            }
            foreach (Object o in destroyQueue.ToList())
                DestroyNow(o);
            destroyQueue.Clear();
            List<Action> changes = sceneQueue.ToList();
            sceneQueue.Clear();
            foreach (Action change in changes)
                change();
        }

        /// <summary>Deep copy of a GameObject with its children and components (Instantiate).</summary>
        internal static GameObject Instantiate(GameObject original, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            SceneData before = building;
            building = prefabs;
            GameObject copy;
            try { copy = CopyTree(original, null, map); }
            finally { building = before; }
            copy.name = original.name + "(Clone)";
            prefabs.roots.Remove(copy);
            SceneData target = before ?? active ?? keep;
            target.roots.Add(copy);
            MoveToScene(copy, target);
            foreach (var pair in map)
                if (pair.Key is Component from)
                    CopyFields(from, (Component)pair.Value, map);
            copy.transform.position = original.transform.position;
            if (Live(copy) && copy.activeInHierarchy)
                foreach (GameObject g in Subtree(copy).Where(g => g.activeInHierarchy).ToList())
                    foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                        Wake(b);
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.activeSelfValue = original.activeSelfValue;
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null)
                copy.transform.SetParent(parent, false);
            foreach (Component c in original.components.Skip(1))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in original.transform)
                CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Attributes.HasFlag(FieldAttributes.NotSerialized) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    // Outside the engine assembly, private fields are skipped even when marked
                    // SerializeField, whereas Unity's Instantiate copies such fields to the clone.
                    if (t.Assembly != engine && !f.IsPublic)
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is UnityEventBase e)
                return e.CopyWith(target => map.TryGetValue(target, out Object mapped) ? mapped : target);
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            // Lists, arrays of non-Object elements and serializable class instances come back as
            // the same reference, so the original and the clone share them; Unity's serialization
            // gives the clone its own copies.
            return value;
        }
    }
}
