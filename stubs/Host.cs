// Stand-in for the Unity engine's player loop, not Unity itself: the host's part. It holds the
// scene, runs frames in Unity's order, finds messages by their exact name, copies prefabs, loads
// levels at the end of a frame and takes the input, clicks and physics events for the next frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;
using UnityEngine.Advertisements;
using Object = UnityEngine.Object;

namespace StandIn
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float at;
        }

        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Action> physicsEvents = new List<Action>();
        static int frame;

        // What builds each level's objects, by level name.
        public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();

        // The GUI controls drawn in the last frame, and the gizmo icons drawn.
        public static List<(string kind, string text, Rect rect)> Controls { get; private set; } = new List<(string, string, Rect)>();
        public static readonly List<(Vector3 center, string name)> Icons = new List<(Vector3, string)>();

        // The live, active objects of the scene.
        public static IEnumerable<GameObject> Objects => scene.Where(g => g && g.active).ToList();

        public static void Reset()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            scene.Clear();
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            physicsEvents.Clear();
            Levels.Clear();
            Controls.Clear();
            Icons.Clear();
            frame = 0;
            Time.time = Time.deltaTime = 0;
            Input.frameTouches.Clear();
            Input.axes.Clear();
            Input.keys.Clear();
            Input.buttonsHeld.Clear();
            Input.buttonsDown.Clear();
            Input.buttonsUp.Clear();
            Input.acceleration = Vector3.zero;
            GUI.click = null;
            GUI.drawn.Clear();
            GUI.skin = null;
            Screen.width = 800;
            Screen.height = 480;
            Application.pendingLevel = null;
            Application.loadedLevelName = "";
            Application.quitRequested = false;
            PlayerPrefs.DeleteAll();
            Advertisement.initialized = false;
            Advertisement.shown = 0;
        }

        // Builds a level's objects, as the engine does at start and after LoadLevel.
        public static void Load(string level)
        {
            Application.loadedLevelName = level;
            if (Levels.TryGetValue(level, out var build)) build();
        }

        // Takes an object and its children out of the scene, to serve as a prefab.
        public static GameObject Hold(GameObject prefab)
        {
            scene.Remove(prefab);
            foreach (var child in prefab.transform.children) Hold(child.gameObject);
            return prefab;
        }

        // Input and events for the next frame.
        public static void Axis(string name, float value) => Input.axes[name] = value;

        public static void Key(KeyCode key, bool held)
        {
            if (held) Input.keys.Add(key);
            else Input.keys.Remove(key);
        }

        // Down holds the button from the next frame on, up lets it go.
        public static void Button(string name, bool down)
        {
            (down ? Input.buttonsDown : Input.buttonsUp).Add(name);
            if (down) Input.buttonsHeld.Add(name);
            else Input.buttonsHeld.Remove(name);
        }

        public static void Touch(float x, float y, TouchPhase phase) =>
            Input.frameTouches.Add(new UnityEngine.Touch { position = new Vector2(x, y), phase = phase });

        // A GUI point, top-left origin.
        public static void Click(float x, float y) => GUI.click = new Vector2(x, y);

        public static void Trigger(GameObject receiver, Collider other, bool enter = true) =>
            physicsEvents.Add(() => Send(receiver, enter ? "OnTriggerEnter" : "OnTriggerExit", other, false));

        public static void Collide(GameObject receiver, Collision collision) =>
            physicsEvents.Add(() => Send(receiver, "OnCollisionEnter", collision, false));

        public static void DrawGizmos() => Each("OnDrawGizmos");

        public static void Run(int frames, float deltaTime = 0.02f)
        {
            for (var i = 0; i < frames; i++) Step(deltaTime);
        }

        // One frame, in Unity's order.
        public static void Step(float deltaTime = 0.02f)
        {
            frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var fresh = Behaviours().Where(b => !b.started).ToList();
            foreach (var b in fresh.Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (var b in fresh)
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator body) b.StartCoroutine(body);
            }
            Each("FixedUpdate");
            foreach (var body in Objects.SelectMany(g => g.components.OfType<Rigidbody>())) body.Move(deltaTime);
            var events = physicsEvents.ToList();
            physicsEvents.Clear();
            events.ForEach(e => e());
            foreach (var due in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(due);
                if (due.owner) Call(due.owner, due.method);
            }
            foreach (var r in routines.Where(r => r.frame < frame && r.at <= Time.time).ToList())
            {
                routines.Remove(r);
                Resume(r);
            }
            Each("Update");
            Each("LateUpdate");
            Each("OnGUI");
            Controls = GUI.drawn.ToList();
            GUI.drawn.Clear();
            GUI.click = null;
            foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(due);
                Kill(due.obj);
            }
            if (Application.pendingLevel is string level)
            {
                Application.pendingLevel = null;
                foreach (var g in scene.Where(g => !g.kept && g.transform.parent is null).ToList()) Kill(g);
                Load(level);
            }
            Input.frameTouches.Clear();
            Input.buttonsDown.Clear();
            Input.buttonsUp.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        static void Each(string message)
        {
            foreach (var b in Behaviours().Where(b => b.started)) Call(b, message);
        }

        // Runs a coroutine to its next yield.
        internal static void Resume(Routine r)
        {
            if (!r.owner || !r.body.MoveNext()) return;
            r.frame = frame;
            r.at = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            routines.Add(r);
        }

        // A message goes to every behaviour of the object (and of its parents, upwards).
        internal static void Send(GameObject target, string message, object value, bool upwards)
        {
            for (var t = target.transform; t is not null; t = upwards ? t.parent : null)
                foreach (var b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Call(b, message, value);
        }

        // Found by reflection by its exact name, public or not.
        static object Call(MonoBehaviour b, string message, params object[] args)
        {
            var method = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == message);
            if (method is null) return null;
            try
            {
                return method.Invoke(b, args.Take(method.GetParameters().Length).ToArray());
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        static void Kill(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj is not GameObject g) return;
            scene.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
        }

        // Instantiate: copies the object with its children and components into the scene; the
        // copy's references to the original's own objects point at the copy.
        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var root = Clone(original as GameObject ?? ((Component)original).gameObject, null, map);
            foreach (var c in map.Values.OfType<Component>().Where(c => c is not Transform))
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        if (value is Object o && map.TryGetValue(o, out var copy)) f.SetValue(c, copy);
                        else if (value is Object[] array)
                        {
                            var copies = (Object[])array.Clone();
                            for (var i = 0; i < copies.Length; i++)
                                if (copies[i] is not null && map.TryGetValue(copies[i], out var item)) copies[i] = item;
                            f.SetValue(c, copies);
                        }
                    }
            root.transform.position = position;
            root.transform.rotation = rotation;
            return map[original];
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Skip(1))
            {
                var k = (Component)c.Clone();
                k.go = copy;
                if (k is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }
    }
}
