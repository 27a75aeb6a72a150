// Part of the plain stand-in for Unity (not Unity): the frame loop, the loaded scene and the hooks
// that host/ uses to do the engine's part: register scenes, feed input, run a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double resumeAt;
            public int lastFrame;
        }

        /// <summary>Objects made while this is true are assets outside every scene (prefabs).</summary>
        public static bool BuildingAssets;
        public static bool QuitRequested;
        internal static readonly List<Transform> roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static string sceneToLoad;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyCode> nextKeysUp = new List<KeyCode>(), nextKeysDown = new List<KeyCode>();
        static readonly List<Touch> nextTouches = new List<Touch>();
        static double time;
        static int frame;

        /// <summary>The root objects of the loaded scene, in drawing order.</summary>
        public static IReadOnlyList<Transform> Roots => roots;

        /// <summary>No scene load waits and every active, enabled script has started.</summary>
        public static bool Settled => sceneToLoad == null && !behaviours.Any(b => !b.started && Runs(b));

        /// <summary>Back to the state of a new process: no scene, no scripts, no input.</summary>
        public static void Reset()
        {
            roots.Clear(); behaviours.Clear(); routines.Clear(); toDestroy.Clear(); scenes.Clear();
            nextKeysUp.Clear(); nextKeysDown.Clear(); nextTouches.Clear();
            sceneToLoad = null; QuitRequested = false; BuildingAssets = false; time = 0; frame = 0;
            EventSystem.current.currentSelectedGameObject = null;
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        public static void KeyUp(KeyCode key) => nextKeysUp.Add(key);
        public static void KeyDown(KeyCode key) => nextKeysDown.Add(key);
        public static void Tap() => nextTouches.Add(new Touch { fingerId = nextTouches.Count, phase = TouchPhase.Began });

        /// <summary>
        /// One frame: pending Starts, Updates, coroutines, end-of-frame destroys, then a pending
        /// scene load. Returns true when a scene was loaded.
        /// </summary>
        public static bool RunFrame(float step)
        {
            frame++;
            time += step;
            Time.deltaTime = step;
            Input.keysUp = nextKeysUp.ToList(); Input.keysDown = nextKeysDown.ToList(); Input.touches = nextTouches.ToArray();
            nextKeysUp.Clear(); nextKeysDown.Clear(); nextTouches.Clear();

            // A script added during this frame is not in these lists: it starts in the next one.
            foreach (MonoBehaviour behaviour in behaviours.ToList())
                if (!behaviour.started && Runs(behaviour))
                {
                    behaviour.started = true;
                    // This frame loop sends scripts only Start and Update, through Call. Unity
                    // also sends Awake, OnEnable, FixedUpdate, LateUpdate and others, none of
                    // which this loop calls.
                    Call(behaviour, "Start");
                }
            foreach (MonoBehaviour behaviour in behaviours.ToList())
                if (behaviour.started && Runs(behaviour)) Call(behaviour, "Update");
            foreach (Routine routine in routines.ToList())
                if (routine.lastFrame != frame && time + 1e-6 >= routine.resumeAt) Advance(routine);

            foreach (Object obj in toDestroy) Kill(obj);
            toDestroy.Clear();
            string name = sceneToLoad;
            sceneToLoad = null;
            if (name != null)
                foreach (Transform root in roots.ToList()) Kill(root.gameObject);
            behaviours.RemoveAll(b => b.destroyed);
            routines.RemoveAll(r => r.owner.destroyed);
            Input.keysUp.Clear(); Input.keysDown.Clear(); Input.touches = new Touch[0];

            if (name == null) return false;
            scenes[name]();
            return true;
        }

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour behaviour, string message)
        {
            Type type = behaviour.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
                messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            // As in Unity, an exception is logged and the other scripts go on.
            try { method?.Invoke(behaviour, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Advance(routine);
        }

        internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

        static void Advance(Routine routine)
        {
            routine.lastFrame = frame;
            bool more;
            try { more = routine.steps.MoveNext(); }
            catch (Exception e) { Console.Error.WriteLine(e); more = false; }
            // Only a yielded WaitForSeconds delays a routine here. Any other value, including a
            // nested IEnumerator or WaitForEndOfFrame, resumes it on the next frame, whereas Unity
            // waits for a nested coroutine to finish and resumes after WaitForEndOfFrame in the
            // same frame.
            if (!more) routines.Remove(routine);
            else routine.resumeAt = routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        internal static void Destroy(Object obj) => toDestroy.Add(obj);

        static void Kill(Object obj)
        {
            // Destroying here only flags and unlinks objects and sends no OnDisable or OnDestroy,
            // unlike Unity, which sends them to the scripts of a destroyed object. This also holds
            // for the roots a scene load removes.
            obj.destroyed = true;
            if (obj is Component component) component.gameObject.components.Remove(component);
            if (obj is not GameObject gameObject) return;
            Transform parent = gameObject.transform.parent;
            (parent is null ? roots : parent.children).Remove(gameObject.transform);
            foreach (Component part in gameObject.components) part.destroyed = true;
            foreach (Transform child in gameObject.transform.children.ToList()) Kill(child.gameObject);
        }

        internal static GameObject FindActive(Func<GameObject, bool> match)
        {
            foreach (Transform root in roots.ToList())
            {
                GameObject found = FindActive(root, match);
                if (found is not null) return found;
            }
            return null;
        }

        static GameObject FindActive(Transform transform, Func<GameObject, bool> match)
        {
            if (!transform.gameObject.activeSelf) return null;
            if (match(transform.gameObject)) return transform.gameObject;
            foreach (Transform child in transform.children)
            {
                GameObject found = FindActive(child, match);
                if (found is not null) return found;
            }
            return null;
        }

        /// <summary>
        /// A copy of the hierarchy in the loaded scene. Each component is a copy that shares no
        /// mutable state with the original; references into the copied hierarchy point at the
        /// copies, while assets and objects outside it stay shared.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<(Component from, Component to)> parts = new List<(Component, Component)>();
            GameObject copy = CopyTree(original, null, copies, parts);
            foreach ((Component from, Component to) in parts)
            {
                CopyFields(from, to, copies);
                if (to is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                    behaviours.Add(behaviour);
                }
            }
            return copy;
        }

        static GameObject CopyTree(GameObject original, Transform parent, Dictionary<object, object> copies, List<(Component, Component)> parts)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            if (parent is not null) copy.transform.SetParent(parent, false);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (component is Transform) continue;
                Component part = (Component)RuntimeHelpers.GetUninitializedObject(component.GetType());
                copy.components.Add(part);
                copies[component] = part;
                parts.Add((component, part));
            }
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, copies, parts);
            return copy;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> copies)
        {
            for (Type type = from.GetType(); type != typeof(object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    field.SetValue(to, CopyValue(field.GetValue(from), copies));
        }

        static object CopyValue(object value, Dictionary<object, object> copies)
        {
            if (value == null || value is string || value.GetType().IsValueType || value is Delegate) return value;
            if (copies.TryGetValue(value, out object copy)) return copy;
            if (value is Object) return value;
            if (value is Array array)
            {
                Array copied = (Array)array.Clone();
                for (int i = 0; i < array.Length; i++) copied.SetValue(CopyValue(array.GetValue(i), copies), i);
                return copied;
            }
            if (value is IList list)
            {
                IList copied = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copied.Add(CopyValue(item, copies));
                return copied;
            }
            if (!Attribute.IsDefined(value.GetType(), typeof(SerializableAttribute))) return value;
            object serialized = RuntimeHelpers.GetUninitializedObject(value.GetType());
            CopyFields(value, serialized, copies);
            return serialized;
        }
    }
}
