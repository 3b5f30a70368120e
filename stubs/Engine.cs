// Plain stand-in for the Unity engine: the engine side that the host drives (scenes, frames, input).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        private const double Tolerance = 1e-5;

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
            public double resumeAt;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        private static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        private static int frameCount;
        private static KeyCode pressedKey = KeyCode.None;
        internal static KeyCode frameKey = KeyCode.None;
        internal static bool quitRequested;
        internal static int sceneRequested = -1;

        public static bool HasQuit { get; private set; }

        /// <summary>The live roots of the scene in sibling order, DontDestroyOnLoad ones included.</summary>
        public static IList<GameObject> Roots
        {
            get { return new ReadOnlyCollection<GameObject>(roots.ToArray()); }
        }

        public static void RegisterScene(int index, Action build)
        {
            scenes[index] = build;
        }

        /// <summary>What Resources.Load(path) returns; a GameObject is taken out of the scene as a prefab.</summary>
        public static void RegisterAsset(string path, Object asset)
        {
            if (asset is GameObject go)
                Prefab(go);
            assets[path] = asset;
        }

        /// <summary>Takes go out of the scene: not a root, never found, updated or destroyed by a scene load.</summary>
        public static GameObject Prefab(GameObject go)
        {
            go.transform.Detach();
            go.isPrefab = true;
            foreach (GameObject part in Hierarchy(go))
                foreach (Component c in part.components)
                    if (c is MonoBehaviour b)
                        Unregister(b);
            return go;
        }

        /// <summary>At once: destroys every root not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(int index)
        {
            if (!scenes.TryGetValue(index, out Action build))
                throw new ArgumentException("Scene " + index + " is not registered.");
            foreach (GameObject root in roots.ToArray())
                if (!root.keepOnLoad)
                    DestroyNow(root);
            build();
        }

        public static void Frame(float deltaTime)
        {
            frameCount++;
            frameKey = pressedKey;
            pressedKey = KeyCode.None;
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;

            StartNew();
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.registered && b.started && b.gameObject.activeInHierarchy)
                    Send(b, "Update");

            StepCoroutines();
            EndOfFrame();
            frameKey = KeyCode.None;
        }

        /// <summary>Start on every behaviour not started yet, until none is left.</summary>
        private static void StartNew()
        {
            bool startedOne = true;
            while (startedOne)
            {
                startedOne = false;
                foreach (MonoBehaviour b in behaviours.ToArray())
                {
                    if (b.started || !b.registered || !b.gameObject.activeInHierarchy)
                        continue;
                    b.started = true;
                    startedOne = true;
                    Send(b, "Start");
                }
            }
        }

        public static void PressKey(KeyCode key)
        {
            pressedKey = key;
        }

        /// <summary>Invokes onClick when the button is live, interactable and active in the hierarchy.</summary>
        public static bool Click(Button button)
        {
            if (button == null || !button.interactable || !button.gameObject.activeInHierarchy)
                return false;
            try
            {
                button.onClick.Invoke();
            }
            catch (Exception e)
            {
                Report(e);
            }
            return true;
        }

        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.registered)
                    Send(b, "OnApplicationPause", paused);
        }

        // ---- internals used by the rest of the stand-in ----

        internal static void Register(MonoBehaviour b)
        {
            if (!b.registered)
            {
                b.registered = true;
                behaviours.Add(b);
            }
        }

        private static void Unregister(MonoBehaviour b)
        {
            b.registered = false;
            behaviours.Remove(b);
        }

        /// <summary>Calls the instance method of that name (most derived declaration wins), catching its exception.</summary>
        internal static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo method = FindMessage(b.GetType(), message, Array.ConvertAll(args, a => a.GetType()));
            if (method == null)
                return;
            try
            {
                method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            catch (Exception e)
            {
                Report(e);
            }
        }

        /// <summary>The method of that name and parameters, most derived first; cached by type and name.</summary>
        internal static MethodInfo FindMessage(Type type, string message, Type[] parameters)
        {
            if (messages.TryGetValue((type, message), out MethodInfo cached))
                return cached;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            MethodInfo found = null;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethod(message, flags, null, parameters, null);
            messages[(type, message)] = found;
            return found;
        }

        /// <summary>Writes an exception as Unity's console does, and lets the engine go on.</summary>
        internal static void Report(Exception e)
        {
            Console.Error.WriteLine("Exception: " + e.GetType().FullName + ": " + e.Message);
            if (e.StackTrace != null)
                Console.Error.WriteLine(e.StackTrace);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            if (Advance(r))
                routines.Add(r);
        }

        /// <summary>Runs up to the next yield; false when the coroutine has ended (or thrown).</summary>
        private static bool Advance(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            r.frame = frameCount;
            r.resumeAt = r.steps.Current is WaitForSeconds wait ? Time.now + wait.seconds : double.NegativeInfinity;
            return true;
        }

        private static void StepCoroutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!r.owner.registered)
                {
                    routines.Remove(r);
                    continue;
                }
                // An inactive owner only pauses its coroutine here, and the coroutine resumes once
                // the owner is active again, unlike Unity, where deactivating the GameObject stops
                // its coroutines for good.
                if (r.frame >= frameCount || Time.now < r.resumeAt - Tolerance || !r.owner.gameObject.activeInHierarchy)
                    continue;
                if (!Advance(r))
                    routines.Remove(r);
            }
        }

        internal static void RequestDestroy(Object obj)
        {
            pendingDestroys.Add(obj);
        }

        private static void EndOfFrame()
        {
            Object[] destroys = pendingDestroys.ToArray();
            pendingDestroys.Clear();
            foreach (Object obj in destroys)
            {
                if (obj.isDestroyed)
                    continue;
                if (obj is GameObject go)
                    DestroyNow(go);
                else if (obj is Transform)
                    continue; // a Transform goes only with its GameObject
                else if (obj is Component c)
                {
                    c.gameObject.components.Remove(c);
                    MarkDestroyed(c);
                }
                else
                    obj.isDestroyed = true;
            }

            if (quitRequested && !HasQuit)
            {
                foreach (MonoBehaviour b in behaviours.ToArray())
                    if (b.registered)
                        Send(b, "OnApplicationQuit");
                HasQuit = true;
            }

            if (sceneRequested >= 0)
            {
                int index = sceneRequested;
                sceneRequested = -1;
                LoadScene(index);
                // The new scene starts before anything is shown, as the next frame would.
                StartNew();
            }
        }

        /// <summary>
        /// OnDestroy is never sent to the behaviours taken down here, neither by Destroy nor by a
        /// scene load, unlike Unity, which calls OnDestroy on each destroyed behaviour that had
        /// awakened.
        /// </summary>
        private static void DestroyNow(GameObject go)
        {
            if (go.isDestroyed)
                return;
            go.transform.Detach();
            foreach (GameObject part in Hierarchy(go))
            {
                part.isDestroyed = true;
                foreach (Component c in part.components)
                    MarkDestroyed(c);
            }
        }

        private static void MarkDestroyed(Component c)
        {
            c.isDestroyed = true;
            if (c is MonoBehaviour b)
                Unregister(b);
        }

        /// <summary>go and all its descendants, depth first.</summary>
        private static IEnumerable<GameObject> Hierarchy(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject part in Hierarchy(child.gameObject))
                    yield return part;
        }

        /// <summary>Every GameObject of the scene active in the hierarchy, depth first from the roots.</summary>
        internal static IEnumerable<GameObject> ActiveInScene()
        {
            foreach (GameObject root in roots.ToArray())
                foreach (GameObject go in ActiveBelow(root))
                    yield return go;
        }

        private static IEnumerable<GameObject> ActiveBelow(GameObject go)
        {
            if (!go.active)
                yield break;
            yield return go;
            foreach (Transform child in go.transform.children.ToArray())
                foreach (GameObject part in ActiveBelow(child.gameObject))
                    yield return part;
        }

        /// <summary>Copies go with its children and components as a new root; copies maps each original to its copy.</summary>
        internal static GameObject Clone(GameObject original, out Dictionary<Object, Object> copies)
        {
            copies = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, null, copies);
            copy.name = original.name + "(Clone)";

            List<MonoBehaviour> newBehaviours = new List<MonoBehaviour>();
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (pair.Value is Transform || !(pair.Value is Component target))
                    continue;
                CopyFields(pair.Key, target, copies);
                if (target is MonoBehaviour b)
                    newBehaviours.Add(b);
            }
            foreach (MonoBehaviour b in newBehaviours)
                Register(b);
            // Awake is sent to every copied behaviour even when the copy or one of its ancestors
            // is inactive, unlike Unity, which holds Awake back until the GameObject becomes
            // active in the hierarchy.
            foreach (MonoBehaviour b in newBehaviours)
                Send(b, "Awake");
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name, parent is null);
            copy.tag = original.tag;
            copy.active = original.active;
            copy.transform.localScale = original.transform.localScale;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            if (!(parent is null))
            {
                copy.transform.parentTransform = parent;
                parent.children.Add(copy.transform);
            }
            foreach (Component c in original.components)
            {
                if (c is Transform || c.isDestroyed)
                    continue;
                Component made = (Component)Activator.CreateInstance(c.GetType(), true);
                made.owner = copy;
                copy.components.Add(made);
                copies[c] = made;
            }
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copy.transform, copies);
            return copy;
        }

        /// <summary>Copies the script's own fields: references into the copied tree follow it, events start empty.</summary>
        private static void CopyFields(Object from, Component to, Dictionary<Object, Object> copies)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Every field is copied here, private ones without [SerializeField] included,
                // unlike Unity, whose Instantiate copies only serialized fields and leaves the
                // others at their field initializer values.
                foreach (FieldInfo field in t.GetFields(flags))
                {
                    object value = field.GetValue(from);
                    if (value is Object o && copies.TryGetValue(o, out Object mapped))
                        value = mapped;
                    else if (value is IUnityEvent)
                        value = Activator.CreateInstance(value.GetType());
                    field.SetValue(to, value);
                }
            }
        }
    }
}
