// Stand-in for the Unity engine: the part of the engine that a host program drives, the scenes and
// the frame loop (Awake, Start, Update), the keys pressed. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static HashSet<GameObject> persistent = new HashSet<GameObject>();
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static int holdAwake;
        private static string pendingScene;
        private static Action<string> sceneLoader;

        /// <summary>
        /// The name of the scene loaded last.
        /// </summary>
        public static string SceneName { get; private set; }

        /// <summary>
        /// The objects at the root of the loaded scenes, in the order they came.
        /// </summary>
        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        /// <summary>
        /// The loader builds the objects of the scene it is given, as the scene holds them.
        /// </summary>
        public static void RegisterSceneLoader(Action<string> loader)
        {
            sceneLoader = loader;
        }

        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        internal static void LoadScene(string sceneName)
        {
            pendingScene = sceneName;
        }

        /// <summary>
        /// Ends every object, those kept through loads too, as when the game is started anew.
        /// </summary>
        public static void Reset()
        {
            foreach (var root in roots.ToArray()) Object.Destroy(root);
            persistent.Clear();
            keysDown.Clear();
            pendingScene = null;
            SceneName = null;
        }

        /// <summary>
        /// One frame: a scene load asked for since the last frame, then Start for each active
        /// behaviour that has not started, then Update for each active behaviour.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            if (pendingScene != null)
            {
                SceneName = pendingScene;
                pendingScene = null;
                foreach (var root in roots.ToArray())
                {
                    if (!persistent.Contains(root)) Object.Destroy(root);
                }
                holdAwake++;
                sceneLoader(SceneName);
                holdAwake--;
                foreach (var root in roots.ToArray()) Awake(root);
            }
            Time.deltaTime = deltaTime;
            foreach (var behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (var behaviour in Behaviours())
            {
                if (behaviour.started) Call(behaviour, "Update");
            }
            keysDown.Clear();
        }

        /// <summary>
        /// Awake for each component of an active object and its children not yet awoken.
        /// </summary>
        internal static void Awake(GameObject gameObject)
        {
            if (holdAwake > 0 || gameObject.IsDestroyed || !gameObject.activeInHierarchy) return;
            foreach (var component in gameObject.components.ToArray())
            {
                if (component.awoken || gameObject.IsDestroyed) continue;
                component.awoken = true;
                if (component is MonoBehaviour) Call(component, "Awake");
            }
            foreach (var child in gameObject.transform.children.ToArray()) Awake(child.gameObject);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            var behaviours = new List<MonoBehaviour>();
            var objects = new Stack<GameObject>();
            for (int i = roots.Count - 1; i >= 0; i--) objects.Push(roots[i]);
            while (objects.Count > 0)
            {
                var gameObject = objects.Pop();
                if (!gameObject.activeSelf) continue;
                foreach (var component in gameObject.components)
                {
                    if (component is MonoBehaviour behaviour) behaviours.Add(behaviour);
                }
                for (int i = gameObject.transform.childCount - 1; i >= 0; i--) objects.Push(gameObject.transform.GetChild(i).gameObject);
            }
            return behaviours;
        }

        // Calls the behaviour's own method of that name, as the engine does, whatever its access.
        private static void Call(Component component, string method)
        {
            if (component.IsDestroyed || !component.gameObject.activeInHierarchy) return;
            for (Type type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (found != null)
                {
                    found.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }
}
