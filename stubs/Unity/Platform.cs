// Stand-in for Unity's input, camera, application, log and JSON services. Unity cannot be had here;
// the host (example/) sets the input of each frame, and the scripts read it through these members.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum KeyCode
    {
        None, Return, Escape, Space, Minus, Equals, Alpha1, Alpha2, Alpha3, UpArrow, DownArrow, RightArrow, LeftArrow
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static readonly bool[] held = new bool[3];
        private static readonly bool[] down = new bool[3];
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition;

        /// <summary>
        /// Host: the key goes down and up again within this frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            pressed.Add(key);
        }

        /// <summary>
        /// Host: the axis holds this value for this frame.
        /// </summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        /// <summary>
        /// Host: the mouse button goes down, or up.
        /// </summary>
        public static void SetMouseButton(int button, bool isDown)
        {
            down[button] = isDown && !held[button];
            held[button] = isDown;
        }

        public static bool GetKey(KeyCode key) => pressed.Contains(key);

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;

        public static bool GetMouseButton(int button) => held[button];

        public static bool GetMouseButtonDown(int button) => down[button];

        internal static void EndFrame()
        {
            pressed.Clear();
            axes.Clear();
            Array.Clear(down);
        }
    }

    /// <summary>
    /// An orthographic camera looking at the world from its position, onto a fixed 800 by 600
    /// screen.
    /// </summary>
    public class Camera : Behaviour
    {
        private const float ScreenWidth = 800f, ScreenHeight = 600f;

        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject gameObject in PlayerLoop.objects)
                {
                    Camera camera = gameObject.GetComponent<Camera>();
                    if (camera != null && gameObject.activeInHierarchy)
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unitsPerPixel = 2f * orthographicSize / ScreenHeight;
            Vector3 centre = new Vector3(ScreenWidth / 2f, ScreenHeight / 2f, 0f);
            Vector3 world = transform.position + (position - centre) * unitsPerPixel;
            world.z = transform.position.z + position.z;
            return world;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = ScreenHeight / (2f * orthographicSize);
            Vector3 screen = (position - transform.position) * pixelsPerUnit + new Vector3(ScreenWidth / 2f, ScreenHeight / 2f, 0f);
            screen.z = position.z - transform.position.z;
            return screen;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer, Android, IPhonePlayer
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "unity3d");

        public static bool quitRequested { get; private set; }

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    /// <summary>
    /// Writes to standard error, where Unity's player log would go.
    /// </summary>
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);

        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    /// <summary>
    /// Public fields of [Serializable] classes, as Unity's JsonUtility reads and writes them.
    /// </summary>
    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        /// <summary>
        /// Host: whether the pointer is over a UI element.
        /// </summary>
        public bool pointerOverUI;

        public bool IsPointerOverGameObject() => pointerOverUI;
    }
}
