// Stand-in for the Unity engine: objects, components, behaviours and their life cycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each GameObject keeps its components in a list whose first entry is its Transform and
    /// registers itself with EngineHost. Awake, OnEnable and OnDisable go through EngineHost as an
    /// object comes alive in the scene or stops being so. Destroy only queues the object, and ==
    /// treats a destroyed object as null, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool destroyed;
        internal float destroyAt = float.NaN;

        public virtual string name { get; set; }

        internal Object Clone() => (Object)MemberwiseClone();

        private static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes effect at the end of the frame, or t seconds of game time later.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (Dead(obj)) return;
            var at = Time.time + t;
            obj.destroyAt = float.IsNaN(obj.destroyAt) ? at : Math.Min(obj.destroyAt, at);
            EngineHost.pendingDestroy.Add(obj);
        }

        public static T Instantiate<T>(T original) where T : Object => EngineHost.Copy(original, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            EngineHost.Copy(original, position, rotation);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        private bool active = true;

        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            EngineHost.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => !destroyed && !transform.root.gameObject.isPrefab;
        internal bool live => inScene && activeInHierarchy;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (live) EngineHost.Wake(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            // As in the engine, a destroyed GameObject throws when it is still used.
            if (destroyed) throw new MissingReferenceException($"The GameObject '{name}' has been destroyed but you are still trying to access it.");
            if (value == active) return;
            var wasLive = live;
            active = value;
            if (wasLive != live) EngineHost.Activate(this, live);
        }

        /// <summary>
        /// A tag that was never defined gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.live);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (gameObject != null && gameObject.live) EngineHost.Enable(this, value);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>Runs the named method of this behaviour up to its first yield at once.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var method = EngineHost.Message(GetType(), methodName);
            return StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        /// <summary>
        /// The coroutine starts even on an inactive GameObject, where Unity refuses and logs an
        /// error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine, owner = this };
            coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        /// <summary>Calls a Unity message (a method found by name, private too) when the type has it.</summary>
        internal void Send(string message, params object[] args)
        {
            var method = EngineHost.Message(GetType(), message);
            try { method?.Invoke(this, args); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal int resumeFrame;
        internal bool done;

        internal void Step()
        {
            if (!routine.MoveNext()) { done = true; owner.coroutines.Remove(this); return; }
            // Only WaitForSeconds delays; any other yielded value, a Coroutine included, resumes
            // one frame later, whereas Unity waits for a yielded Coroutine to finish.
            resumeAt = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
            resumeFrame = EngineHost.frame + 1;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentTransform;
            set => SetParent(value);
        }

        internal Transform root => parentTransform == null ? this : parentTransform.root;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
            set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles => rotation.eulerAngles;

        internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);
        public Vector3 right => rotation * Vector3.right;
        public Vector3 forward => rotation * Vector3.forward;

        internal Vector3 TransformPoint(Vector3 point)
        {
            var local = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform == null ? local : parentTransform.TransformPoint(local);
        }

        internal Vector3 InverseTransformPoint(Vector3 point)
        {
            var local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
            var unrotated = Quaternion.Inverse(localRotation) * (local - localPosition);
            return new Vector3(unrotated.x / localScale.x, unrotated.y / localScale.y, unrotated.z / localScale.z);
        }

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform newParent)
        {
            // World scale is not kept, and no OnEnable or OnDisable is sent when the new parent
            // changes whether the object is active, unlike Unity's SetParent.
            var worldPosition = position;
            var worldRotation = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        /// <summary>Moves along this transform's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is ignored, so AddComponent adds nothing that is required, whereas Unity adds
        /// the required component too.
        /// </summary>
        public RequireComponent(Type type) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}
