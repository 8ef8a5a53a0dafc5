// Stand-in for the Unity player loop: the stand-in's own addition. Holds every live object, sends
// the messages, runs frames (one fixed step each), invokes, coroutines and scene loads. The host
// registers scene builders by build index.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public double until; public long frame; }
        class Scheduled { public MonoBehaviour owner; public string method; public double due; public float repeat; }

        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<int, (string name, Action build)> builders = new Dictionary<int, (string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Scheduled> scheduled = new List<Scheduled>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly List<int> loadedScenes = new List<int>();
        static int building = -1;
        static long frame;

        public const float FrameTime = 0.02f;
        public static double Now { get { return frame * (double)FrameTime; } }
        public static KeyCode KeyDown { get; private set; }
        public static bool HasQuit { get; private set; }

        /// <summary>Called with every Text whose text changes: what the player sees.</summary>
        public static Action<UI.Text> TextChanged;

        public static void RegisterScene(int buildIndex, string name, Action build) { builders[buildIndex] = (name, build); }

        internal static string SceneName(int buildIndex) { return builders.TryGetValue(buildIndex, out var b) ? b.name : string.Empty; }

        /// <summary>Forgets every object, timer and loaded scene and the prefs read so far, as a
        /// restart of the app does; the saved prefs are read again from their file.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) Destroy(go);
            routines.Clear(); loads.Clear(); loadedScenes.Clear();
            frame = 0; KeyDown = KeyCode.None; HasQuit = false; building = -1;
            PlayerPrefs.Forget();
        }

        /// <summary>The phone's key, down for the next frame only.</summary>
        public static void PressKey(KeyCode key) { KeyDown = key; }

        public static void Quit()
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.gameObject.activeInHierarchy) Send(b, "OnApplicationQuit");
            PlayerPrefs.Save();
            HasQuit = true;
        }

        public static void RunFrames(int count) { for (int i = 0; i < count && !HasQuit; i++) Frame(); }

        public static void RunSeconds(float seconds) { RunFrames((int)Math.Round(seconds / FrameTime)); }

        public static void Frame()
        {
            frame++;
            foreach (AsyncOperation op in loads.ToArray()) Advance(op);
            foreach (MonoBehaviour b in behaviours.ToArray()) Live(b);
            // In this stub each Frame runs exactly one FixedUpdate and time advances a fixed 0.02;
            // Unity runs FixedUpdate on its own timestep, zero or several times per frame.
            foreach (MonoBehaviour b in behaviours.ToArray()) if (Live(b)) Send(b, "FixedUpdate");
            Resume(r => r.wait is WaitForFixedUpdate && r.frame < frame);
            foreach (MonoBehaviour b in behaviours.ToArray()) if (Live(b)) Send(b, "Update");
            foreach (Scheduled s in scheduled.ToArray()) Fire(s);
            Resume(r => r.wait is WaitForSeconds ? Now >= r.until - 1e-9
                : r.wait is AsyncOperation op ? op.isDone : !(r.wait is WaitForFixedUpdate) && r.frame < frame);
            foreach (MonoBehaviour b in behaviours.ToArray()) if (Live(b)) Send(b, "LateUpdate");
            KeyDown = KeyCode.None;
        }

        static bool Live(MonoBehaviour b)
        {
            if (b.destroyed || !b.awoken || !b.enabled || !b.gameObject.activeInHierarchy) return false;
            if (!b.started)
            {
                b.started = true;
                Send(b, "Start");
            }
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        // ---- messages

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(Members).FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        /// <summary>Calls a message by name, private ones too; as in Unity, an exception is logged
        /// and the frame goes on.</summary>
        public static void Send(Component target, string message, params object[] args)
        {
            MethodInfo method = Find(target.GetType(), message);
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        // ---- objects

        internal static void Register(GameObject go)
        {
            go.scene = building >= 0 ? building : loadedScenes.Count > 0 ? loadedScenes[0] : -1;
            objects.Add(go);
        }

        internal static void MoveToScene(GameObject go, int scene)
        {
            go.scene = scene;
            foreach (Transform child in go.transform.children) MoveToScene(child.gameObject, scene);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = go;
            if (component is RectTransform rect)
            {
                Transform old = go.transform;
                rect.localPosition = old.localPosition; rect.localRotation = old.localRotation; rect.localScale = old.localScale;
                foreach (Transform child in old.children.ToArray()) child.parent = rect;
                go.components[go.components.IndexOf(old)] = rect;
                go.transform = rect;
                rect.parent = old.parent;
                old.parent = null;
                return rect;
            }
            Serialize(component, 0);
            go.components.Add(component);
            if (component is MonoBehaviour b)
            {
                behaviours.Add(b);
                if (building < 0 && go.activeInHierarchy) Wake(b);
            }
            return component;
        }

        /// <summary>The fields Unity serializes: public or [SerializeField], neither static nor
        /// [NonSerialized], down to the engine's own base classes.</summary>
        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Members))
                    if (!f.IsNotSerialized && (f.IsPublic || f.GetCustomAttribute<SerializeField>() != null)) yield return f;
        }

        /// <summary>As Unity's serializer does: empty instances for null serialized fields whose type
        /// is a [Serializable] class or a List.</summary>
        static void Serialize(object target, int depth)
        {
            if (depth > 4) return;
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type ft = f.FieldType;
                bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
                if (!list && !(ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft != typeof(string) && !ft.IsArray)) continue;
                object value = list || ft.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(ft) : RuntimeHelpers.GetUninitializedObject(ft);
                if (!list) Serialize(value, depth + 1);
                f.SetValue(target, value);
            }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        static void Activate(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray()) Wake(b);
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activate(child.gameObject);
        }

        static void Deactivate(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                StopCoroutines(b);
                if (b.awoken && b.enabled) Send(b, "OnDisable");
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.active == value) return;
            bool was = go.activeInHierarchy;
            go.active = value;
            if (was == go.activeInHierarchy || building >= 0 || go.destroyed) return;
            if (value) Activate(go); else Deactivate(go);
        }

        internal static void SetEnabled(Behaviour b, bool value, ref bool field)
        {
            if (field == value) return;
            field = value;
            if (b is MonoBehaviour mb && mb.awoken && b.gameObject.activeInHierarchy)
                Send(mb, value ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Here a component is removed at once with no OnDisable, and nothing receives OnDestroy;
        /// Unity's Object.Destroy takes effect after the current Update loop and sends OnDisable
        /// and OnDestroy.
        /// </summary>
        public static void Destroy(Object target)
        {
            if (target is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour b) behaviours.Remove(b);
                return;
            }
            var go = (GameObject)target;
            if (go.destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            go.transform.parent = null;
            Release(go);
        }

        static void Release(GameObject go)
        {
            go.destroyed = true;
            objects.Remove(go);
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour b) behaviours.Remove(b);
            }
            scheduled.RemoveAll(s => s.owner.gameObject == go);
            foreach (Transform child in go.transform.children.ToArray()) Release(child.gameObject);
        }

        /// <summary>Clones a GameObject with its children and components (a shallow copy each).</summary>
        internal static Object Clone(Object original)
        {
            GameObject copy = Copy((GameObject)original, null);
            if (copy.activeSelf) Activate(copy);
            return copy;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            if (source.transform is RectTransform) copy.AddComponent<RectTransform>();
            if (parent != null) copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // Components are member-wise copies, so their references still point at the
                // source's objects. Unity's Instantiate copies serialized data and redirects
                // references within the cloned hierarchy to the new copies.
                var clone = (Component)c.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                clone.gameObject = copy;
                copy.components.Add(clone);
                if (clone is MonoBehaviour b) { b.awoken = b.started = false; behaviours.Add(b); }
            }
            foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, copy.transform);
            return copy;
        }

        // ---- invokes and coroutines

        internal static void Schedule(MonoBehaviour owner, string method, float time, float repeat)
        {
            scheduled.Add(new Scheduled { owner = owner, method = method, due = Now + time, repeat = repeat });
        }

        internal static void Cancel(MonoBehaviour owner, string method)
        {
            scheduled.RemoveAll(s => s.owner == owner && (method == null || s.method == method));
        }

        static void Fire(Scheduled s)
        {
            while (scheduled.Contains(s) && Now >= s.due - 1e-9)
            {
                if (s.repeat > 0) s.due += s.repeat; else scheduled.Remove(s);
                Send(s.owner, s.method);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
            return new Coroutine();
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            routines.RemoveAll(r => r.owner == owner);
        }

        static void Step(Routine r)
        {
            bool more;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more) { routines.Remove(r); return; }
            r.wait = r.body.Current;
            r.frame = frame;
            if (r.wait is WaitForSeconds w) r.until = Now + w.seconds;
        }

        static void Resume(Func<Routine, bool> due)
        {
            foreach (Routine r in routines.ToArray())
                if (routines.Contains(r) && due(r)) Step(r);
        }

        // ---- scenes

        internal static AsyncOperation Load(int buildIndex, bool additive)
        {
            var op = new AsyncOperation { sceneIndex = buildIndex, additive = additive };
            loads.Add(op);
            return op;
        }

        /// <summary>Progress climbs a tenth a frame and holds at 0.9 until activation is allowed;
        /// then the scene is built, its objects awake, and the operation is done.</summary>
        static void Advance(AsyncOperation op)
        {
            if (op.progress < 0.9f)
            {
                op.frames++;
                // In this stub progress climbs a tenth per frame whatever the scene, so a scene is
                // built on the tenth Frame after the load call at the earliest; in Unity progress
                // follows the real loading work.
                op.progress = Math.Min(0.9f, op.frames / 10f);
                return;
            }
            if (!op.allowSceneActivation) return;
            loads.Remove(op);
            if (!op.additive)
                foreach (int scene in loadedScenes.ToArray()) Unload(scene);
            building = op.sceneIndex;
            try
            {
                builders[op.sceneIndex].build();
            }
            finally
            {
                building = -1;
            }
            loadedScenes.Add(op.sceneIndex);
            foreach (GameObject go in objects.Where(o => o.scene == op.sceneIndex && o.transform.parent == null).ToArray())
                if (go.activeSelf) Activate(go);
            op.progress = 1f;
            op.isDone = true;
            SceneManager.RaiseLoaded(op.sceneIndex, op.additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
        }

        internal static void Unload(int buildIndex)
        {
            foreach (GameObject go in objects.Where(o => o.scene == buildIndex && o.transform.parent == null).ToArray())
                Destroy(go);
            loadedScenes.Remove(buildIndex);
            SceneManager.RaiseUnloaded(buildIndex);
        }

        /// <summary>The live objects, in creation order, for the host to look up by name.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }
    }
}
