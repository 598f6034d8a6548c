// Stand-in for the game engine's player loop. Not an engine member: the host's hook. RunFrame runs one
// frame of a given length as the engine would: a pending scene load, Start, FixedUpdate, triggers,
// Update, Invoke calls, coroutines, then the destruction of objects destroyed during the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static int deferDepth;
        static int frame;
        internal static double now;
        internal static string pendingScene;

        /// <summary>Every object, active or not, that has not been destroyed (for the host's commands).</summary>
        public static IEnumerable<GameObject> AllObjects { get { return objects.ToArray(); } }

        /// <summary>Runs one frame of the given length in seconds.</summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            now += seconds;
            Time.deltaTime = seconds;
            Time.time = (float)now;
            if (pendingScene != null) LoadPendingScene();

            foreach (MonoBehaviour mb in Behaviours())
                if (mb.live && !mb.started && !mb.destroyed) { mb.started = true; Call(mb, "Start", new object[0]); }
            // FixedUpdate runs exactly once per RunFrame, whatever the frame length. Unity runs it
            // zero or more times per frame on its fixed timestep.
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.live && mb.started && !mb.destroyed) Call(mb, "FixedUpdate", new object[0]);
            Physics.UpdateTriggers();
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.live && mb.started && !mb.destroyed) Call(mb, "Update", new object[0]);

            foreach (var invoke in invokes.ToArray())
            {
                if (invoke.due > now + 1e-6) continue;
                invokes.Remove(invoke);
                if (!invoke.owner.destroyed) Call(invoke.owner, invoke.method, new object[0]);
            }
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (c.steppedFrame < frame && Ready(c)) Step(c);
                if (c.done) coroutines.Remove(c);
            }
            foreach (var d in destroys.ToArray())
            {
                if (d.due > now + 1e-6) continue;
                destroys.Remove(d);
                DestroyNow(d.target);
            }
        }

        /// <summary>Sends OnApplicationPause to every script, as when the phone leaves or returns to the game.</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours())
                if (mb.gameObject.activeInHierarchy) Call(mb, "OnApplicationPause", new object[] { paused });
        }

        /// <summary>Destroys every object and clears the loop, for a fresh start (tests).</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) if (g.transform.parent is null) DestroyNow(g);
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            pendingScene = null;
            SceneManager.loadedScenes.Clear();
            SceneManager.activeScene = default(Scene);
            Physics.touching.Clear();
            AudioListener.volume = 1;
        }

        static MonoBehaviour[] Behaviours()
        {
            return objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void LoadPendingScene()
        {
            string sceneName = pendingScene;
            pendingScene = null;
            foreach (GameObject g in objects.ToArray())
                if (g.transform.parent is null && !g.keptOnLoad && !g.destroyed) DestroyNow(g);
            if (!SceneManager.loadedScenes.Contains(sceneName)) SceneManager.loadedScenes.Add(sceneName);
            // buildIndex here is the scene's position in the order of first loading, not its index
            // in the build settings as in Unity.
            SceneManager.activeScene = new Scene { name = sceneName, buildIndex = SceneManager.loadedScenes.IndexOf(sceneName) };
            // The scene's objects wake once all of them are built, as when the engine loads a scene.
            Deferred(() => SceneManager.RaiseSceneLoaded());
        }

        internal static void Deferred(Action build)
        {
            int first = objects.Count;
            deferDepth++;
            try { build(); }
            finally { deferDepth--; }
            if (deferDepth > 0) return;
            foreach (GameObject g in objects.Skip(first).ToArray())
                if (g.activeInHierarchy) g.components.ToList().ForEach(Activate);
        }

        internal static IEnumerable<GameObject> Subtree(GameObject root)
        {
            yield return root;
            foreach (Transform child in root.transform.children.ToArray())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        internal static void Activate(Component c)
        {
            if (deferDepth > 0 || !(c is MonoBehaviour mb) || mb.destroyed) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", new object[0]); }
            if (mb.enabled && !mb.live && mb.gameObject.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable", new object[0]); }
        }

        internal static void Deactivate(Component c)
        {
            if (c is MonoBehaviour mb && mb.live) { mb.live = false; Call(mb, "OnDisable", new object[0]); }
        }

        /// <summary>Calls a script's method by name, as the engine sends its messages; false when it has none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object[] args, bool convert = false)
        {
            MethodInfo method = Find(mb.GetType(), name, args.Length);
            if (method == null) return false;
            ParameterInfo[] parameters = method.GetParameters();
            if (convert)
                for (int i = 0; i < args.Length; i++)
                    if (args[i] is string s && parameters[i].ParameterType != typeof(string))
                        args[i] = parameters[i].ParameterType.IsEnum ? Enum.Parse(parameters[i].ParameterType, s)
                            : Convert.ChangeType(s, parameters[i].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                object result = method.Invoke(mb, args);
                // Any message method that returns an IEnumerator is started as a coroutine, Awake
                // and Update included. Unity does this only for Start and some event messages.
                if (result is IEnumerator routine) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        static MethodInfo Find(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argc);
            return methods[(type, name, argc)] = found;
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            invokes.Add((owner, method, now + time));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Step(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        static bool Ready(Coroutine c)
        {
            if (c.waitFor is WWW www) return www.isDone;
            return c.resumeAt <= now + 1e-6;
        }

        static void Step(Coroutine c)
        {
            c.steppedFrame = frame;
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            c.waitFor = c.routine.Current;
            c.resumeAt = c.waitFor is WaitForSeconds w ? now + w.seconds : now;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!(obj is null)) destroys.Add((obj, now + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (GameObject d in Subtree(g).Where(x => x.activeInHierarchy).ToList())
                    d.components.ToList().ForEach(Deactivate);
                // Scripts get OnDisable and are marked destroyed, but no OnDestroy is sent. Unity
                // calls OnDestroy on each awakened script of a destroyed object.
                foreach (GameObject d in Subtree(g).ToList())
                {
                    d.components.ForEach(c => c.destroyed = true);
                    d.destroyed = true;
                    objects.Remove(d);
                }
                if (!(g.transform.parent is null)) g.transform.parent.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                Deactivate(c);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original is GameObject g ? g : (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = null;
            Deferred(() =>
            {
                copy = Copy(source, null, map);
                foreach (Object o in map.Values)
                    if (o is Component c && !(c is Transform)) PointInside(c, map);
            });
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            // The copy takes the source's local position, rotation and scale. A child cloned to
            // the root therefore keeps its local values, whereas Unity's Instantiate puts such a
            // copy at the source's world position and rotation.
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in source.components.Where(x => !(x is Transform)))
            {
                Component cc = (Component)c.ShallowCopy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour mb) { mb.awoken = mb.started = mb.live = false; }
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        // Points the copy's references to objects inside the copied hierarchy at their copies.
        static void PointInside(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    if (value is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(c, mapped);
                    else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array copy = (Array)array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                }
        }
    }
}
