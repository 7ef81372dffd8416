// Stand-in for the Unity engine's object model and frame loop: no rendering, no physics.
// It holds what the game's scripts call and runs their messages (Awake, OnEnable, Start,
// Update, LateUpdate, OnDisable), coroutines, Invoke and SendMessage the way the scripts rely on.
// The class Engine is the stand-in's own part, for the host (example/) and the tests alone.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        struct SceneEntry { public string name; public Action build; }

        class Invocation { public MonoBehaviour owner; public string method; public double at; }

        static readonly Dictionary<int, SceneEntry> scenes = new Dictionary<int, SceneEntry>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static List<GameObject> built;
        internal static readonly List<Object> doomed = new List<Object>();

        /// <summary>Every exception the engine caught and printed, for the tests to assert on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        public static bool QuitRequested { get; internal set; }
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }
        internal static Scene activeScene;
        internal static double time;

        public static void RegisterScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = new SceneEntry { name = name, build = build };
        }

        /// <summary>Loads a scene at once: what DontDestroyOnLoad did not keep goes, the scene is built, then woken.</summary>
        public static void LoadScene(int buildIndex)
        {
            SceneEntry scene = scenes[buildIndex];
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.kept) Object.DestroyNow(go);
            activeScene = new Scene(buildIndex, scene.name);
            built = new List<GameObject>();
            try { scene.build(); }
            catch (Exception e) { LogException(e); }
            List<GameObject> woken = built;
            built = null;
            foreach (GameObject go in woken)
                if (go.activeInHierarchy) foreach (MonoBehaviour b in go.Behaviours()) Wake(b);
        }

        /// <summary>Runs one frame of the given length.</summary>
        public static void Step(float seconds)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.Live && !b.startCalled) { b.startCalled = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.Live && b.startCalled) Call(b, "Update");
            foreach (Invocation inv in invokes.Where(i => i.at <= time).ToArray())
            {
                invokes.Remove(inv);
                if (inv.owner) Call(inv.owner, inv.method);
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.owner) coroutines.Remove(c);
                else if (c.Ready) MoveNext(c);
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.Live && b.startCalled) Call(b, "LateUpdate");
            foreach (Object obj in doomed.ToArray()) Object.DestroyNow(obj);
            doomed.Clear();
            foreach (AsyncOperation op in loads.ToArray())
            {
                if (op.progress < 0.9f) op.progress = Math.Min(0.9f, op.progress + 0.15f);
                else if (op.allowSceneActivation)
                {
                    loads.Remove(op);
                    LoadScene(op.scene);
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        /// <summary>Calls a method on every component of every active object that has it.</summary>
        public static void SendToAll(string method, object arg)
        {
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy) go.SendMessage(method, arg);
        }

        /// <summary>Prints an exception as the engine logs it and keeps it.</summary>
        public static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Exceptions.Add(e);
            string at = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message + " " + at);
        }

        /// <summary>Forgets every object, scene, prefs value and setting, as a new start of the program.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Object.DestroyNow(go);
            scenes.Clear(); doomed.Clear(); coroutines.Clear(); invokes.Clear(); loads.Clear(); Exceptions.Clear();
            QuitRequested = false;
            time = 0; Time.frameCount = 0; Time.timeScale = 1f; Time.deltaTime = 0f;
            activeScene = new Scene();
            Input.Reset();
            PlayerPrefs.UseFile(null);
            PlayerPrefs.DeleteAll();
            AudioListener.volume = 1f;
        }

        internal static void Add(GameObject go)
        {
            objects.Add(go);
            if (built != null) built.Add(go);
        }

        internal static void Remove(GameObject go) { objects.Remove(go); }

        internal static void Added(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            behaviours.Add(b);
            if (built == null && c.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void Removed(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (b == null) return;
            Sleep(b);
            behaviours.Remove(b);
        }

        internal static bool Building { get { return built != null; } }

        /// <summary>Awake once, then OnEnable, when a behaviour's object becomes active.</summary>
        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b && b.enabled && !b.onEnabled && b.gameObject.activeInHierarchy) { b.onEnabled = true; Call(b, "OnEnable"); }
        }

        internal static void Sleep(MonoBehaviour b)
        {
            if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable"); }
        }

        internal static MethodInfo Find(Type type, string name, int maxArgs)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name, maxArgs), out m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= maxArgs);
            methods[(type, name, maxArgs)] = m;
            return m;
        }

        /// <summary>Calls a message method if the behaviour has one; what it throws is logged.</summary>
        internal static void Call(MonoBehaviour b, string name, object arg = null, bool withArg = false)
        {
            MethodInfo m = Find(b.GetType(), name, withArg ? 1 : 0);
            if (m == null) return;
            try
            {
                ParameterInfo[] ps = m.GetParameters();
                object[] args = ps.Length == 0 ? null : new object[] { Convert(arg, ps[0].ParameterType) };
                IEnumerator routine = m.Invoke(b, args) as IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
            catch (Exception e) { LogException(e); }
        }

        static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            MoveNext(c);
            return c;
        }

        static void MoveNext(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) { coroutines.Remove(c); return; }
            c.resumeFrame = Time.frameCount + 1;
            c.resumeAt = 0;
            c.waitFor = c.routine.Current as AsyncOperation;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            if (wait != null) c.resumeAt = time + wait.seconds;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = time + delay });
        }

        internal static AsyncOperation LoadAsync(int buildIndex)
        {
            AsyncOperation op = new AsyncOperation { scene = buildIndex };
            loads.Add(op);
            return op;
        }
    }

    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static implicit operator bool(Object o) { return Alive(o); }
        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b)) return !Alive(a) && !Alive(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>As in Unity, the object goes at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            if (Alive(obj)) Engine.doomed.Add(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (!Alive(obj)) return;
            GameObject go = obj as GameObject;
            if (go != null) go.DestroyNow();
            Component c = obj as Component;
            if (c != null && !(c is Transform)) c.gameObject.RemoveComponent(c);
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.Objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>()).ToArray();
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity, which also clones from a component, a component given as original
            // throws InvalidCastException here. Copy can run Awake and OnEnable before the name,
            // position and rotation below are set, whereas Unity's Awake already sees the placed
            // clone.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform, so GetComponent<RectTransform>() finds one on any
            // object; in Unity only UI objects carry one.
            Transform t = new RectTransform();
            t.gameObject = this;
            components.Add(t);
            Engine.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy && !Engine.Building) Changed(activeInHierarchy);
        }

        void Changed(bool nowActive)
        {
            foreach (MonoBehaviour b in Behaviours())
                if (nowActive) Engine.Wake(b); else Engine.Sleep(b);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active) child.gameObject.Changed(nowActive);
        }

        internal IEnumerable<MonoBehaviour> Behaviours() { return components.OfType<MonoBehaviour>().ToArray(); }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            Engine.Added(c);
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            components.Remove(c);
            Engine.Removed(c);
        }

        /// <summary>The newest active object of that name.</summary>
        public static GameObject Find(string name)
        {
            // The name is compared whole, so "Parent/Child" matches only an object named exactly
            // that; Unity reads '/' as a path through the hierarchy.
            return Engine.Objects.LastOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        /// <summary>Calls the method on every behaviour of this object that has it, private ones too.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // Nothing here checks activeInHierarchy, and a missing receiver passes silently. Unity
            // sends nothing to inactive objects and by default logs an error when no behaviour has
            // the method.
            foreach (MonoBehaviour b in Behaviours())
                if (b) Engine.Call(b, methodName, value, true);
        }

        internal void DestroyNow()
        {
            foreach (Transform child in transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (Component c in components.ToArray())
            {
                // Destroying an object or a single component sends only OnDisable, through
                // Removed. OnDestroy is never sent here, unlike Unity, which calls it on each
                // behaviour it destroys.
                if (c is MonoBehaviour) Engine.Removed(c);
                c.destroyed = true;
            }
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.Remove(this);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active, kept = false };
            copy.components.Clear();
            foreach (Component c in components)
            {
                Component clone = c.CloneFor(copy);
                copy.components.Add(clone);
            }
            copy.transform.children = new List<Transform>();
            if (parent != null) copy.transform.Attach(parent);
            foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
            foreach (Component c in copy.components) Engine.Added(c);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

        internal virtual Component CloneFor(GameObject go)
        {
            Component c = (Component)MemberwiseClone();
            c.gameObject = go;
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null) { b.awoken = false; b.startCalled = false; b.onEnabled = false; }
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (b == null || !b.awoken) return;
                if (value) Engine.Wake(b); else Engine.Sleep(b);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, startCalled, onEnabled;
        internal bool Live { get { return !destroyed && awoken && enabled && gameObject.activeInHierarchy; } }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            // An unknown name leaves Find with null, so Invoke throws NullReferenceException;
            // Unity logs an error instead.
            return StartCoroutine((IEnumerator)Engine.Find(GetType(), methodName, 0).Invoke(this, null));
        }

        public void Invoke(string methodName, float time) { Engine.Invoke(this, methodName, time); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int resumeFrame;
        internal double resumeAt;
        internal AsyncOperation waitFor;

        /// <summary>
        /// Only a frame, a WaitForSeconds or an AsyncOperation is waited on. A yielded Coroutine
        /// lets its caller go on the next frame, where Unity waits until it ends. Step also keeps
        /// running coroutines whose object is inactive, where Unity stops them.
        /// </summary>
        internal bool Ready
        {
            get { return Time.frameCount >= resumeFrame && Engine.time >= resumeAt && (waitFor == null || waitFor.isDone); }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int scene;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // Only the world position is carried over to the new parent, and localRotation and
                // localScale stay as they were; Unity keeps the world rotation and scale as well.
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }

        internal void Attach(Transform newParent)
        {
            parentTransform = newParent;
            newParent.children.Add(this);
        }

        public Vector3 position
        {
            // The position is the sum of the parents' local positions, with no parent rotation or
            // scale applied. Example: a parent at (1,0,0) with scale 2 and a child at local
            // (1,0,0) gives (2,0,0) here, but (3,0,0) in Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }

        internal override Component CloneFor(GameObject go)
        {
            Transform t = (Transform)base.CloneFor(go);
            t.parentTransform = null;
            return t;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            // Disabled cameras count as well, since FindObjectsOfType ignores enabled; Unity
            // returns the first enabled camera tagged MainCamera.
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
        }

        /// <summary>A plain perspective projection, 60 degrees high, looking along the camera's forward.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float depth = Mathf.Max(p.z, 0.01f), half = 0.577f * depth, aspect = (float)Screen.width / Screen.height;
            return new Vector3(0.5f + 0.5f * p.x / (half * aspect), 0.5f + 0.5f * p.y / half, p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
    }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class Animator : Behaviour { }
    public class Animation : Behaviour { }
    public class GUIText : Behaviour { public string text = ""; public Color color = Color.white; }
    public class Sprite : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool mute;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, as no clip is timed; in Unity it turns false when a
        /// non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void PlayOneShot(AudioClip oneShot) { }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic { public Sprite sprite; public float fillAmount = 1f; }
    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.EventSystems
{
}
