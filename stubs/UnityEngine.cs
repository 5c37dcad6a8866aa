// Stand-in for the Unity engine, which these machines lack and no registry serves. It is not Unity:
// it renders nothing and solves no physics. It holds the members that the scripts in src/ call, and
// Engine, with which the example and the tests play the host's part: build the objects a scene would
// hold, step the frames, set pointer and tilt, deliver contacts with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other ? this == other : o == null && IsNull(this);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Removes the object, with its children, at the end of the step.</summary>
        public static void Destroy(Object obj)
        {
            if (obj) Engine.destroying.Add(obj);
        }

        /// <summary>
        /// Copies the object with its children and scripts; references that point inside the
        /// original point at their copies. The copy is named "name(Clone)" and starts next step.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = Engine.Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Object made in map.Values)
                if (made is Component c) Engine.Remap(c, map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        internal bool prefab;
        internal List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            Add(new RectTransform());
            Engine.objects.Add(this);
        }

        /// <summary>Every object's transform is a RectTransform here.</summary>
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default;
        }

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public Component AddComponent(Type type) => Add((Component)Activator.CreateInstance(type));

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>The first active object of the scene with that name, else null.</summary>
        public static GameObject Find(string name) =>
            Engine.objects.Find(o => o.name == name && Engine.InScene(o) && o.activeInHierarchy);

        /// <summary>Calls the method of that name, private too, on every script of the object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.Call(c, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Calls the method, private too, once its time comes, even while the object is inactive.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));

        /// <summary>Runs the routine to its first yield; it resumes on later steps.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine };
            if (c.Next()) Engine.coroutines.Add(c);
            return c;
        }

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.started = false;
            return c;
        }
    }

    /// <summary>Positions add up along the parents; rotation and scale are kept but not applied.</summary>
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Keeps the world position, as the engine does.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        public void Translate(Vector3 translation) => position = position + translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public Vector3 TransformPoint(float x, float y, float z) => position + new Vector3(x, y, z);

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        internal override Component CloneFor(GameObject owner)
        {
            var t = (Transform)base.CloneFor(owner);
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;

        internal bool Next()
        {
            if (!routine.MoveNext()) return false;
            resumeAt = Engine.now + (routine.Current is WaitForSeconds w ? w.seconds : 0);
            frame = Engine.frame;
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// The host's part, played by the example and the tests: a scene is the objects made since
    /// NewScene; Step advances the time and runs one frame.
    /// </summary>
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroying = new List<Object>();
        internal static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static double now;
        internal static int frame;
        /// <summary>Exceptions thrown by scripts; each is logged and the step goes on.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        public static void NewScene()
        {
            objects.Clear();
            destroying.Clear();
            invokes.Clear();
            coroutines.Clear();
            errors.Clear();
            now = 0;
            Time.time = Time.deltaTime = 0;
        }

        /// <summary>Takes the object and its children out of the scene: they do not run and are not
        /// found; Instantiate makes running copies of them.</summary>
        public static GameObject Prefab(GameObject root)
        {
            root.prefab = true;
            foreach (Transform child in root.transform.children) Prefab(child.gameObject);
            return root;
        }

        /// <summary>
        /// One frame: Start for scripts not yet started, then FixedUpdate and Update, on every enabled
        /// script whose object is active in the hierarchy; then animators, due Invokes and
        /// coroutines; then the objects destroyed during the step are removed.
        /// </summary>
        public static void Step(float seconds)
        {
            frame++;
            now += seconds;
            Time.time = (float)now;
            Time.deltaTime = seconds;
            var all = new List<Component>();
            foreach (GameObject o in objects.ToArray()) all.AddRange(o.components);
            foreach (Component c in all)
                if (c is MonoBehaviour m && !m.started && Runs(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            foreach (string method in new[] { "FixedUpdate", "Update" })
                foreach (Component c in all)
                    if (c is MonoBehaviour m && m.started && Runs(m)) Call(m, method);
            foreach (Component c in all)
                if (c is Animator a && Runs(a)) a.seconds += seconds;
            foreach (var due in invokes.FindAll(i => i.due <= now + 1e-6))
            {
                invokes.Remove(due);
                if (!due.owner.gameObject.destroyed) Call(due.owner, due.method);
            }
            foreach (Coroutine r in coroutines.ToArray())
            {
                if (r.owner.gameObject.destroyed) coroutines.Remove(r);
                else if (r.frame < frame && r.resumeAt <= now + 1e-6 && !Guarded(r.Next)) coroutines.Remove(r);
            }
            foreach (Object o in destroying.ToArray()) Remove(o);
            destroying.Clear();
        }

        internal static bool InScene(GameObject o) => !o.destroyed && !o.prefab;

        static bool Runs(Component c) => InScene(c.gameObject) && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

        static bool Guarded(Func<bool> next)
        {
            try { return next(); }
            catch (Exception e) { Log(e); return false; }
        }

        static void Log(Exception e)
        {
            errors.Add(e);
            Debug.Log(e);
        }

        internal static void Call(object target, string method, object arg = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }

        static void Remove(Object o)
        {
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
                return;
            }
            var go = (GameObject)o;
            go.transform.parentTransform?.children.Remove(go.transform);
            foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
            foreach (Component k in go.components) k.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.SetActive(source.activeSelf);
            go.components.Clear();
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component copy = c.CloneFor(go);
                go.components.Add(copy);
                map[c] = copy;
            }
            go.transform.parentTransform = parent;
            parent?.children.Add(go.transform);
            foreach (Transform child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        /// <summary>Points the copy's fields (arrays too) that refer inside the original at the copies.</summary>
        internal static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Object[] array && Array.Exists(array, e => e != null && map.ContainsKey(e)))
                    {
                        var copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] != null && map.TryGetValue(copy[i], out Object m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}
