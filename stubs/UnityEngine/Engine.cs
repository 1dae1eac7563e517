// Stand-in for the Unity engine (plain: lets the code run, renders nothing): the frame loop, messages, coroutines, destroy, clone, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>A loaded scene: its name; its objects are the roots that point to it.</summary>
    internal sealed class SceneData
    {
        internal readonly string name;
        internal bool loaded = true;

        internal SceneData(string name)
        {
            this.name = name;
        }
    }

    /// <summary>
    /// The engine's state and its frame: Start for new scripts, Update, clips, coroutines, then
    /// (end of frame) destroys and scene loads.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingdestroy = new List<Object>();
        internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<string> buildorder = new List<string>();
        internal static readonly List<SceneData> scenes = new List<SceneData>();
        internal static readonly List<PendingLoad> pendingloads = new List<PendingLoad>();
        internal static readonly Stack<SceneData> building = new Stack<SceneData>();
        internal static SceneData ddolscene = new SceneData("DontDestroyOnLoad");
        internal static SceneData activescene;
        internal static GameObject constructingowner;
        internal static int deferlifecycle;
        internal static bool inframe;
        internal static bool endofframe;
        internal static int frame;
        internal static double time;
        /// <summary>
        /// The screen size is fixed at 1080 x 1920, and Reset puts it back, unless the host changes
        /// it; Unity reports the real screen instead.
        /// </summary>
        internal static int screenwidth = 1080;
        internal static int screenheight = 1920;
        internal static Touch[] touches = new Touch[0];
        internal static Vector3 mouseposition;
        internal static readonly List<Touch> queuedtouches = new List<Touch>();
        internal static readonly Dictionary<int, string> layernames = new Dictionary<int, string> { { 0, "Default" }, { 5, "UI" } };

        internal sealed class PendingLoad
        {
            internal string name;
            internal LoadSceneMode mode;
            internal AsyncOperation operation;
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects) go.destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Coroutine co in coroutines) co.done = true;
            foreach (SceneData s in scenes) s.loaded = false;
            objects.Clear();
            components.Clear();
            coroutines.Clear();
            pendingdestroy.Clear();
            pendingloads.Clear();
            scenes.Clear();
            building.Clear();
            ddolscene = new SceneData("DontDestroyOnLoad");
            activescene = null;
            deferlifecycle = 0;
            inframe = false;
            endofframe = false;
            frame = 0;
            time = 0.0;
            screenwidth = 1080;
            screenheight = 1920;
            touches = new Touch[0];
            mouseposition = Vector3.zero;
            queuedtouches.Clear();
        }

        // ---- frame ----

        internal static void StepFrame()
        {
            frame++;
            // Time moves by EngineHost.DeltaTime per frame, so frame 3 at a step of 0.02 gives
            // 0.06; Unity measures elapsed real time instead.
            time = frame * (double)EngineHost.DeltaTime;
            // Input comes only from touches the host queued since the last frame, and they last
            // for that one frame.
            touches = queuedtouches.ToArray();
            if (touches.Length > 0) mouseposition = touches[0].position;
            queuedtouches.Clear();
            inframe = true;
            try
            {
                Component[] all = components.ToArray();
                foreach (Component c in all)
                {
                    if (c is MonoBehaviour mb && !mb.destroyed && !mb.started && mb.enablecalled)
                    {
                        mb.started = true;
                        Send(mb, "Start");
                    }
                }
                foreach (Component c in all)
                {
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.started && mb.enablecalled) Send(mb, "Update");
                }
                foreach (Component c in components.ToArray())
                {
                    if (c is IClipOwner clip && !c.destroyed && ((Behaviour)c).isActiveAndEnabled) clip.Player.Tick(c.gameObject);
                }
                foreach (Coroutine co in coroutines.ToArray())
                {
                    if (co.done || co.laststep == frame) continue;
                    object w = co.waiting;
                    if (w is Coroutine) continue;
                    if (w is WaitForSeconds && time + 1e-7 < co.resumeat) continue;
                    if (w is AsyncOperation op && !op.isDone) continue;
                    Advance(co);
                }
            }
            finally
            {
                inframe = false;
            }
            EndOfFrame();
            touches = new Touch[0];
        }

        static void EndOfFrame()
        {
            endofframe = true;
            try
            {
                EndOfFrameWork();
            }
            finally
            {
                endofframe = false;
            }
        }

        static void EndOfFrameWork()
        {
            while (pendingdestroy.Count > 0 || pendingloads.Count > 0)
            {
                while (pendingdestroy.Count > 0)
                {
                    Object[] list = pendingdestroy.ToArray();
                    pendingdestroy.Clear();
                    foreach (Object o in list) DestroyNow(o);
                    Compact();
                }
                if (pendingloads.Count > 0)
                {
                    PendingLoad load = pendingloads[0];
                    pendingloads.RemoveAt(0);
                    LoadNow(load.name, load.mode);
                    if (load.operation != null) load.operation.done = true;
                }
            }
        }

        // ---- lifecycle ----

        /// <summary>Brings Awake / OnEnable / OnDisable of the object and its children in line with activity.</summary>
        internal static void Refresh(GameObject go)
        {
            if (deferlifecycle > 0 || go.destroyed) return;
            foreach (Component c in go.components.ToArray()) RefreshComponent(c);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void RefreshComponent(Component c)
        {
            if (deferlifecycle > 0 || !(c is MonoBehaviour mb) || mb.destroyed || mb.go == null) return;
            if (!mb.awoken && mb.go.activeInHierarchy)
            {
                mb.awoken = true;
                Send(mb, "Awake");
                if (mb.destroyed) return;
            }
            bool on = mb.awoken && mb.enabledvalue && mb.go.activeInHierarchy;
            if (on && !mb.enablecalled)
            {
                mb.enablecalled = true;
                Send(mb, "OnEnable");
            }
            else if (!on && mb.enablecalled)
            {
                mb.enablecalled = false;
                Send(mb, "OnDisable");
            }
            if (!mb.go.activeInHierarchy) mb.StopAllCoroutines();
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), MethodInfo> messagecache = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The most derived method of that name taking no argument (or the argument), private ones too.</summary>
        internal static MethodInfo FindMethod(Type type, string name, object arg, bool hasarg)
        {
            if (!hasarg && messagecache.TryGetValue((type, name), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo zero = null, one = null;
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0) zero = m;
                    else if (hasarg && ps.Length == 1 && Accepts(ps[0].ParameterType, arg)) one = m;
                }
                found = one ?? zero;
                if (found != null) break;
            }
            if (!hasarg) messagecache[(type, name)] = found;
            return found;
        }

        static bool Accepts(Type p, object arg)
        {
            if (arg == null) return !p.IsValueType || Nullable.GetUnderlyingType(p) != null;
            return p.IsInstanceOfType(arg);
        }

        /// <summary>Calls the message if the script has it; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg = null, bool hasarg = false)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg, hasarg);
            if (m == null) return false;
            object result;
            try
            {
                result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
                return true;
            }
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
            return true;
        }

        internal static void SendMessage(GameObject go, string name, object arg, bool hasarg, SendMessageOptions options)
        {
            if (go == null || go.destroyed || !go.activeInHierarchy) return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.destroyed && Send(mb, name, arg, hasarg)) received = true;
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + name + " has no receiver! (" + go.name + ")");
            }
        }

        internal static void LogException(Exception e)
        {
            EngineHost.Log.Add("Exception: " + e.GetType().Name + ": " + e.Message);
            Console.Error.WriteLine(e);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            if (routine == null) return null;
            if (mb.destroyed || mb.go == null || !mb.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine(mb, routine);
            mb.coroutines.Add(co);
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        /// <summary>Runs the coroutine up to its next wait (nested enumerators run inside it).</summary>
        static void Advance(Coroutine co)
        {
            co.laststep = frame;
            co.waiting = null;
            while (!co.done)
            {
                if (co.stack.Count == 0)
                {
                    Finish(co);
                    return;
                }
                IEnumerator top = co.stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    Remove(co);
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    continue;
                }
                object y = top.Current;
                switch (y)
                {
                    case Coroutine other:
                        if (other.done) continue;
                        co.waiting = other;
                        (other.waiters ?? (other.waiters = new List<Coroutine>())).Add(co);
                        return;
                    case WaitForSeconds wait:
                        co.waiting = wait;
                        co.resumeat = time + wait.seconds;
                        return;
                    case AsyncOperation op:
                        if (op.isDone) continue;
                        co.waiting = op;
                        return;
                    case IEnumerator nested:
                        co.stack.Push(nested);
                        continue;
                    // Any yielded value the cases above do not match, null or a WaitForEndOfFrame
                    // for example, resumes on the next stepped frame; Unity resumes a
                    // WaitForEndOfFrame at the end of the current frame.
                    default:
                        co.waiting = null;
                        return;
                }
            }
        }

        static void Finish(Coroutine co)
        {
            Remove(co);
            if (co.waiters == null) return;
            foreach (Coroutine w in co.waiters.ToArray())
            {
                if (!w.done && w.waiting == co) Advance(w);
            }
        }

        static void Remove(Coroutine co)
        {
            co.done = true;
            co.owner.coroutines.Remove(co);
            coroutines.Remove(co);
        }

        /// <summary>A stopped coroutine ends; one that waits for it keeps waiting.</summary>
        internal static void StopCoroutine(Coroutine co)
        {
            if (!co.done) Remove(co);
        }

        // ---- destroy ----

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            // Removed at the end of this frame (or, from host code, of the next stepped frame).
            pendingdestroy.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go) DestroyObject(go);
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyObject(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb) Unhook(mb);
            }
            foreach (Transform child in go.transform.children.ToArray()) DestroyObject(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            Transform p = go.transform.parenttr;
            if (p != null) p.children.Remove(go.transform);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb) Unhook(mb);
            c.destroyed = true;
            c.go.components.Remove(c);
        }

        static void Unhook(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (mb.enablecalled)
            {
                mb.enablecalled = false;
                Send(mb, "OnDisable");
            }
            mb.StopAllCoroutines();
            if (mb.awoken) Send(mb, "OnDestroy");
            mb.StopAllCoroutines();
        }

        internal static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        // ---- instantiate ----

        /// <summary>Copies the object's whole tree; with a parent, under it with the same local values.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original.CloneShallow();
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> pairs = new List<Component>();
            GameObject copy;
            deferlifecycle++;
            try
            {
                copy = CloneTree(source, map, pairs);
                copy.name = source.name + "(Clone)";
                foreach (Component c in pairs) CopyFields(c, (Component)map[c], map);
                if (parent != null) copy.transform.SetParent(parent, false);
            }
            finally
            {
                deferlifecycle--;
            }
            Refresh(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map, List<Component> pairs)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeself = source.activeself;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component nc = copy.AddComponentRaw(c.GetType());
                if (c is Behaviour b) ((Behaviour)nc).enabledvalue = b.enabledvalue;
                map[c] = nc;
                pairs.Add(c);
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map, pairs);
                cc.transform.parenttr = copy.transform;
                copy.transform.children.Add(cc.transform);
            }
            return copy;
        }

        /// <summary>
        /// Engine components: every field. Scripts: the serialized fields (public or
        /// [SerializeField]), lists, arrays and [Serializable] values copied, references into the
        /// copied tree pointed at the copies.
        /// </summary>
        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                bool engine = t.Namespace == "UnityEngine";
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (!engine && (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
                    f.SetValue(dst, CopyValue(f.GetValue(src), map, engine ? -1 : 0));
                }
            }
        }

        static object CopyValue(object value, Dictionary<object, object> map, int depth)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out object mapped) ? mapped : o;
            if (value is ClipPlayer player) return player.CopyClips();
            // Delegates are carried over, and one bound to a single object of the copied tree is
            // rebound to its copy; Unity does not serialize delegate fields, so its Instantiate
            // leaves them as the new component's constructor set them.
            if (value is Delegate d)
            {
                if (d.Target != null && map.TryGetValue(d.Target, out object target) && d.GetInvocationList().Length == 1)
                {
                    return Delegate.CreateDelegate(d.GetType(), target, d.Method);
                }
                return d;
            }
            if (depth < 0 || depth > 8) return value;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string) return value;
            if (value is Array arr)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(CopyValue(arr.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value) copy.Add(CopyValue(item, map, depth + 1));
                return copy;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace != "System")
            {
                object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
                for (Type k = t; k != null && k != typeof(object) && k != typeof(ValueType); k = k.BaseType)
                {
                    foreach (FieldInfo f in k.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                    }
                }
                return copy;
            }
            // Any other value is shared by the original and the copy, whereas Unity's Instantiate
            // gives the copy its own default for a field type it cannot serialize.
            return value;
        }

        // ---- scenes ----

        internal static SceneData SceneForNewObject()
        {
            if (building.Count > 0) return building.Peek();
            // Objects made before any scene load go into an unnamed scene made here, whereas Unity
            // always has an active scene at run time.
            if (activescene == null)
            {
                activescene = new SceneData("");
                scenes.Add(activescene);
            }
            return activescene;
        }

        /// <summary>False (with the engine's error) for a name no builder has.</summary>
        internal static bool RequestLoad(string name, LoadSceneMode mode, AsyncOperation op)
        {
            if (!builders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            // With no AsyncOperation and outside a frame, the scene loads inside this call;
            // Unity's LoadScene never completes within the call but loads the scene in the next
            // frame.
            if (op == null && !inframe && !endofframe)
            {
                LoadNow(name, mode);
                return true;
            }
            pendingloads.Add(new PendingLoad { name = name, mode = mode, operation = op });
            return true;
        }

        /// <summary>
        /// Single: the other scenes' objects go (not DontDestroyOnLoad ones). Then the builder
        /// runs (its exceptions reach the host); Awake / OnEnable come after it, so the fields it
        /// sets are there in Awake.
        /// </summary>
        internal static void LoadNow(string name, LoadSceneMode mode)
        {
            if (!builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject go in objects.ToArray())
                {
                    if (!go.destroyed && go.transform.parenttr == null && go.sceneData != ddolscene) DestroyObject(go);
                }
                Compact();
                foreach (SceneData s in scenes) s.loaded = false;
                scenes.Clear();
            }
            SceneData scene = new SceneData(name);
            scenes.Add(scene);
            if (mode == LoadSceneMode.Single || activescene == null || !activescene.loaded) activescene = scene;
            building.Push(scene);
            deferlifecycle++;
            try
            {
                build();
            }
            finally
            {
                deferlifecycle--;
                building.Pop();
            }
            if (deferlifecycle > 0) return;
            foreach (GameObject go in RootsOf(scene)) Refresh(go);
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parenttr == null) Refresh(go);
            }
        }

        internal static GameObject[] RootsOf(SceneData scene)
        {
            List<GameObject> roots = new List<GameObject>();
            if (scene == null) return roots.ToArray();
            foreach (GameObject go in objects)
            {
                if (!go.destroyed && go.transform.parenttr == null && go.sceneData == scene) roots.Add(go);
            }
            return roots.ToArray();
        }
    }
}
