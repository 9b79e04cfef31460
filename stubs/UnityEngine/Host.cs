// Stand-in for the Unity player: the stand-in's own host driver, which Unity does not have. It
// registers scene builders by index, loads a scene, runs frames (Start, Update, coroutines, OnGUI,
// rigidbody motion, then destroys and a pending level load) and delivers input. Physics contacts
// are not detected: a host or a test sends them with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static int level, pendingLevel = -1, frame;

        /// <summary>Exceptions thrown by scripts: Unity logs them and goes on with the frame.</summary>
        public static readonly List<Exception> errors = new List<Exception>();

        /// <summary>Set by Application.Quit: the host's loop ends after the frame.</summary>
        public static bool quit { get; internal set; }

        public static void RegisterScene(int index, Action builder) { scenes[index] = builder; }

        /// <summary>Takes a built object out of the scene as a template: nothing of it runs or is found.</summary>
        public static T Prefab<T>(T original) where T : Object
        {
            GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
            go.template = true;
            return original;
        }

        /// <summary>Loads scene index now: the builder makes it whole, then Awake and OnEnable run.</summary>
        public static void LoadLevel(int index)
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            coroutines.Clear();
            doomed.Clear();
            level = index;
            pendingLevel = -1;
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) Refresh(go);
        }

        /// <summary>A fresh start for a test: empty scene, time zero, no saved preferences, no input.</summary>
        public static void Reset()
        {
            LoadEmpty();
            errors.Clear();
            Time.now = Time.real = 0;
            Time.delta = 0;
            Time.timeScale = 1;
            frame = 0;
            level = 0;
            quit = false;
            PlayerPrefs.DeleteAll();
            Screen.width = 1280;
            Screen.height = 720;
            AudioListener.volume = 1;
            Tilt(0);
            Release();
            GUI.typed = null;
        }

        static void LoadEmpty()
        {
            scenes[-1] = () => { };
            LoadLevel(-1);
        }

        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            Time.delta = seconds * Time.timeScale;
            Time.now += Time.delta;
            Time.real += seconds;
            for (bool again = true; again;)
            {
                again = false;
                foreach (MonoBehaviour m in Running().Where(m => !m.started).ToArray())
                {
                    if (!IsRunning(m) || m.started) continue;
                    m.started = again = true;
                    Call(m, "Start");
                }
            }
            CallStarted("Update");
            foreach (Coroutine c in coroutines.ToArray())
                if (!c.done && frame >= c.frame && Time.now + 1e-6 >= c.until && (c.wait == null || c.wait.done)) Step(c);
            CallStarted("OnGUI");
            foreach (GameObject go in objects.ToArray())
            {
                Rigidbody rb = go.live && go.activeInHierarchy ? go.rigidbody : null;
                // In this stub a rigidbody only drifts by velocity times deltaTime, once a frame
                // after OnGUI, with no gravity, rotation or contacts. Unity instead steps physics
                // on its fixed timestep and applies gravity and collisions.
                if (rb) go.transform.position += rb.velocity * Time.deltaTime;
            }
            foreach (var d in doomed.ToArray())
            {
                if (d.Value > Time.now + 1e-6) continue;
                doomed.Remove(d);
                DestroyNow(d.Key);
            }
            if (pendingLevel >= 0) LoadLevel(pendingLevel);
        }

        /// <summary>Frames of the given length until that much unscaled time has passed.</summary>
        public static void Wait(float seconds, float frameLength = 0.02f)
        {
            for (int i = 0; i < Math.Round(seconds / frameLength) && !quit; i++) Frame(frameLength);
        }

        /// <summary>Any object at a name or "Parent/Child" path, inactive ones too.</summary>
        public static GameObject FindAny(string path) { return Find(path, true); }

        public static bool Click(GameObject go) { return Mouse(go, "OnMouseDown"); }
        public static bool Hover(GameObject go) { return Mouse(go, "OnMouseEnter"); }
        public static bool Leave(GameObject go) { return Mouse(go, "OnMouseExit"); }

        /// <summary>The keys typed into the text field on screen.</summary>
        public static void Type(string text) { GUI.typed = text ?? ""; }
        public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }
        public static void Touch(float x)
        {
            Input.mouseDown = true;
            Input.mousePosition = new Vector3(x, Screen.height / 2f, 0);
        }
        public static void Release() { Input.mouseDown = false; }

        static bool Mouse(GameObject go, string method)
        {
            if (!go || !go.live || !go.activeInHierarchy) return false;
            // In this stub the mouse events go straight to every script on the object, with no
            // collider or pointer test. Unity sends OnMouseDown, OnMouseEnter and OnMouseExit only
            // to an object whose collider is under the pointer.
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray()) Call(m, method);
            return true;
        }

        /// <summary>Calls the method on every started behaviour that is still running when its turn comes.</summary>
        static void CallStarted(string name)
        {
            foreach (MonoBehaviour m in Running().ToArray()) if (m.started && IsRunning(m)) Call(m, name);
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(IsRunning);
        }

        static bool IsRunning(MonoBehaviour m)
        {
            return !m.destroyed && m.enabled && m.go.live && m.go.activeInHierarchy;
        }

        internal static GameObject Find(string path, bool inactiveToo)
        {
            string[] parts = path.Split('/');
            return objects.FirstOrDefault(g => g.live && (inactiveToo || g.activeInHierarchy) && Matches(g.transform, parts));
        }

        static bool Matches(Transform t, string[] parts)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
                if (t == null || t.name != parts[i]) return false;
            return true;
        }

        internal static Type TypeNamed(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
        }

        /// <summary>Brings an object's behaviours and its children's in line with its activity.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building) return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray()) Sync(b);
            if (!go.live || !go.activeInHierarchy) coroutines.Where(c => c.owner.go == go).ToList().ForEach(Stop);
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        /// <summary>Awake when first live, OnEnable when it comes on.</summary>
        internal static void Sync(Behaviour b)
        {
            if (building || b.destroyed) return;
            var m = b as MonoBehaviour;
            if (m != null && !m.awoken && b.go.live && b.go.activeInHierarchy)
            {
                m.awoken = true;
                Call(m, "Awake");
            }
            bool on = b.enabled && !b.destroyed && b.go.live && b.go.activeInHierarchy;
            if (on == b.notified) return;
            b.notified = on;
            if (m != null && on) Call(m, "OnEnable");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more = false;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Log(e); }
            if (!more || c.done)
            {
                Stop(c);
                return;
            }
            object y = c.routine.Current;
            c.frame = frame + 1;
            c.until = y is WaitForSeconds w ? Time.now + w.seconds : 0;
            c.wait = y as Coroutine ?? (y is IEnumerator e2 ? StartCoroutine(c.owner, e2) : null);
        }

        static void Stop(Coroutine c)
        {
            c.done = true;
            coroutines.Remove(c);
        }

        internal static void Send(GameObject go, string name, object value, bool hasValue)
        {
            if (!go.live || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToArray())
            {
                MethodInfo method = (hasValue ? Method(m.GetType(), name, 1) : null) ?? Method(m.GetType(), name, 0);
                // In this stub a name with no matching method is skipped silently. Unity's
                // SendMessage by default logs an error when nothing receives the message.
                if (method != null) Invoke(m, method, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }

        internal static void Broadcast(GameObject go, string name)
        {
            Send(go, name, null, false);
            foreach (Transform child in go.transform.children.ToArray()) Broadcast(child.gameObject, name);
        }

        /// <summary>Calls a parameterless method found by name at any access level; an IEnumerator runs as a coroutine.</summary>
        static void Call(MonoBehaviour m, string name)
        {
            MethodInfo method = Method(m.GetType(), name, 0);
            if (method != null) Invoke(m, method, null);
        }

        static void Invoke(MonoBehaviour m, MethodInfo method, object[] args)
        {
            object result;
            try { result = method.Invoke(m, args); }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
                return;
            }
            if (result is IEnumerator routine) StartCoroutine(m, routine);
        }

        static void Log(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name;
            MethodInfo[] found;
            if (!methods.TryGetValue(key, out found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(mi => mi.Name == name));
                methods[key] = found = list.ToArray();
            }
            return found.FirstOrDefault(mi => mi.GetParameters().Length == parameters);
        }

        /// <summary>A copy of the object with its children and components, references inside it pointed at the copy.</summary>
        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = Clone(source, null, map);
            building = wasBuilding;
            foreach (MonoBehaviour m in map.Values.OfType<MonoBehaviour>()) Remap(m, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Refresh(copy);
            return map[original];
        }

        static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            if (parent != null) go.transform.parent = parent;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                Component k = c.Copy();
                k.go = go;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children.ToArray()) Clone(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(MonoBehaviour m, Dictionary<Object, Object> map)
        {
            for (Type t = m.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(m);
                    Object mapped;
                    if (v is Object o && map.TryGetValue(o, out mapped)) f.SetValue(m, mapped);
                    else if (v is Object[] array && array.Any(e => e != null && map.ContainsKey(e)))
                    {
                        var a = (Object[])array.Clone();
                        for (int i = 0; i < a.Length; i++) if (a[i] != null && map.TryGetValue(a[i], out mapped)) a[i] = mapped;
                        f.SetValue(m, a);
                    }
                }
        }

        internal static void ScheduleDestroy(Object o, float t)
        {
            doomed.Add(new KeyValuePair<Object, double>(o, Time.now + t));
        }

        static void DestroyNow(Object o)
        {
            var go = o as GameObject;
            if (go != null)
            {
                if (go.destroyed) return;
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                Kill(go);
                return;
            }
            var c = (Component)o;
            c.destroyed = true;
            c.go.components.Remove(c);
            coroutines.Where(k => k.owner == c).ToList().ForEach(Stop);
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            coroutines.Where(k => k.owner.go == go).ToList().ForEach(Stop);
            objects.Remove(go);
            foreach (Transform child in go.transform.children) Kill(child.gameObject);
        }
    }
}
