// Stand-in for the Unity engine's scripting API (UnityEngine): only the part that the game's scripts
// call. The host's part that runs them (scenes, life cycle, frames) is in Engine.cs beside it.
// Nothing is drawn; physics only moves bodies by their velocity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only the object's own components are cloned, each member by member, and the clone has no
        /// parent and no children. Unity's Instantiate copies the whole hierarchy below the
        /// original.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject copy = (original as GameObject ?? (original as Component).gameObject).Copy(position, rotation);
            return (T)(original is GameObject ? copy : (Object)copy.transform);
        }

        /// <summary>
        /// The object leaves the scene at once and its children stay behind. Unity destroys at the
        /// end of the frame, takes the children with the object, and also destroys a component
        /// passed in, which this stub ignores.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
                Engine.Remove(gameObject);
        }

        /// <summary>
        /// Gives the bare name; Unity's Object.ToString adds the type in parentheses.
        /// </summary>
        public override string ToString() => name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Wake(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        internal GameObject Copy(Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(name + "(Clone)") { tag = tag, active = active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (Component component in components)
                copy.components.Add(component.CopyTo(copy));
            Engine.Wake(copy);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
                behaviour.awoken = behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

        /// <summary>
        /// Runs at once to the first yield. The engine then resumes it one step each frame whatever
        /// it yields, unlike Unity, where WaitForSeconds holds it for that many seconds.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine));
        }
    }

    // A child keeps its place and turn relative to its parent, so it moves and turns with it.
    public class Transform : Component
    {
        /// <summary>
        /// This is a plain field: setting it keeps the local place and turn, so the world position
        /// jumps. Unity's parent setter keeps the world position instead.
        /// </summary>
        public Transform parent;
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 up => rotation * new Vector3(0, 1, 0);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.magnitude > 0)
                rotation = Quaternion.LookRotation(direction);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

        public void Set(float newX, float newY, float newZ) { x = newX; y = newY; z = newZ; }

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        // The rotation whose forward is the given direction and whose up stays as near world up as it can.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Vector3 f = forward.normalized;
            Vector3 r = Vector3.Cross(new Vector3(0, 1, 0), f).normalized;
            if (r.magnitude == 0)
                r = new Vector3(1, 0, 0);
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 axis = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color red => new Color(1, 0, 0, 1);
        public static Color clear => new Color(0, 0, 0, 0);
        public static Color white => new Color(1, 1, 1, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Math.Clamp(t, 0, 1);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Only Escape exists, so the host's key command accepts no other key name; Unity's KeyCode
    /// lists every key.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);

        // Only the frame the key goes down: held now and not the frame before.
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key) && !Engine.keysBefore.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
    }

    // Kept in a plain text file (path), a line a key: its type, the key and the value, tab-separated.
    public static class PlayerPrefs
    {
        public static string path = "PlayerPrefs.txt";
        static Dictionary<string, object> store;

        static Dictionary<string, object> Store
        {
            get
            {
                if (store == null)
                {
                    store = new Dictionary<string, object>();
                    if (File.Exists(path))
                        foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(l => l.Length == 3))
                            store[line[1]] = line[0] == "int" ? int.Parse(line[2], CultureInfo.InvariantCulture)
                                : line[0] == "float" ? float.Parse(line[2], CultureInfo.InvariantCulture) : (object)line[2];
                }
                return store;
            }
        }

        public static int GetInt(string key) => Store.TryGetValue(key, out object value) && value is int i ? i : 0;
        public static float GetFloat(string key) => Store.TryGetValue(key, out object value) && value is float f ? f : 0;
        public static string GetString(string key) => Store.TryGetValue(key, out object value) && value is string s ? s : "";

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            store = new Dictionary<string, object>();
            File.Delete(path);
        }

        // Points the store at another file; it is read on the next Get or Set.
        public static void Open(string file)
        {
            path = file;
            store = null;
        }

        // The shop saves its gold every frame: the file is written only when a key's value or type changes.
        static void Set(string key, object value)
        {
            if (Store.TryGetValue(key, out object saved) && saved.Equals(value))
                return;
            store[key] = value;
            File.WriteAllLines(path, store.Select(p => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}",
                p.Value is int ? "int" : p.Value is float ? "float" : "string", p.Key, p.Value)));
        }
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;

        public static void LoadLevel(string name) => Engine.Request(Engine.IndexOf(name), name);
        public static void LoadLevel(int index) => Engine.Request(index, "" + index);

        public static AsyncOperation LoadLevelAsync(int index)
        {
            Engine.loading = new AsyncOperation { index = index };
            return Engine.loading;
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    public class AsyncOperation
    {
        public bool isDone;
        public float progress;
        internal int index;
    }

    public class Animator : Behaviour
    {
        internal readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();
        public string state = "";

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void Play(string stateName) => state = stateName;
    }

    public enum ForceMode { Impulse }

    // Mass 1: an impulse adds itself to the velocity, and each physics step moves the body by it.
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void MovePosition(Vector3 position) => transform.position = position;
        public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force;
        public void AddRelativeForce(Vector3 force, ForceMode mode) => velocity = velocity + transform.rotation * force;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        /// <summary>
        /// Only prints the clip's name: nothing is heard, and volume is never used.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip);
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Collider : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    // The scripts name this namespace but call nothing in it; scenes are loaded through Application.
    public static class SceneManager
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour
    {
    }
}
