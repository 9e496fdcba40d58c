// Stand-in for the Unity engine: the frame loop, and the host-side members that tests and the example call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine stand-in: run frames, give touches and keys, make prefabs,
    /// start a new scene or clear everything, and read what the game asked of the device.
    /// </summary>
    public static class EngineHost
    {
        /// <summary>
        /// Each frame advances time, swaps in the queued input, sends Start to behaviours not yet
        /// started, takes a physics step, then sends Update, steps due coroutines and sends
        /// LateUpdate before destroying what has come due; objects, pendingDestroy and frame are
        /// shared with the object classes.
        /// </summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> pendingDestroy = new HashSet<Object>();
        internal static int frame;
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>What the game asked of the device: "Application.Quit", "Handheld.Vibrate", "Application.OpenURL url", "LoadScene name".</summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>A GameObject outside the scene: it gets no messages and physics and tag searches skip it.</summary>
        public static GameObject Prefab(string name) => new GameObject(name) { isPrefab = true };

        /// <summary>The touches of the next frame.</summary>
        public static void Touches(params Touch[] touches) => Input.next = touches;

        /// <summary>A key that goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) => Input.nextKeys.Add(key);

        /// <summary>Runs count frames of deltaTime seconds each (scaled by Time.timeScale).</summary>
        public static void Frame(float deltaTime = 1f / 60f, int count = 1)
        {
            for (var i = 0; i < count; i++) RunFrame(deltaTime);
        }

        /// <summary>Destroys every object at once, as leaving a scene does; PlayerPrefs and time stay.</summary>
        public static void NewScene()
        {
            // Prefabs made by Prefab are in objects too, so they are destroyed here as well,
            // whereas Unity's prefab assets outlive a scene load.
            foreach (var o in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(o);
            pendingDestroy.Clear();
        }

        /// <summary>Clears everything between tests.</summary>
        public static void Reset()
        {
            NewScene();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.values.Clear();
            Calls.Clear();
            SceneManagement.SceneManager.active = default;
            Screen.Reset();
        }

        private static void RunFrame(float deltaTime)
        {
            frame++;
            Time.Advance(deltaTime);
            Input.BeginFrame();
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                if (!Runs(b) || b.started) continue;
                b.started = true;
                b.Send("Start");
            }
            // This is one physics step per frame whatever deltaTime is, whereas Unity steps
            // physics at its fixed timestep, zero or more times a frame.
            Physics2D.Step();
            foreach (var b in Behaviours()) if (Runs(b) && b.started) b.Send("Update");
            foreach (var c in Behaviours().SelectMany(b => b.coroutines).ToList())
                if (!c.done && c.owner.gameObject.live && Time.time >= c.resumeAt && frame >= c.resumeFrame) c.Step();
            foreach (var b in Behaviours()) if (Runs(b) && b.started) b.Send("LateUpdate");
            foreach (var o in pendingDestroy.Where(o => o.destroyAt <= Time.time).ToList())
            {
                pendingDestroy.Remove(o);
                DestroyNow(o);
            }
            Input.EndFrame();
        }

        private static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.live;

        private static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.live).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static MethodInfo Message(Type type, string name)
        {
            if (messages.TryGetValue((type, name), out var found)) return found;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(flags).FirstOrDefault(m => m.Name == name);
            return messages[(type, name)] = found;
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour b)) return;
            if (!b.awoken)
            {
                b.awoken = true;
                b.Send("Awake");
            }
            if (b.enabled && !b.destroyed) b.Send("OnEnable");
        }

        internal static void Enable(Behaviour behaviour, bool value)
        {
            if (value) Wake(behaviour);
            else (behaviour as MonoBehaviour)?.Send("OnDisable");
        }

        /// <summary>Sends the messages of a hierarchy that comes alive or stops being so.</summary>
        internal static void Activate(GameObject root, bool alive)
        {
            foreach (var component in root.components.ToList())
            {
                if (alive) Wake(component);
                else if (component is MonoBehaviour b)
                {
                    if (b.enabled) b.Send("OnDisable");
                    b.coroutines.Clear();
                }
            }
            foreach (var child in root.transform.children.ToList())
                if (child.gameObject.activeSelf) Activate(child.gameObject, alive);
        }

        private static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.live) Activate(go, false);
                go.transform.parent = null;
                MarkDestroyed(go);
            }
            else if (obj is Component component)
            {
                if (component is Behaviour b && b.enabled && component.gameObject.live) Enable(b, false);
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        /// <summary>Copies a GameObject with its children and components; references inside the copy point at the copy.</summary>
        internal static T Copy<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(source, null, map);
            foreach (var copy in map.Values.OfType<Component>())
                for (var t = copy.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(copy) is Object target && map.TryGetValue(target, out var inside))
                            field.SetValue(copy, inside);
            if (position.HasValue) root.transform.position = position.Value;
            if (rotation.HasValue) root.transform.rotation = rotation.Value;
            if (root.live) Activate(root, true);
            return (T)map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, where Unity adds "(Clone)" to the name of the
            // copied root.
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                copy.transform.parent = parent;
                copy.transform.localPosition = source.transform.localPosition;
                copy.transform.localRotation = source.transform.localRotation;
            }
            foreach (var component in source.components.Skip(1))
            {
                // MemberwiseClone copies every field, private ones too, and leaves list and array
                // fields shared with the original, where Unity copies only serialized fields into
                // new lists.
                var clone = (Component)component.Clone();
                clone.gameObject = copy;
                clone.destroyAt = float.NaN;
                if (clone is MonoBehaviour b)
                {
                    b.awoken = b.started = false;
                    b.coroutines = new List<Coroutine>();
                }
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (var child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
