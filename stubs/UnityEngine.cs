// Stand-in for the Unity engine's core (namespace UnityEngine), not the engine: only the members that
// the game's scripts call. GameObjects form a hierarchy by name, and Engine is a small frame loop over
// simulated time that runs Awake, Start, Update, coroutines and Invoke as Unity runs a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Removes only a GameObject, with its children, and does so at once. Unity also
            // destroys a component passed here, and destroys after the current frame's updates.
            if (obj is GameObject go) Engine.objects.RemoveAll(o => o.transform.IsChildOf(go.transform));
        }

        /// <summary>
        /// Does nothing here. In Unity it keeps the object through scene loads, which never happen
        /// here.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.AwakePending();
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Awake runs now on an active object, else when it becomes active, as in Unity.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            Engine.AwakePending();
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 eulerAngles;

        public void SetParent(Transform parent, bool worldPositionStays) { this.parent = parent; }

        public bool IsChildOf(Transform parent)
        {
            for (var t = this; t != null; t = t.parent) if (t == parent) return true;
            return false;
        }

        // A path of child names such as "bg/CloseBtn"; inactive children are found too.
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                var under = found;
                found = Engine.objects.Select(o => o.transform).FirstOrDefault(t => t.parent == under && t.name == part);
                if (found == null) return null;
            }
            return found;
        }

        /// <summary>
        /// Angles add up without wrapping, unlike Unity, whose eulerAngles stay within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
        public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.routines.Add(coroutine);
            Engine.Step(coroutine);
            return coroutine;
        }

        public void Invoke(string methodName, float time) { StartCoroutine(Delayed(methodName, time)).invoked = methodName; }

        public void CancelInvoke(string methodName) { Engine.routines.RemoveAll(c => c.owner == this && c.invoked == methodName); }

        private IEnumerator Delayed(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string invoked;
        internal double wakeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation { }

    /// <summary>The stand-in's own entry, not Unity's: the host's frame loop, driven by the example and the tests.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        private static int frameCount;

        /// <summary>Runs frames of deltaTime simulated seconds until the given time has passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (double end = Time.time + seconds - deltaTime / 2; Time.time < end;) Frame(deltaTime);
        }

        /// <summary>An empty scene at time 0 with no saved PlayerPrefs, as a new install starts.</summary>
        public static void Reset()
        {
            objects.Clear();
            behaviours.Clear();
            routines.Clear();
            PlayerPrefs.prefs.Clear();
            Time.time = 0;
        }

        private static void Frame(float deltaTime)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Behaviours().Where(b => b.awoken && !b.started && Live(b)))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            foreach (var b in Behaviours().Where(b => b.started && Live(b))) Call(b, "Update");
            foreach (var c in routines.ToList())
            {
                if (c.frame < frameCount && c.wakeAt <= Time.time && routines.Contains(c) && objects.Contains(c.owner.gameObject)) Step(c);
            }
        }

        // Scripts are called in the order they were added, as the scene file lists them.
        private static List<MonoBehaviour> Behaviours() => behaviours.ToList();

        private static bool Live(MonoBehaviour b) => objects.Contains(b.gameObject) && b.gameObject.activeInHierarchy;

        internal static void AwakePending()
        {
            foreach (var b in Behaviours().Where(b => !b.awoken && Live(b)))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
        }

        // Resumes a coroutine: after WaitForSeconds once that time has passed, after anything else the next frame.
        internal static void Step(Coroutine c)
        {
            c.frame = frameCount;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { LogException(e); more = false; }
            if (!more) routines.Remove(c);
            else c.wakeAt = Time.time + (c.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        // Calls a script's method by name, private ones too; what it throws is logged and the loop goes on.
        internal static object Call(MonoBehaviour b, string methodName)
        {
            var method = b.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try { return method?.Invoke(b, null); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        private static void LogException(Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        internal static double time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine($"[{Time.time:0.00}s] {message}"); }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) { prefs[key] = value; }
    }

    public enum SystemLanguage { Chinese, English, Japanese, Russian, ChineseSimplified, Unknown }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    /// <summary>The device's state, read from this machine; a test sets what it must vary.</summary>
    public static class Application
    {
        public static SystemLanguage systemLanguage = Enum.TryParse(new CultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage language) ? language : SystemLanguage.Unknown;
        public static NetworkReachability internetReachability = NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string identifier = "com.DefaultCompany.ZTDZZ";

        // The store is a host program: the address it would open is logged.
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable fixed sizes, where Unity's Screen reports the device's size and can't be
        /// assigned.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>Reads Resources/name.txt beside the build output.</summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } as T : null;
        }
    }

    /// <summary>Reads its address (http, file:// or a plain path) for real; a read that fails throws, so the loop logs why.</summary>
    public class WWW
    {
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string text { get; }

        /// <summary>
        /// Reads at once in the constructor and throws on failure. Unity's WWW loads while a
        /// coroutine waits on it and reports failure in error.
        /// </summary>
        public WWW(string url) { text = Download(url); }

        internal static string Download(string url)
        {
            if (url.StartsWith("http")) return http.GetStringAsync(url).GetAwaiter().GetResult();
            return File.ReadAllText(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// Public properties are handled too, and private [SerializeField] fields are not. Unity's
        /// JsonUtility handles serialized fields only.
        /// </summary>
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
    }

    public class ScriptableObject : Object { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class AudioSource : Component { }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    /// <summary>The ad SDKs' Java side, a device and an ad service, can't run here: each call is logged and hands back an object.</summary>
    public class AndroidJavaObject
    {
        private readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public void Call(string methodName, params object[] args) { Debug.Log($"[Android] {className}.{methodName}({string.Join(", ", args)})"); }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)new AndroidJavaObject(className + "." + methodName);
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log($"[Android] {className}.{fieldName}");
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
