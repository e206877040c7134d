// Stand-in for the Unity engine's host part: the scenes in build order with the code that lays each
// one out, the life cycle as Unity runs it (Awake, Start, FixedUpdate, Update, Invoke, coroutines,
// OnTriggerEnter), held keys, pointer presses, UI clicks, and a printout of the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float step = 0.1f;
        public static bool quit;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static AsyncOperation loading;
        internal static int loaded = -1;
        static readonly List<(string name, Action layout)> scenes = new List<(string, Action)>();
        static int requested = -1;
        static bool laying;

        // A new run: no scenes, no objects, time at 0.
        public static void Reset()
        {
            scenes.Clear();
            Load(-1);
            keysBefore.Clear();
            loaded = -1;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
        }

        public static void AddScene(string name, Action layout) => scenes.Add((name, layout));

        // Replaces the scene's objects with a fresh layout of scene index, then wakes them.
        public static void Load(int index)
        {
            foreach (GameObject gameObject in objects)
                gameObject.destroyed = true;
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            keys.Clear();
            loading = null;
            requested = -1;
            if (index < 0)
                return;
            loaded = index;
            laying = true;
            scenes[index].layout();
            laying = false;
            Console.WriteLine("scene " + index + " " + scenes[index].name + " loaded");
            Wake(null);
        }

        public static GameObject Prefab(string name)
        {
            GameObject prefab = new GameObject(name);
            objects.Remove(prefab);
            return prefab;
        }

        // The scene's object of that name, active or not.
        public static GameObject Named(string name) => objects.FirstOrDefault(o => o.name == name);

        public static void Hold(KeyCode key) => keys.Add(key);

        public static void Frame()
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            StartPending();
            if (Time.timeScale > 0)
            {
                foreach (MonoBehaviour behaviour in Behaviours())
                    Call(behaviour, "FixedUpdate");
                foreach (Rigidbody body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody>()))
                    body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
                Call(behaviour, "Update");
            foreach (var invoke in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                if (!invoke.owner.gameObject.destroyed)
                    Call(invoke.owner, invoke.method);
            }
            bool ready = loading != null && loading.progress >= 0.9f;
            if (loading != null && !ready)
                loading.progress = Math.Min(0.9f, loading.progress + 0.45f);
            foreach (var coroutine in coroutines.ToList())
                if (!Alive(coroutine.owner) || !coroutine.routine.MoveNext())
                    coroutines.Remove(coroutine);
            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            keys.Clear();
            if (ready)
            {
                AsyncOperation done = loading;
                Load(done.index);
                done.progress = 1;
                done.isDone = true;
            }
            else if (requested >= 0)
                Load(requested);
            // What woke this frame starts before the screen is drawn.
            StartPending();
        }

        static void StartPending()
        {
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
        }

        // A UI button's click: METHOD with no argument or one (an int, a bool or else a string) on
        // the object's components, or on the object itself (SetActive).
        public static void Click(GameObject target, string method, string argument)
        {
            foreach (object receiver in target.components.Cast<object>().Append(target))
            {
                MethodInfo found = receiver.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                    .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (argument == null ? 0 : 1));
                if (found == null)
                    continue;
                Type type = argument == null ? null : found.GetParameters()[0].ParameterType;
                object value = type == typeof(int) ? int.Parse(argument) : type == typeof(bool) ? bool.Parse(argument) : (object)argument;
                Run(receiver, found, argument == null ? new object[0] : new[] { value });
                return;
            }
            Console.WriteLine("no " + method + " on " + target.name);
        }

        // Pointer down or up on an on-screen button.
        public static void Press(GameObject target, bool down)
        {
            foreach (Component component in target.components)
            {
                if (down && component is IPointerDownHandler pressed)
                    pressed.OnPointerDown(new PointerEventData());
                if (!down && component is IPointerUpHandler released)
                    released.OnPointerUp(new PointerEventData());
            }
        }

        // target enters a trigger: the collider of the scene's first active object with that tag.
        public static void Touch(GameObject target, string tag)
        {
            Collider other = objects.Where(o => o.tag == tag && o.activeInHierarchy).Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null);
            if (other == null)
            {
                Console.WriteLine("nothing tagged " + tag + " to touch");
                return;
            }
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Call(behaviour, "OnTriggerEnter", other);
        }

        // Prints the screen: the scene, then each active object with its text, image, button,
        // animation and particles, and where it stands and faces.
        public static void Show()
        {
            Console.WriteLine("== scene " + loaded + " " + scenes[loaded].name + ", time " + Time.time.ToString("F1", CultureInfo.InvariantCulture));
            foreach (GameObject gameObject in objects.Where(o => o.activeInHierarchy))
            {
                string line = "  " + gameObject.name;
                foreach (Component component in gameObject.components)
                {
                    if (component is Text text)
                        line += " text \"" + text.text + "\"" + (text.enabled ? "" : " (off)");
                    if (component is Image image)
                        line += " image " + (image.enabled ? "on " : "off ") + image.color + " fill " + image.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
                    if (component is Button button)
                        line += " button " + (button.enabled ? "on" : "off");
                    if (component is Animator animator && (animator.bools.Count > 0 || animator.state != ""))
                        line += " anim " + string.Join(" ", animator.bools.Select(p => p.Key + "=" + p.Value)) + (animator.state == "" ? "" : " state " + animator.state);
                    if (component is ParticleSystem particles && particles.isPlaying)
                        line += " particles playing";
                }
                Transform transform = gameObject.transform;
                if (transform.position.magnitude > 0 || !transform.rotation.Equals(Quaternion.identity))
                    line += " at " + transform.position + " facing " + transform.forward;
                Console.WriteLine(line);
            }
        }

        internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        internal static void Request(int index, string name)
        {
            if (index < 0 || index >= scenes.Count)
                Console.WriteLine("error: scene " + name + " is not in the build");
            else
                requested = index;
        }

        internal static void Remove(GameObject gameObject)
        {
            gameObject.destroyed = true;
            objects.Remove(gameObject);
        }

        // Awake on each component of root and the objects under it (of the whole scene where root
        // is null) that is active now and has not woken yet. A scene being laid out wakes at its end.
        internal static void Wake(GameObject root)
        {
            if (laying)
                return;
            foreach (GameObject gameObject in objects.Where(o => root == null || Under(o.transform, root.transform)).ToList())
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (!behaviour.awoken && Alive(behaviour))
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
        }

        static bool Under(Transform transform, Transform root) => transform != null && (transform == root || Under(transform.parent, root));

        static bool Alive(MonoBehaviour behaviour) => !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;

        // Evaluated as it goes, so that a behaviour switched off or destroyed earlier in the frame is passed over.
        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(b => b.awoken && b.enabled && Alive(b));

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            (Type, string) key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
                Run(behaviour, method, arguments);
        }

        // As in Unity, a script's exception is printed and the frame goes on.
        static void Run(object receiver, MethodInfo method, object[] arguments)
        {
            try
            {
                method.Invoke(method.IsStatic ? null : receiver, arguments);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("error: " + method.DeclaringType.Name + "." + method.Name + ": " + e.InnerException);
            }
        }
    }
}
