// Stand-in for the game engine's core (namespace UnityEngine), which is not on these machines: only the
// members this project calls, behaving as the engine does where the code depends on it. EngineHost holds
// the host calls the engine does not have (scene, frames, scene loads, log, prefs file): only example/ and
// tests/ use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;
        public virtual string name { get => objectName; set => objectName = value; }
        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
        public static void Destroy(Object obj)
        {
            if (obj) EngineHost.destroyQueue.Add(obj);
        }
        public static void DestroyImmediate(Object obj)
        {
            if (obj) EngineHost.Remove(obj);
        }
        public static T FindObjectOfType<T>() where T : Object => EngineHost.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            EngineHost.roots.Add(transform);
            foreach (var type in components.Where(t => t != typeof(RectTransform))) AddComponent(type);
        }
        void Attach(Component component)
        {
            component.gameObject = this;
            component.bornFrame = Time.frameCount;
            components.Add(component);
        }
        public void SetActive(bool value) => active = value;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            Attach(component);
            return component;
        }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            return EngineHost.AllObjects().FirstOrDefault(g => g.activeInHierarchy && EngineHost.PathEndsWith(g.transform, parts));
        }
        public static GameObject FindGameObjectWithTag(string tag) => EngineHost.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
    }

    public class Component : Object
    {
        internal int bornFrame;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            EngineHost.Walk(transform).Where(g => includeInactive || g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        /// <summary>
        /// Positions here are stored per transform and are not relative to the parent, so moving a
        /// parent leaves its children where they were; in Unity the children move with it.
        /// </summary>
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform newParent)
        {
            (ReferenceEquals(parent, null) ? EngineHost.roots : parent.children).Remove(this);
            parent = newParent;
            (ReferenceEquals(parent, null) ? EngineHost.roots : parent.children).Add(this);
        }
        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(c => c.name == part);
                if (found == null) return null;
            }
            return found;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 offsetMin, offsetMax;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        public static void print(object message) => Debug.Log(message);
        public void Invoke(string methodName, float time) => EngineHost.invokes.Add((this, methodName, Time.time + time));
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            EngineHost.Step(coroutine);
            return coroutine;
        }
    }

    public class ScriptableObject : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Here Play marks the source as playing even when it is disabled or has no clip; Unity
        /// does not play a disabled source.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// Here PlayOneShot plays nothing and leaves isPlaying unchanged; Unity plays the clip on
        /// this source.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot) { }
    }

    public class Animator : Behaviour
    {
        /// <summary>Host only: the state last played.</summary>
        public string StateName { get; private set; }
        public void Play(string stateName) => StateName = stateName;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Func<bool> ready;
        internal bool endOfFrame;
    }
    public class YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
    public class AsyncOperation : YieldInstruction
    {
        internal string sceneName;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
        public override string ToString() => FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1);
        public static Color green => new Color(0, 1, 0);
        public override string ToString() => FormattableString.Invariant($"RGBA({r}, {g}, {b}, {a})");
    }

    public static class Mathf
    {
        /// <summary>
        /// Math.Clamp throws when min is greater than max; Unity's Mathf.Clamp returns a value
        /// without throwing.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time;
        public static int frameCount;
    }

    public static class Debug
    {
        public static void Log(object message) => EngineHost.Write(message?.ToString());
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 here; Unity reports the real screen's size.
        /// </summary>
        public static int width = 1920, height = 1080, sleepTimeout;
    }
    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// Settable here and NotReachable until something sets it; in Unity this is read-only and
        /// reports the device's network.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; }
    }
    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        internal static string file;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        public static void Save()
        {
            // Without a file set by LoadPrefs, Save does nothing here; Unity writes prefs to the
            // platform's own store, and also writes them when the application quits.
            if (file == null) return;
            using var stream = File.Create(file);
            using var json = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping });
            json.WriteStartObject();
            foreach (var pair in values)
            {
                json.WritePropertyName(pair.Key);
                if (pair.Value is string s) json.WriteStringValue(s);
                else if (pair.Value is float f) json.WriteRawValue(f.ToString("0.0######", CultureInfo.InvariantCulture));
                else json.WriteNumberValue((int)pair.Value);
            }
            json.WriteEndObject();
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var asset)) return asset;
            string folder = Path.GetDirectoryName(Path.Combine(AppContext.BaseDirectory, "Resources", path));
            // Any file found that is not JSON becomes an empty Sprite here, whatever its kind.
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            if (file.EndsWith(".json"))
            {
                string text = File.ReadAllText(file);
                string className = JsonDocument.Parse(text).RootElement.GetProperty("class").GetString();
                asset = (Object)JsonUtility.FromJson(text, AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).First(t => t != null));
            }
            else
            {
                asset = new Sprite();
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            return loaded[path] = asset;
        }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            IncludeFields = true,
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { PublicFieldsOnly } },
        };
        static void PublicFieldsOnly(JsonTypeInfo info)
        {
            if (info.Kind != JsonTypeInfoKind.Object) return;
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                if (!(info.Properties[i].AttributeProvider is FieldInfo field && field.IsPublic)) info.Properties.RemoveAt(i);
            }
        }
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) => JsonSerializer.Deserialize(json, type, options);
    }

    /// <summary>Host calls the engine does not have: the scene, the frame loop, scene loads, the log and the prefs file.</summary>
    public static class EngineHost
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static bool endOfFramePhase;
        static AsyncOperation sceneLoad;
        public static readonly List<string> Log = new List<string>();
        public static int Exceptions;
        /// <summary>The host's answer to a requested scene load, once its progress is up: true when it built that scene.</summary>
        public static Func<string, bool> LoadScene;

        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;
        public static IEnumerable<GameObject> AllObjects() => roots.ToList().SelectMany(Walk);
        internal static IEnumerable<GameObject> Walk(Transform t) => new[] { t.gameObject }.Concat(t.children.ToList().SelectMany(Walk));
        internal static bool PathEndsWith(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
            {
                if (t == null || t.name != parts[i]) return false;
            }
            return true;
        }
        internal static void Write(string line)
        {
            Log.Add(line);
            Console.Error.WriteLine(line);
        }

        public static void ClearScene()
        {
            foreach (var root in roots.ToList()) Remove(root.gameObject);
            invokes.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            sceneLoad = null;
        }

        /// <summary>Reads the prefs file (when it exists) and saves PlayerPrefs to it from now on.</summary>
        public static void LoadPrefs(string path)
        {
            PlayerPrefs.file = path;
            if (!File.Exists(path)) return;
            foreach (var p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
            {
                SetPref(p.Name, p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText(), p.Value.ValueKind == JsonValueKind.String);
            }
        }
        /// <summary>Sets a pref from text: a whole number is an int, a number with a point a float, anything else a string.</summary>
        public static void SetPref(string key, string text, bool isString = false)
        {
            if (!isString && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) PlayerPrefs.SetInt(key, i);
            else if (!isString && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) PlayerPrefs.SetFloat(key, f);
            else PlayerPrefs.SetString(key, text);
        }

        /// <summary>Calls a method by name on a script, as a message, a button or Invoke does: an exception goes to the log.</summary>
        public static void Send(Object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(target, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
        }
        static void LogException(Exception e)
        {
            Exceptions++;
            Write("Exception: " + e);
        }

        internal static AsyncOperation RequestScene(string name)
        {
            Write("Loading scene " + name);
            return sceneLoad = new AsyncOperation { sceneName = name };
        }

        /// <summary>Runs the frames of that much game time, 60 a second.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, frames = Math.Max(1, (int)Math.Ceiling(seconds * 60 - 0.001)); i < frames; i++) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.timeScale / 60f;
            // A script added during a frame gets its Awake only in a later frame here; Unity calls
            // Awake on a script added to an active object within AddComponent itself.
            var scripts = AllObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.bornFrame < Time.frameCount).ToList();
            foreach (var b in scripts.Where(b => !b.awoken && b && b.gameObject.activeInHierarchy))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var b in scripts.Where(b => b.awoken && !b.started && b && b.enabled && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in scripts.Where(b => b.started && b && b.enabled && b.gameObject.activeInHierarchy))
            {
                Send(b, "Update");
            }
            foreach (var call in invokes.Where(c => Due(c.due)).OrderBy(c => c.due).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            Resume(false);
            if (sceneLoad != null) sceneLoad.progress = Math.Min(0.9f, sceneLoad.progress + 0.9f / 60);
            endOfFramePhase = true;
            Resume(true);
            endOfFramePhase = false;
            foreach (var obj in destroyQueue.ToList()) Remove(obj);
            destroyQueue.Clear();
            if (sceneLoad != null && sceneLoad.progress >= 0.9f)
            {
                var load = sceneLoad;
                sceneLoad = null;
                if (LoadScene != null && LoadScene(load.sceneName))
                {
                    load.progress = 1f;
                    load.isDone = true;
                }
            }
        }

        internal static void Remove(Object obj)
        {
            if (obj is GameObject g)
            {
                if (!ReferenceEquals(g.transform.parent, null)) g.transform.SetParent(null);
                roots.Remove(g.transform);
                foreach (var child in Walk(g.transform))
                {
                    child.destroyed = true;
                    foreach (var c in child.components) c.destroyed = true;
                }
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        /// <summary>Game time has reached that moment (frames of 1/60 s in floats reach a whole second only nearly).</summary>
        static bool Due(float moment) => Time.time + 0.0001f >= moment;

        static void Resume(bool endOfFrame)
        {
            foreach (var c in coroutines.Where(c => c.endOfFrame == endOfFrame && c.ready()).ToList())
            {
                coroutines.Remove(c);
                Step(c);
            }
        }
        internal static void Step(Coroutine c)
        {
            if (!c.owner) return;
            try
            {
                if (!c.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            object wait = c.routine.Current;
            int frame = Time.frameCount;
            c.endOfFrame = wait is WaitForEndOfFrame;
            if (wait is WaitForSeconds w)
            {
                float due = Time.time + w.seconds;
                c.ready = () => Due(due);
            }
            else if (wait is AsyncOperation op) c.ready = () => op.isDone;
            else if (c.endOfFrame)
            {
                int at = endOfFramePhase ? frame + 1 : frame;
                c.ready = () => Time.frameCount >= at;
            }
            else c.ready = () => Time.frameCount > frame;
            coroutines.Add(c);
        }
    }
}
