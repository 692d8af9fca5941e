// Stand-in for Unity's player loop and scene manager. Unity cannot be had here; the host (example/)
// builds each scene by name through BuildScene and calls RunFrame once a frame. A frame runs, as in
// Unity: Awake and Start where they are due, Update on every enabled component of an active object,
// then the running coroutines, then the objects destroyed this frame, then a scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        /// <summary>
        /// The host's part: builds the scene of that name, as Unity loads it from its scene file.
        /// </summary>
        public static Action<string> BuildScene;

        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>
        /// Host: every object of the running scene.
        /// </summary>
        public static IReadOnlyList<GameObject> sceneObjects => objects;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        internal static string pendingScene;
        internal static string sceneName;

        public static void LoadScene(string name)
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            sceneName = name;
            building = true;
            try
            {
                BuildScene(name);
            }
            finally
            {
                building = false;
            }
            foreach (GameObject gameObject in objects.ToArray())
            {
                Awaken(gameObject);
            }
        }

        /// <summary>
        /// Only Awake, Start and Update are called here, unlike Unity, which also calls OnEnable,
        /// LateUpdate, OnDisable and OnDestroy.
        /// </summary>
        public static void RunFrame()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject gameObject in objects.ToArray())
            {
                if (gameObject.activeInHierarchy)
                {
                    live.AddRange(gameObject.components);
                }
            }
            foreach (Component component in live)
            {
                Awake(component);
            }
            foreach (Component component in live)
            {
                if (component is MonoBehaviour behaviour && behaviour.enabled && !behaviour.started && Active(behaviour))
                {
                    behaviour.started = true;
                    // Call throws away whatever the method returns, so a Start written as an
                    // IEnumerator is never run as a coroutine here, unlike Unity, which starts it
                    // as one.
                    Call(behaviour, "Start");
                }
            }
            foreach (Component component in live)
            {
                if (component is MonoBehaviour behaviour && behaviour.enabled && behaviour.started && Active(behaviour))
                {
                    Call(behaviour, "Update");
                }
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutine.done && Active(coroutine.owner))
                {
                    // Step ignores what the routine yields, so every yield waits exactly one
                    // frame, unlike Unity, where an instruction such as WaitForSeconds holds the
                    // coroutine for longer.
                    Step(coroutine);
                }
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Object obj in destroyQueue.ToArray())
            {
                Remove(obj);
            }
            destroyQueue.Clear();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        internal static void Awaken(GameObject gameObject)
        {
            if (gameObject.activeInHierarchy)
            {
                foreach (Component component in gameObject.components.ToArray())
                {
                    Awake(component);
                }
                foreach (Transform child in gameObject.transform)
                {
                    Awaken(child.gameObject);
                }
            }
        }

        internal static void Awake(Component component)
        {
            if (!component.awoken)
            {
                component.awoken = true;
                Call(component, "Awake");
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext())
                {
                    coroutine.done = true;
                }
            }
            catch (Exception e)
            {
                coroutine.done = true;
                Debug.LogException(e);
            }
        }

        private static bool Active(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        private static void Call(Component component, string method)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (info == null)
            {
                return;
            }
            try
            {
                info.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }

        private static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                foreach (Transform child in gameObject.transform)
                {
                    Remove(child.gameObject);
                }
                gameObject.transform.SetParent(null, true);
                objects.Remove(gameObject);
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The scene changes at the end of the frame, as in Unity.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            PlayerLoop.pendingScene = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = PlayerLoop.sceneName };
        }
    }
}
