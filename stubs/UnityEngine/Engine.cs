// Stand-in for the Unity engine's player loop. Engine is not Unity API: it is the host's handle on
// the stand-in (frames, restart, prefabs, scenes, resources and device input), playing the part of
// the engine that runs the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        /// <summary>Makes an asset outside the scene: nothing in it runs until it is instantiated.</summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            return new GameObject(name, true, components);
        }

        /// <summary>Registers how the scene of that name is built, for SceneManager.LoadScene.</summary>
        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Registers an asset for Resources.Load.</summary>
        public static void AddResource(string path, Object asset) { resources[path] = asset; }

        /// <summary>The touches the device reports in the next frame.</summary>
        public static void SetTouches(params Touch[] touches) { Input.touches = touches; }

        /// <summary>The mouse as the device reports it from the next frame on.</summary>
        public static void SetMouse(Vector3 position, bool pressed)
        {
            Input.mousePosition = position;
            Input.pressed = pressed;
        }

        /// <summary>A blank placeholder sprite of the given size in world units.</summary>
        public static Sprite BlankSprite(float width, float height)
        {
            return new Sprite { name = "blank", bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0)) };
        }

        /// <summary>Runs one frame: Start, Update, coroutines, LateUpdate.</summary>
        public static void Frame(float deltaTime = 1f / 60f)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.BeginFrame();
            var behaviours = Live().ToList();
            foreach (var b in behaviours)
                if (IsLive(b) && !b.started)
                {
                    b.started = true;
                    Message(b, "Start", null);
                }
            foreach (var b in behaviours) if (IsLive(b) && b.started) Message(b, "Update", null);
            // Coroutines of a disabled script are not resumed here; in Unity, disabling the script
            // does not halt them, and only deactivating the game object or destroying the script
            // does.
            foreach (var b in behaviours)
                foreach (var co in b.coroutines.ToArray())
                    if (IsLive(b) && b.coroutines.Contains(co)) co.Resume();
            foreach (var b in behaviours) if (IsLive(b) && b.started) Message(b, "LateUpdate", null);
            Input.EndFrame();
        }

        /// <summary>Runs frames for the given simulated time.</summary>
        public static void Run(float seconds, float deltaTime = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1E-4f; t += deltaTime) Frame(deltaTime);
        }

        /// <summary>Ends the running game as a process exit would: every object, registry, unsaved pref and the clock go.</summary>
        public static void Restart()
        {
            Application.RaiseQuitting();
            foreach (var o in scene.ToArray())
            {
                foreach (var c in o.components) c.destroyed = true;
                o.destroyed = true;
            }
            scene.Clear();
            scenes.Clear();
            resources.Clear();
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
            Input.touches = new Touch[0];
            Input.pressed = Input.wasPressed = false;
            PlayerPrefs.values = null;
            SceneManagement.SceneManager.activeScene = "";
            EventSystems.EventSystem.current = null;
            Screen.SetResolution(1920, 1080, true);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return scene.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static bool IsLive(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Awaken(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Message(c, "Awake", null);
            }
            var b = c as Behaviour;
            if (b != null && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) b.SetLive(true);
        }

        /// <summary>Awakes and enables, or disables, the objects of the hierarchy whose activity changed.</summary>
        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            foreach (var o in root.Hierarchy())
            {
                if (o != root && !o.activeSelf) continue;
                foreach (var c in o.components.ToArray())
                {
                    if (nowActive) Awaken(c);
                    else if (c is Behaviour)
                    {
                        ((Behaviour)c).SetLive(false);
                        if (c is MonoBehaviour) ((MonoBehaviour)c).coroutines.Clear();
                    }
                }
            }
        }

        /// <summary>Calls the named method (public or not, with no or one parameter) if the component has it.</summary>
        internal static void Message(Component c, string name, object arg)
        {
            var type = c.GetType();
            string key = type.FullName + ":" + name;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (var t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            // Unity logs an exception from a script and carries on with the frame; here it is
            // rethrown to the host with its original stack, which ends the frame.
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    /// <summary>Copies objects as Instantiate does: serialized fields copied, references into the original re-pointed at the copy.</summary>
    static class Cloner
    {
        static readonly object Skip = new object();

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            var go = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyObject(go, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields(pair.Key, pair.Value, map, pair.Key.GetType().Assembly == typeof(Engine).Assembly);
            copy.name = go.name + "(Clone)";
            copy.SetAsset(false);
            copy.transform.SetParent(parent, false);
            // OnInstantiated is not a Unity message: each copied script receives it, with its
            // source component as the argument, before any Awake runs.
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour) Engine.Message((Component)pair.Value, "OnInstantiated", pair.Key);
            if (copy.activeInHierarchy) Engine.ActivationChanged(copy, true);
            return (T)map[original];
        }

        static GameObject CopyObject(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, true,
                source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.layer = source.layer;
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                if (c is Behaviour) ((Behaviour)cc).enabled = ((Behaviour)c).enabled;
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
                CopyObject(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static IEnumerable<FieldInfo> Fields(Type type, bool all)
        {
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (all || f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
                        yield return f;
        }

        /// <summary>The engine's own components keep their state; scripts keep what the editor serializes.</summary>
        static void CopyFields(object source, object target, Dictionary<Object, Object> map, bool engineType)
        {
            foreach (var f in Fields(source.GetType(), engineType))
            {
                object v = f.GetValue(source);
                if (engineType && v != null && !(v is Object) && !f.FieldType.IsValueType && !(v is string)) continue;
                object c = Copy(v, map);
                if (c != Skip) f.SetValue(target, c);
            }
        }

        static object Copy(object v, Dictionary<Object, Object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            var o = v as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            var type = v.GetType();
            if (type.IsValueType)
            {
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object c = Copy(f.GetValue(v), map);
                    if (c != Skip) f.SetValue(v, c);
                }
                return v;
            }
            if (type.IsArray)
            {
                var a = (Array)v;
                var copy = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Copy(a.GetValue(i), map), i);
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)v) list.Add(Copy(item, map));
                return list;
            }
            if (type.Assembly == typeof(Engine).Assembly) return v;
            if (!type.IsDefined(typeof(SerializableAttribute), false) || typeof(Delegate).IsAssignableFrom(type)) return Skip;
            var target = Activator.CreateInstance(type, true);
            CopyFields(v, target, map, false);
            return target;
        }
    }
}
