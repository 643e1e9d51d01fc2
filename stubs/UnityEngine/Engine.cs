// Stand-in for the Unity player loop and scene manager; only the host (example/, tests/) calls its public members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Builds the named scene's objects; false for an unknown scene.</summary>
        public static Func<string, bool> SceneBuilder;
        public static string ResourcesPath = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
        public static bool QuitRequested;
        /// <summary>Exceptions thrown by scripts; like Unity, the loop logs them and goes on.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float repeat;
        }

        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
        static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
        static List<Component> s_Deferred;
        static string s_PendingLevel;
        static HashSet<Renderer> s_Visible = new HashSet<Renderer>();
        static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();

        internal static void Register(GameObject go) { s_Objects.Add(go); }

        internal static IEnumerable<GameObject> AllObjects() { return s_Objects.ToArray(); }

        public static List<GameObject> Roots
        {
            get { return s_Objects.FindAll(go => go.transform.parent == null && !go.m_Destroyed); }
        }

        public static List<T> FindAll<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
            }
            return list;
        }

        #region Messages
        internal static MethodInfo FindMethod(Type type, string name, object arg)
        {
            string key = type.FullName + ":" + name + ":" + (arg == null ? "" : arg.GetType().FullName);
            MethodInfo found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && arg != null && ps[0].ParameterType.IsInstanceOfType(arg)) { found = m; break; }
                    if (ps.Length == 0 && found == null) found = m;
                    if (ps.Length == 1 && arg == null && found == null && !ps[0].ParameterType.IsValueType) found = m;
                }
                if (found != null) break;
            }
            s_Methods[key] = found;
            return found;
        }

        internal static object Call(MonoBehaviour target, MethodInfo m, object[] args)
        {
            try
            {
                if (m.GetParameters().Length == 1 && args == null) args = new object[] { null };
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException ?? e);
            }
            return null;
        }

        internal static void Report(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = FindMethod(mb.GetType(), message, null);
            if (m != null && m.GetParameters().Length == 0) Call(mb, m, null);
        }
        #endregion

        #region Life cycle
        /// <summary>Awake and OnEnable of a component that just became part of an active scene object.</summary>
        internal static void Awaken(Component c)
        {
            if (s_Deferred != null) { s_Deferred.Add(c); return; }
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || c.m_Destroyed || !c.gameObject.activeInHierarchy) return;
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Send(mb, "Awake");
            }
            if (mb.enabled && !mb.m_Destroyed && mb.gameObject.activeInHierarchy)
            {
                Send(mb, "OnEnable");
                if (!mb.m_Started && !s_StartQueue.Contains(mb)) s_StartQueue.Add(mb);
            }
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            List<GameObject> tree = new List<GameObject>();
            Subtree(go, tree);
            foreach (GameObject o in tree)
            {
                if (!ActiveBelow(o, go)) continue;
                foreach (Component c in o.m_Components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null) continue;
                    if (active) Awaken(mb);
                    else if (mb.m_Awoken && mb.enabled)
                    {
                        Send(mb, "OnDisable");
                        StopCoroutines(mb);
                    }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (enabled) Awaken(mb);
            else if (mb.m_Awoken) Send(mb, "OnDisable");
        }

        static bool ActiveBelow(GameObject o, GameObject top)
        {
            for (Transform t = o.transform; t != top.transform; t = t.parent)
            {
                if (!t.gameObject.m_Active) return false;
            }
            return true;
        }

        static void Subtree(GameObject go, List<GameObject> list)
        {
            list.Add(go);
            foreach (Transform t in go.transform.m_Children.ToArray()) Subtree(t.gameObject, list);
        }

        /// <summary>Builds objects with Awake held back until all are in place, as a scene or prefab loads.</summary>
        internal static void Deferred(Action build)
        {
            bool outer = s_Deferred == null;
            if (outer) s_Deferred = new List<Component>();
            try { build(); }
            finally
            {
                if (outer)
                {
                    List<Component> list = s_Deferred;
                    s_Deferred = null;
                    foreach (Component c in list) Awaken(c);
                }
            }
        }
        #endregion

        #region Destroy
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                bool active = go.activeInHierarchy;
                List<GameObject> tree = new List<GameObject>();
                Subtree(go, tree);
                if (!go.m_IsAsset)
                {
                    foreach (GameObject o in tree)
                    {
                        foreach (Component c in o.m_Components.ToArray())
                        {
                            MonoBehaviour mb = c as MonoBehaviour;
                            if (mb == null || !mb.m_Awoken) continue;
                            if (active && mb.enabled) Send(mb, "OnDisable");
                            Send(mb, "OnDestroy");
                        }
                    }
                }
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                go.transform.m_Parent = null;
                foreach (GameObject o in tree)
                {
                    o.m_Destroyed = true;
                    foreach (Component c in o.m_Components) c.m_Destroyed = true;
                    s_Objects.Remove(o);
                }
                return;
            }
            Component comp = obj as Component;
            if (comp != null)
            {
                // A Transform is left in place without any message, unlike Unity, which refuses to
                // destroy a Transform component and logs an error saying so.
                if (comp is Transform) return;
                MonoBehaviour mb = comp as MonoBehaviour;
                if (mb != null && mb.m_Awoken && !comp.gameObject.m_IsAsset)
                {
                    if (mb.enabled && comp.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                    Send(mb, "OnDestroy");
                }
                comp.gameObject.m_Components.Remove(comp);
            }
            obj.m_Destroyed = true;
        }

        static void RunDestroys()
        {
            for (int i = 0; i < s_Destroys.Count; i++)
            {
                if (s_Destroys[i].Value > Time.time + 0.0001f) continue;
                Object obj = s_Destroys[i].Key;
                s_Destroys.RemoveAt(i--);
                DestroyNow(obj);
            }
        }
        #endregion

        #region Invoke
        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            s_Invokes.Add(new InvokeEntry { target = target, method = method, time = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return s_Invokes.Exists(e => e.target == (object)target && e.method == method);
        }

        /// <summary>Due invokes in time order; a repeating one catches up when its rate is under a frame.</summary>
        static void RunInvokes()
        {
            for (int guard = 0; guard < 100000; guard++)
            {
                InvokeEntry next = null;
                foreach (InvokeEntry e in s_Invokes)
                {
                    if (e.time <= Time.time + 0.0001f && (next == null || e.time < next.time)) next = e;
                }
                if (next == null) return;
                if (next.target.m_Destroyed)
                {
                    s_Invokes.Remove(next);
                    continue;
                }
                if (next.repeat > 0f) next.time += next.repeat;
                else s_Invokes.Remove(next);
                MethodInfo m = FindMethod(next.target.GetType(), next.method, null);
                if (m == null) Debug.LogError("Trying to Invoke method: " + next.target.GetType().Name + "." + next.method + " couldn't be called.");
                else Call(next.target, m, null);
            }
        }
        #endregion

        #region Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { m_Owner = owner };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in s_Coroutines)
            {
                if (c.m_Owner == (object)owner) c.m_Done = true;
            }
        }

        static void Step(Coroutine c)
        {
            while (c.m_Stack.Count > 0)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Report(e);
                    c.m_Done = true;
                    return;
                }
                if (!more)
                {
                    c.m_Stack.Pop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested)
                {
                    c.m_Stack.Push(nested);
                    continue;
                }
                c.m_Wait = y;
                c.m_Frame = Time.frameCount;
                WaitForSeconds w = y as WaitForSeconds;
                if (w != null) c.m_WaitUntil = Time.time + w.m_Seconds;
                return;
            }
            c.m_Done = true;
        }

        static bool Ready(Coroutine c)
        {
            object y = c.m_Wait;
            if (y is WaitForSeconds) return Time.time + 0.0001f >= c.m_WaitUntil;
            if (y is WWW www) return www.WaitDone();
            if (y is Coroutine other) return other.m_Done;
            return Time.frameCount > c.m_Frame;
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy)
                {
                    c.m_Done = true;
                    continue;
                }
                if (Ready(c)) Step(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }
        #endregion

        #region Loop
        static List<MonoBehaviour> Running(bool started)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.m_Components)
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && mb.enabled && mb.m_Awoken && (!started || mb.m_Started)) list.Add(mb);
                }
            }
            return list;
        }

        static void Broadcast(List<MonoBehaviour> list, string message)
        {
            foreach (MonoBehaviour mb in list)
            {
                if (!mb.m_Destroyed && mb.enabled && mb.gameObject.activeInHierarchy) Send(mb, message);
            }
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 100 && s_StartQueue.Count > 0; guard++)
            {
                List<MonoBehaviour> due = s_StartQueue.FindAll(mb => mb.m_Destroyed || (mb.enabled && mb.gameObject.activeInHierarchy));
                if (due.Count == 0) return;
                s_StartQueue.RemoveAll(mb => due.Contains(mb));
                foreach (MonoBehaviour mb in due)
                {
                    if (mb.m_Destroyed || mb.m_Started) continue;
                    mb.m_Started = true;
                    Send(mb, "Start");
                }
            }
        }

        /// <summary>One frame of Time.fixedDeltaTime.</summary>
        public static void Frame()
        {
            // Each call is one frame of exactly Time.fixedDeltaTime with a single FixedUpdate
            // pass, unlike Unity, which varies frame length and runs FixedUpdate zero or more
            // times per frame to keep pace with real time.
            float dt = Time.fixedDeltaTime;
            Time.frameCount++;
            Time.time += dt;
            // Real time here just follows game time, unlike Unity, where realtimeSinceStartup
            // counts wall-clock seconds whatever the frame rate or time scale.
            Time.realtimeSinceStartup = Time.time;
            Time.deltaTime = dt;
            Time.smoothDeltaTime = dt;
            RunStarts();
            Broadcast(Running(true), "FixedUpdate");
            Physics.StepTriggers();
            Time.fixedTime += dt;
            RunStarts();
            Broadcast(Running(true), "Update");
            RunInvokes();
            RunCoroutines();
            Broadcast(Running(true), "LateUpdate");
            UpdateVisibility();
            GUI.Drawn.Clear();
            Broadcast(Running(true), "OnGUI");
            RunDestroys();
            Input.EndFrame();
            if (s_PendingLevel != null)
            {
                string level = s_PendingLevel;
                s_PendingLevel = null;
                LoadScene(level);
            }
        }

        /// <summary>
        /// A renderer is seen while its position is in front of the main camera and inside the
        /// screen; its object's scripts get OnBecameVisible and OnBecameInvisible as that changes.
        /// </summary>
        static void UpdateVisibility()
        {
            Camera cam = Camera.main;
            HashSet<Renderer> visible = new HashSet<Renderer>();
            if (cam != null)
            {
                foreach (Renderer r in FindAll<Renderer>())
                {
                    Vector3 v = cam.WorldToViewportPoint(r.transform.position);
                    // Visibility is judged from the renderer's pivot point against the main camera
                    // alone, unlike Unity, which tests the renderer's bounds against every camera,
                    // so an object partly on screen or seen only by another camera counts as
                    // hidden here.
                    if (r.enabled && v.z > cam.nearClipPlane && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f) visible.Add(r);
                }
            }
            foreach (Renderer r in visible)
            {
                if (!s_Visible.Contains(r)) SendAll(r.gameObject, "OnBecameVisible");
            }
            foreach (Renderer r in s_Visible)
            {
                if (!visible.Contains(r) && r && r.gameObject.activeInHierarchy) SendAll(r.gameObject, "OnBecameInvisible");
            }
            s_Visible = visible;
        }

        /// <summary>The message, with its argument if any, to every script of an active object that has it (no error when none has).</summary>
        internal static void SendAll(GameObject go, string message, object arg = null)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = FindMethod(mb.GetType(), message, arg);
                if (m != null && !mb.m_Destroyed && go.activeInHierarchy) Call(mb, m, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
        }

        /// <summary>Runs frames until the given game time has passed, or the game quits.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds - 0.0001f;
            while (Time.time < end && !QuitRequested) Frame();
        }

        internal static void RequestLevel(string name) { s_PendingLevel = name; }

        /// <summary>Destroys the scene's objects, except those kept by DontDestroyOnLoad, and builds the named scene.</summary>
        public static void LoadScene(string name)
        {
            foreach (GameObject go in Roots)
            {
                if (!go.m_DontDestroy) DestroyNow(go);
            }
            Application.loadedLevelName = name;
            bool built = false;
            Deferred(() => built = SceneBuilder != null && SceneBuilder(name));
            if (!built) Debug.LogError("Level '" + name + "' couldn't be loaded");
            foreach (GameObject go in Roots)
            {
                if (!go.m_DontDestroy) continue;
                foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour>()) Send(mb, "OnLevelWasLoaded");
            }
        }

        /// <summary>Destroys everything and clears the clock, input, caches, saved-prefs cache and queues.</summary>
        public static void Reset()
        {
            foreach (GameObject go in Roots)
            {
                try { DestroyNow(go); }
                catch (Exception e) { Debug.LogException(e); }
            }
            s_Objects.Clear();
            s_Invokes.Clear();
            s_Coroutines.Clear();
            s_Destroys.Clear();
            s_StartQueue.Clear();
            s_Deferred = null;
            s_PendingLevel = null;
            s_Visible.Clear();
            Physics.Reset();
            GUI.Drawn.Clear();
            Exceptions.Clear();
            QuitRequested = false;
            Time.Reset();
            Input.Clear();
            PlayerPrefs.Reset();
            Resources.Reset();
            Application.loadedLevelName = "";
        }
        #endregion
    }
}
