// Stand-in for the Unity engine (UnityEngine), not Unity itself: the host side (the player loop,
// scene, prefabs, input, time and application state) as ../shared/STANDIN.md describes. See README.md.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// Unlike Unity's player loop, each call runs FixedUpdate exactly once, with no fixed
        /// timestep, then Update, then LateUpdate; before them, Start runs in the same call for
        /// each unstarted, active and enabled behaviour.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                if (!mb.destroyed && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (string phase in new[] { "FixedUpdate", "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Call(mb, phase);
                }
            }
            foreach (Animator anim in components.OfType<Animator>())
            {
                // normalizedTime grows by seconds times speed, as if every state lasted one
                // second; in Unity it is elapsed time divided by the clip's length.
                if (anim.isActiveAndEnabled) anim.normalizedTime += deltaTime * anim.speed;
            }
            foreach (KeyValuePair<Object, float> due in destroyQueue.Where(d => d.Value <= Time.time + 1e-4f).ToArray())
            {
                destroyQueue.Remove(due);
                if (due.Key != null) DestroyNow(due.Key);
            }
            Input.EndFrame();
        }

        public static void Reset()
        {
            objects.Clear();
            components.Clear();
            destroyQueue.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Input.Reset();
            Application.quitRequested = false;
            Application.loadedLevelName = null;
            Cursor.visible = true;
            Screen.lockCursor = false;
            MasterAudio.FiredEvents.Clear();
        }

        public static void Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go))
            {
                g.isPrefab = true;
                objects.Remove(g);
                components.RemoveAll(c => c.gameObject == g);
            }
        }

        internal static List<GameObject> Tree(GameObject root)
        {
            List<GameObject> tree = new List<GameObject> { root };
            foreach (Transform child in root.transform) tree.AddRange(Tree(child.gameObject));
            return tree;
        }

        internal static void Activate(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
            }
            if (IsEnabled(c)) Call(c, "OnEnable");
        }

        // Only a Behaviour can be switched off; other components count as enabled.
        internal static bool IsEnabled(Component c)
        {
            Behaviour behaviour = c as Behaviour;
            return behaviour == null || behaviour.enabled;
        }

        internal static void Call(Component target, string name, object argument = null)
        {
            if (!(target is MonoBehaviour)) return;
            string key = target.GetType().FullName + "." + name;
            MethodInfo method;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = target.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethods(Declared).FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void DestroyNow(Object obj)
        {
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                List<GameObject> tree = Tree(go);
                foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Retire(c);
                foreach (GameObject g in tree)
                {
                    g.destroyed = true;
                    objects.Remove(g);
                }
                if (!ReferenceEquals(go.transform.parent, null)) go.transform.parent.children.Remove(go.transform);
            }
            else if (component != null)
            {
                Retire(component);
                component.gameObject.components.Remove(component);
            }
            obj.destroyed = true;
        }

        static void Retire(Component c)
        {
            if (c.awoken && c.gameObject.activeInHierarchy && IsEnabled(c)) Call(c, "OnDisable");
            if (c.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
            components.Remove(c);
        }

        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component).ToArray())
            {
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                {
                    // Copies every field not marked NonSerialized, private ones included, whereas
                    // Unity's Instantiate copies only serialized fields, so a private field
                    // without SerializeField carries its value into the copy here but not in
                    // Unity.
                    foreach (FieldInfo field in t.GetFields(Declared).Where(f => !f.IsNotSerialized))
                    {
                        field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
                    }
                }
            }
            foreach (GameObject g in Tree(copy).Where(g => g.activeInHierarchy))
            {
                foreach (Component c in g.components.ToArray()) Activate(c);
            }
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.activeSelfValue = source.activeSelfValue;
            copy.tag = source.tag;
            copy.layer = source.layer;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                Component made = (Component)Activator.CreateInstance(c.GetType());
                made.gameObject = copy;
                copy.components.Add(made);
                components.Add(made);
                map[c] = made;
            }
            foreach (Transform child in source.transform) copy.transform.AttachCopy(CopyTree(child.gameObject, map).transform);
            return copy;
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object unityObject = value as Object;
            if (unityObject != null)
            {
                Object mapped;
                if (map.TryGetValue(unityObject, out mapped)) return mapped;
                Material material = value as Material;
                return material != null ? material.Copy() : value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            Type type = value == null ? null : value.GetType();
            if (type == null || type.IsValueType || type == typeof(string)) return value;
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (object item in (System.Collections.IList)value) list.Add(CopyValue(item, map));
                return list;
            }
            if (!type.IsSerializable || type.Namespace != null && type.Namespace.StartsWith("System")) return value;
            object made = RuntimeHelpers.GetUninitializedObject(type);
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Declared)) field.SetValue(made, CopyValue(field.GetValue(value), map));
            }
            return made;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None, Backspace, Tab, Return, Escape, Space,
        Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9
    }

    public static class Input
    {
        static readonly HashSet<string> buttons = new HashSet<string>(), buttonsDown = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
        static readonly bool[] mouse = new bool[3], mouseDown = new bool[3], mouseUp = new bool[3];

        public static Vector3 mousePosition { get; set; }

        public static void SetButton(string name, bool held)
        {
            if (held && buttons.Add(name)) buttonsDown.Add(name);
            if (!held) buttons.Remove(name);
        }

        public static void SetAxis(string name, float value) { axes[name] = value; }

        public static void SetKey(KeyCode key, bool held)
        {
            if (held && keys.Add(key)) keysDown.Add(key);
            if (!held) keys.Remove(key);
        }

        public static void SetMouseButton(int button, bool held)
        {
            if (held && !mouse[button]) mouseDown[button] = true;
            if (!held && mouse[button]) mouseUp[button] = true;
            mouse[button] = held;
        }

        public static bool GetButton(string name) { return buttons.Contains(name); }
        public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }

        public static float GetAxis(string name)
        {
            float value;
            // An axis that was never set gives 1 while a button of that name is held and 0
            // otherwise; Unity instead throws for an axis not defined in its input settings.
            return axes.TryGetValue(name, out value) ? value : buttons.Contains(name) ? 1f : 0f;
        }

        public static float GetAxisRaw(string name) { return GetAxis(name); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool GetKeyDown(string name)
        {
            bool digit = name.Length == 1 && char.IsDigit(name[0]);
            return GetKeyDown(digit ? KeyCode.Alpha0 + (name[0] - '0') : (KeyCode)Enum.Parse(typeof(KeyCode), name, true));
        }

        public static bool GetMouseButtonDown(int button) { return mouseDown[button]; }
        public static bool GetMouseButtonUp(int button) { return mouseUp[button]; }
        public static bool anyKeyDown { get { return keysDown.Count > 0 || buttonsDown.Count > 0 || mouseDown.Any(d => d); } }

        internal static void EndFrame()
        {
            buttonsDown.Clear();
            keysDown.Clear();
            for (int i = 0; i < 3; i++) mouseDown[i] = mouseUp[i] = false;
        }

        internal static void Reset()
        {
            EndFrame();
            buttons.Clear();
            axes.Clear();
            keys.Clear();
            for (int i = 0; i < 3; i++) mouse[i] = false;
            mousePosition = Vector3.zero;
        }
    }

    public static class Application
    {
        public static bool quitRequested { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        /// <summary>
        /// Quit and LoadLevel only record the request; unlike Unity, no scene changes and the
        /// program keeps running.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        public static void LoadLevel(string name) { loadedLevelName = name; }
    }

    public static class Screen
    {
        public static bool lockCursor { get; set; }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public struct LayerMask
    {
        static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        public static void SetLayerName(int layer, string name) { layers[name] = layer; }

        public static int NameToLayer(string layerName)
        {
            int layer;
            return layers.TryGetValue(layerName, out layer) ? layer : -1;
        }
    }
}
