// Stand-in for Unity's player loop: not the engine, just enough for the game's scripts to run. It
// keeps the objects of the loaded scene, sends the MonoBehaviour messages, runs coroutines, frames,
// deferred destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Engine
    {
        const float Epsilon = 1e-4f;
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int activeScene = -1, frame;
        internal static int? pendingScene;
        internal static bool quit;
        internal static event Action reset;

        static readonly List<Component> startQueue = new List<Component>();
        static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(int frame, float at, Action action)> timed = new List<(int, float, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly Assembly stubs = typeof(Engine).Assembly;
        static List<Component> awakeQueue;
        static int silent;

        internal static void Register(GameObject go) => objects.Add(go);

        internal static Component AddComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            InitFields(c);
            if (go.prefab) return c;
            components.Add(c);
            if (silent > 0) return c;
            if (awakeQueue != null) awakeQueue.Add(c);
            else if (go.activeInHierarchy) Wake(c);
            return c;
        }

        internal static IEnumerable<Component> Find(Type type) =>
            components.Where(c => !c.destroyed && type.IsInstanceOfType(c) && !c.owner.prefab && c.owner.activeInHierarchy).ToList();

        // What Unity's serializer gives a new component: empty events, arrays, lists, strings and
        // [Serializable] objects in its public and [SerializeField] fields.
        static void InitFields(Component c)
        {
            for (var t = c.GetType(); t.Assembly != stubs; t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                {
                    if (!Serialized(f) || f.IsInitOnly || f.GetValue(c) != null) continue;
                    var ft = f.FieldType;
                    object value = null;
                    if (ft == typeof(string)) value = "";
                    else if (ft.IsArray) value = Array.CreateInstance(ft.GetElementType(), 0);
                    else if (typeof(UnityEventBase).IsAssignableFrom(ft) || (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                             || (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft)))
                        value = Activator.CreateInstance(ft);
                    if (value != null) f.SetValue(c, value);
                }
        }

        static bool Serialized(FieldInfo f) =>
            (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsStatic;

        static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(Fields).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return messages[(type, name)] = m;
        }

        internal static void Send(Component c, string name, params object[] args)
        {
            var m = Message(c.GetType(), name);
            if (m == null) return;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c.destroyed || c.enabledCalled || !c.IsEnabled || !c.owner.activeInHierarchy) return;
            c.enabledCalled = true;
            Send(c, "OnEnable");
            if (!c.started && !c.startQueued) { c.startQueued = true; startQueue.Add(c); }
        }

        static void Sleep(Component c)
        {
            if (c.enabledCalled) { c.enabledCalled = false; Send(c, "OnDisable"); }
        }

        internal static void EnableChanged(Behaviour b)
        {
            if (b.enabled) Wake(b); else Sleep(b);
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (awakeQueue != null || go.prefab || silent > 0) return;
            bool active = go.activeInHierarchy;
            foreach (var c in go.components.ToList())
            {
                if (active) Wake(c);
                else { Sleep(c); if (c is MonoBehaviour m) StopCoroutines(m); }
            }
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf) ActiveChanged(child.gameObject);
        }

        internal static Object Instantiate(Object original)
        {
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            silent++;
            GameObject copy;
            try { copy = CloneTree(source, map); }
            finally { silent--; }
            copy.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, (Component)pair.Value, map);
            var created = copy.GetComponentsInChildrenAll();
            if (awakeQueue != null) awakeQueue.AddRange(created);
            else if (copy.activeInHierarchy) ActiveChanged(copy);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1)) map[c] = go.AddComponent(c.GetType());
            foreach (Transform child in source.transform)
            {
                var clone = CloneTree(child.gameObject, map).transform;
                clone.parentTransform = go.transform;
                go.transform.children.Add(clone);
            }
            return go;
        }

        // Serialized fields are copied; references into the copied hierarchy point to the copies.
        static void CopyFields(Component source, Component target, Dictionary<Object, Object> map)
        {
            for (var t = source.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(Fields))
                {
                    if (t == typeof(Transform) && (f.Name == "parentTransform" || f.Name == "children")) continue;
                    if (t.Assembly != stubs && !Serialized(f)) continue;
                    f.SetValue(target, Remap(f.GetValue(source), map));
                }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
            if (value is UnityEventBase e) return e.Clone();
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Lists, [Serializable] objects and arrays of non-Object elements come back as the
            // same instance, so the clone shares them with its source; Unity's Instantiate gives
            // the clone its own copies and also remaps Object references inside lists.
            return value;
        }

        static List<Component> GetComponentsInChildrenAll(this GameObject go)
        {
            var all = new List<Component>(go.components);
            foreach (Transform child in go.transform) all.AddRange(child.gameObject.GetComponentsInChildrenAll());
            return all;
        }

        internal static void MakePrefab(GameObject go)
        {
            go.prefab = true;
            foreach (var c in go.components) { components.Remove(c); awakeQueue?.Remove(c); startQueue.Remove(c); }
            objects.Remove(go);
            foreach (Transform child in go.transform) MakePrefab(child.gameObject);
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) foreach (var c in go.GetComponentsInChildrenAll()) Sleep(c);
                Kill(go);
                go.transform.parentTransform?.children.Remove(go.transform);
            }
            else if (obj is Component c)
            {
                // A Transform is destroyed here like any other component; Unity refuses with an
                // error and keeps it.
                Sleep(c);
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
                c.owner.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (c.awoken) Send(c, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (Transform child in go.transform) Kill(child.gameObject);
        }

        static void Compact()
        {
            objects.RemoveAll(o => o.destroyed);
            components.RemoveAll(c => c.destroyed);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines) if (co.owner == (object)owner) co.done = true;
        }

        static void Step(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { co.done = true; return; }
            int next = frame + 1;
            switch (co.routine.Current)
            {
                case WaitForSeconds w:
                    float at = Time.time + w.seconds;
                    co.ready = () => frame >= next && Time.time >= at - Epsilon;
                    break;
                case WaitForSecondsRealtime w:
                    float realAt = Time.realtimeSinceStartup + w.seconds;
                    co.ready = () => frame >= next && Time.realtimeSinceStartup >= realAt - Epsilon;
                    break;
                case Coroutine inner:
                    co.ready = () => frame >= next && inner.done;
                    break;
                // Any other yielded value, an IEnumerator included, only waits one frame here;
                // Unity runs a yielded IEnumerator as a nested coroutine and waits for it to
                // finish.
                default:
                    co.ready = () => frame >= next;
                    break;
            }
        }

        // Runs an action from the frame loop, seconds of scaled time from now, never before the next frame.
        internal static void Later(float seconds, Action action) => timed.Add((frame + 1, Time.time + seconds, action));

        static bool Runs(Component c) => !c.destroyed && c.started && c.IsEnabled && c.owner.activeInHierarchy;

        internal static void Frame(float seconds)
        {
            frame++;
            Time.Advance(seconds);
            Input.NextFrame();
            RunStarts();
            foreach (var c in components.ToList()) if (Runs(c)) Send(c, "Update");
            foreach (var item in timed.ToList())
                if (frame >= item.frame && Time.time >= item.at - Epsilon) { timed.Remove(item); Guard(item.action); }
            foreach (var co in coroutines.ToList())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (co.ready()) Step(co);
            }
            coroutines.RemoveAll(co => co.done);
            foreach (var c in components.ToList()) if (Runs(c)) Send(c, "LateUpdate");
            foreach (Camera cam in Find(typeof(Camera)))
                if (cam.enabled) foreach (var c in cam.gameObject.components.ToList()) if (c.IsEnabled) Send(c, "OnPostRender");
            var doomed = destroyQueue.ToList();
            destroyQueue.Clear();
            doomed.ForEach(DestroyNow);
            Compact();
            if (pendingScene is int scene) LoadNow(scene);
        }

        static void RunStarts()
        {
            bool progress = true;
            while (progress)
            {
                progress = false;
                foreach (var c in startQueue.ToList())
                {
                    if (!c.destroyed && !(c.IsEnabled && c.owner.activeInHierarchy)) continue;
                    startQueue.Remove(c);
                    c.startQueued = false;
                    if (c.destroyed) continue;
                    c.started = progress = true;
                    Send(c, "Start");
                }
            }
        }

        static void LoadNow(int index)
        {
            pendingScene = null;
            foreach (var go in objects.ToList())
                if (!go.destroyed && go.transform.parent is null && !go.kept) DestroyNow(go);
            Compact();
            activeScene = index;
            awakeQueue = new List<Component>();
            try { scenes[index].build(); }
            finally
            {
                var built = awakeQueue;
                awakeQueue = null;
                foreach (var c in built) if (!c.destroyed && !c.owner.prefab && c.owner.activeInHierarchy) Wake(c);
            }
        }

        internal static void Broadcast(string message, bool value)
        {
            foreach (var c in components.ToList()) if (c.awoken && !c.destroyed && c.IsEnabled && c.owner.activeInHierarchy) Send(c, message, value);
        }

        internal static void Reset()
        {
            foreach (var go in objects.ToList()) if (!go.destroyed && go.transform.parent is null) DestroyNow(go);
            objects.Clear();
            components.Clear();
            startQueue.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            timed.Clear();
            scenes.Clear();
            activeScene = -1;
            pendingScene = null;
            frame = 0;
            quit = false;
            reset?.Invoke();
        }
    }
}
