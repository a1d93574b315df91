// Stand-in for the Unity engine's player loop: scenes built by builders the host registers per build
// index, frames of a fixed 1/60 s of simulated time, the lifecycle calls (Awake, OnEnable, Start,
// FixedUpdate on the engine's 0.02 s fixed step, Update, LateUpdate, OnDisable, OnDestroy), Invoke and
// coroutines. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        /// <summary>The engine's fixed step (Time.fixedDeltaTime, 0.02 s by default).</summary>
        public const float FixedStep = 0.02f;

        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeat;
            public bool cancelled;
        }

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double wakeAt;
            public int wakeFrame;
            public AsyncOperation waitFor;
        }

        private static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        private static readonly List<int> loaded = new List<int>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        private static readonly List<int> unloads = new List<int>();
        private static readonly List<Component> pending = new List<Component>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static bool building;

        internal static double now;
        internal static double fixedNow;
        internal static bool inFixedStep;
        internal static int frameCount;
        internal static int SceneForNewObjects;

        /// <summary>Exceptions thrown by the game's code; the engine logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void RegisterScene(int buildIndex, Action builder)
        {
            builders[buildIndex] = builder;
        }

        /// <summary>Loads a scene at once, as the engine does with the first scene of the build.</summary>
        public static void LoadScene(int buildIndex)
        {
            Build(buildIndex, LoadSceneMode.Single);
        }

        public static bool IsLoaded(int buildIndex)
        {
            return loaded.Contains(buildIndex);
        }

        /// <summary>Drops every object, timer, routine and pending load, and rereads PlayerPrefs: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            loaded.Clear();
            invocations.Clear();
            routines.Clear();
            loads.Clear();
            unloads.Clear();
            pending.Clear();
            Errors.Clear();
            building = false;
            now = 0;
            fixedNow = 0;
            frameCount = 0;
            SceneForNewObjects = 0;
            Input.Clear();
            PlayerPrefs.Forget();
        }

        /// <summary>The end of the program, as when the phone closes the app: PlayerPrefs are written.</summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
        }

        public static void PressKey(KeyCode key)
        {
            Input.down.Add(key);
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Frame();
        }

        public static void Frame()
        {
            now += FrameTime;
            frameCount++;
            foreach (AsyncOperation op in loads.ToList())
            {
                // Progress here follows no real work: it goes 0.3, 0.6, 0.9 over three frames and
                // the scene is built on the fourth frame at the earliest. In Unity, progress
                // follows the actual load.
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.3f);
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    Build(op.sceneIndex, op.mode);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
            foreach (int scene in unloads.ToList())
            {
                unloads.Remove(scene);
                foreach (GameObject go in objects.Where(o => o.scene == scene && o.transform.parent == null).ToList()) DestroyObject(go, true);
                loaded.Remove(scene);
            }
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            // As many fixed steps as fit in the time that passed; inside them Time.deltaTime is the step.
            inFixedStep = true;
            for (; fixedNow + FixedStep <= now + 1e-6; fixedNow += FixedStep)
                foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled) Call(mb, "FixedUpdate");
            inFixedStep = false;
            foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled && mb.started) Call(mb, "Update");
            RunInvokes();
            RunRoutines();
            foreach (MonoBehaviour mb in Live()) if (mb.isActiveAndEnabled && mb.started) Call(mb, "LateUpdate");
            Input.down.Clear();
        }

        public static IEnumerable<GameObject> Objects()
        {
            return objects.Where(o => !o.destroyed).ToList();
        }

        /// <summary>Every component of the loaded scenes, active or not.</summary>
        public static IEnumerable<Component> Components()
        {
            return Objects().SelectMany(o => o.components.ToList());
        }

        public static GameObject Find(string name)
        {
            return Objects().FirstOrDefault(o => o.name == name);
        }

        /// <summary>Calls a method by name on every active behaviour that has it, as SendMessage does.</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour mb in Live().Where(m => m.isActiveAndEnabled)) Call(mb, method, args);
        }

        /// <summary>Calls a method by name (public or not), logging what it throws as the engine does.</summary>
        public static object Call(object target, string method, params object[] args)
        {
            MethodInfo info = Method(target.GetType(), method, args.Length);
            if (info == null) return null;
            try
            {
                object result = info.Invoke(target, args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
                return result;
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        private static List<MonoBehaviour> Live()
        {
            return Components().OfType<MonoBehaviour>().ToList();
        }

        private static MethodInfo Method(Type type, string name, int argCount)
        {
            if (methods.TryGetValue((type, name + argCount), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
            methods[(type, name + argCount)] = found;
            return found;
        }

        private static void Build(int buildIndex, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in Objects().Where(o => o.transform.parent == null && !o.dontDestroy).ToList()) DestroyObject(go, true);
                loaded.Clear();
            }
            loaded.Add(buildIndex);
            int active = loaded[0];
            building = true;
            SceneForNewObjects = buildIndex;
            try
            {
                builders[buildIndex]();
            }
            finally
            {
                building = false;
                SceneForNewObjects = active;
            }
            List<Component> added = pending.ToList();
            pending.Clear();
            foreach (MonoBehaviour mb in added.OfType<MonoBehaviour>()) Wake(mb, false);
        }

        private static void Wake(MonoBehaviour mb, bool wasLive)
        {
            if (mb.destroyed || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (!wasLive && mb.isActiveAndEnabled) Call(mb, "OnEnable");
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                mb.awoken = false;
                mb.started = false;
            }
            InitSerializedFields(c, 0);
            if (building) pending.Add(c);
            else if (c is MonoBehaviour m) Wake(m, false);
        }

        /// <summary>
        /// As the engine deserializes a component: serialized fields of [Serializable] classes, lists,
        /// arrays and strings that are still null get an empty value.
        /// </summary>
        private static void InitSerializedFields(object target, int depth)
        {
            // Recursion ends past depth 4, so serializable fields nested deeper stay null, while
            // Unity's serializer goes down to a depth limit of 10.
            if (depth > 4) return;
            for (Type t = target.GetType(); t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    if (f.GetValue(target) != null) continue;
                    Type ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) value = Activator.CreateInstance(ft);
                    else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsSerializable && !typeof(Delegate).IsAssignableFrom(ft))
                    {
                        value = ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                            ? Activator.CreateInstance(ft, true)
                            : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(ft);
                        InitSerializedFields(value, depth + 1);
                    }
                    if (value != null) f.SetValue(target, value);
                }
            }
        }

        /// <summary>Runs a change of activity or parent, then OnEnable/OnDisable for every behaviour whose state changed.</summary>
        internal static void ChangeHierarchy(GameObject root, Action change)
        {
            List<MonoBehaviour> affected = Subtree(root).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            List<bool> before = affected.Select(b => b.isActiveAndEnabled).ToList();
            change();
            if (building) return;
            for (int i = 0; i < affected.Count; i++)
            {
                MonoBehaviour mb = affected[i];
                if (before[i] && !mb.isActiveAndEnabled) Call(mb, "OnDisable");
                else Wake(mb, before[i]);
            }
        }

        internal static void EnabledChanged(Behaviour b, bool wasLive)
        {
            if (building || !(b is MonoBehaviour mb) || !mb.awoken) return;
            if (wasLive && !mb.isActiveAndEnabled) Call(mb, "OnDisable");
            else Wake(mb, wasLive);
        }

        internal static void DestroyObject(GameObject go, bool callbacks)
        {
            if (go.destroyed) return;
            List<GameObject> all = Subtree(go).ToList();
            if (callbacks)
            {
                foreach (MonoBehaviour mb in all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                {
                    if (mb.isActiveAndEnabled) Call(mb, "OnDisable");
                    if (mb.awoken) Call(mb, "OnDestroy");
                }
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
        }

        internal static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.isActiveAndEnabled) Call(mb, "OnDisable");
                if (mb.awoken) Call(mb, "OnDestroy");
            }
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        private static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        internal static AsyncOperation LoadAsync(int buildIndex, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation { sceneIndex = buildIndex, mode = mode };
            loads.Add(op);
            return op;
        }

        internal static AsyncOperation UnloadAsync(int buildIndex)
        {
            unloads.Add(buildIndex);
            // The returned operation is already done, though the scene's objects are removed only
            // in the next Frame. In Unity, isDone turns true only once the unload has finished.
            return new AsyncOperation { sceneIndex = buildIndex, progress = 1f, isDone = true };
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = now + time, repeat = repeat });
        }

        internal static void CancelInvokes(MonoBehaviour target, string method)
        {
            foreach (Invocation i in invocations.Where(i => i.target == (object)target && (method == null || i.method == method))) i.cancelled = true;
            invocations.RemoveAll(i => i.cancelled);
        }

        private static void RunInvokes()
        {
            foreach (Invocation i in invocations.OrderBy(i => i.due).ToList())
            {
                if (i.cancelled || i.due > now + 1e-6) continue;
                if (i.target.destroyed)
                {
                    invocations.Remove(i);
                    continue;
                }
                if (i.repeat > 0) i.due += i.repeat;
                else invocations.Remove(i);
                // A method name that does not exist is skipped silently here, while Unity logs
                // that the Invoke could not be called.
                Call(i.target, i.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(r => r.owner == (object)owner);
        }

        private static void RunRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                    continue;
                }
                bool ready = r.waitFor != null ? r.waitFor.isDone : frameCount >= r.wakeFrame && now >= r.wakeAt - 1e-6;
                if (ready && !Step(r)) routines.Remove(r);
            }
        }

        private static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Errors.Add(e);
                Debug.LogError(e);
                return false;
            }
            object yielded = r.body.Current;
            r.waitFor = yielded as AsyncOperation;
            // WaitForSeconds counts the host's clock, which Time.timeScale does not change, while
            // Unity's waits scale with timeScale. Any other yielded value, a Coroutine or a nested
            // IEnumerator included, resumes on the next frame here. In Unity, such a value makes
            // the routine wait until the inner routine ends.
            r.wakeAt = yielded is WaitForSeconds w ? now + w.seconds : now;
            r.wakeFrame = frameCount + 1;
            return true;
        }
    }
}
