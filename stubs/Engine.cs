// Stand-in for the Unity engine, not Unity itself: the frame loop, the MonoBehaviour messages,
// Instantiate and Destroy, Resources, and the few calls the host makes in the engine's place.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<string> screenshots = new List<string>();
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        static List<MonoBehaviour> live = new List<MonoBehaviour>();
        static Dictionary<string, MethodInfo> messages = new Dictionary<string, MethodInfo>();
        static double fixedTime;

        // Set by Application.Quit; the host ends.
        public static bool quit;

        // Every object in the scene, active or not, depth first.
        public static IEnumerable<GameObject> Scene() { return roots.ToArray().SelectMany(Tree); }

        public static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));
        }

        // A prefab asset under its Resources path: out of the scene, with no messages.
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            roots.Remove(prefab);
            prefab.asset = true;
            prefabs[path] = prefab;
            Refresh(prefab);
        }

        public static void FingerDown(Vector2 position) { Input.mousePosition = position; Input.held = Input.down = true; }
        public static void FingerMove(Vector2 position) { Input.mousePosition = position; }
        public static void FingerUp() { Input.held = false; Input.up = true; }

        // One frame: Start, FixedUpdate every 0.02 s of game time, Update, then the end of the frame.
        public static void Frame()
        {
            // Game time always steps by one frame's length, whatever time has really passed; in
            // Unity, Time.time follows the clock.
            Time.now += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
            foreach (MonoBehaviour mb in live.ToArray()) Start(mb);
            for (; fixedTime + 0.02 <= Time.now + 1e-9; fixedTime += 0.02)
                foreach (MonoBehaviour mb in live.ToArray()) if (mb.enabled) Send(mb, "FixedUpdate");
            foreach (MonoBehaviour mb in live.ToArray())
            {
                Start(mb);
                if (mb.enabled) Send(mb, "Update");
            }
            for (int i = 0; i < doomed.Count; i++)
            {
                GameObject go = doomed[i];
                if (go.destroyed) continue;
                foreach (GameObject g in Tree(go)) g.destroyed = true;
                Refresh(go);
                if (go.transform.parent == null) roots.Remove(go); else go.transform.parent.children.Remove(go.transform);
            }
            live.RemoveAll(mb => mb.gameObject.destroyed);
            doomed.Clear();
            foreach (string name in screenshots)
                File.WriteAllBytes(Path.Combine(Application.persistentDataPath, name), Png.Blank(Screen.width, Screen.height));
            screenshots.Clear();
            Input.down = Input.up = false;
        }

        static void Start(MonoBehaviour mb)
        {
            if (!mb.enabled || mb.started) return;
            mb.started = true;
            Send(mb, "Start");
        }

        // Awake and OnEnable when a behaviour first becomes active in the hierarchy, OnEnable and
        // OnDisable on later changes.
        internal static void Refresh(GameObject go)
        {
            foreach (GameObject g in Tree(go))
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    bool on = g.activeInHierarchy;
                    if (on == mb.enabled) continue;
                    mb.enabled = on;
                    if (on && !mb.awoken)
                    {
                        mb.awoken = true;
                        live.Add(mb);
                        Send(mb, "Awake");
                    }
                    Send(mb, on ? "OnEnable" : "OnDisable");
                }
        }

        static void Send(MonoBehaviour mb, string message)
        {
            string key = mb.GetType().FullName + "." + message;
            MethodInfo method;
            if (!messages.TryGetValue(key, out method))
                messages[key] = method = mb.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) Invoke(mb, method, null);
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        internal static void Invoke(object target, MethodInfo method, object[] args)
        {
            try { method.Invoke(target, args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
        }

        // Copies the whole hierarchy and each component; references inside it point at the copies.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                for (Type t = pair.Key.GetType(); t != typeof(Component) && t != typeof(GameObject); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized) f.SetValue(pair.Value, CopyValue(f.GetValue(pair.Key), map));
            copy.transform.parent = parent;
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(original.name, original.active);
            map[original] = go;
            foreach (Component c in original.components)
                map[c] = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            foreach (Transform child in original.transform.children)
            {
                Transform t = Copy(child.gameObject, map).transform;
                t._parent = go.transform;
                go.transform.children.Add(t);
            }
            return go;
        }

        internal static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object copy;
            if (value is Object && map.TryGetValue((Object)value, out copy)) return copy;
            if (value is UnityEvent) return ((UnityEvent)value).Copy(map);
            Array array = value as Array;
            if (array == null) return value;
            array = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++) array.SetValue(CopyValue(array.GetValue(i), map), i);
            return array;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        // A registered prefab, else a Sprite for <path>.png or a TextAsset for <path>.txt in the
        // Resources folder beside the build.
        public static Object Load(string path, Type systemTypeInstance)
        {
            Object prefab;
            if (Engine.prefabs.TryGetValue(path, out prefab) && systemTypeInstance.IsInstanceOfType(prefab)) return prefab;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (systemTypeInstance.IsAssignableFrom(typeof(Sprite)) && File.Exists(file + ".png"))
                return new Sprite { name = Path.GetFileName(path) };
            if (systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) && File.Exists(file + ".txt"))
                return new TextAsset(File.ReadAllText(file + ".txt")) { name = Path.GetFileName(path) };
            return null;
        }
    }
}
