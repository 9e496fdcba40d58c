// Stand-in for the Unity engine: time, input, screen, the orthographic camera, and the device and application calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Time moves only when the host runs a frame, and the screen stays 1920 by 1080. Unlike Unity,
    /// the camera is always orthographic. Quitting, opening a URL and vibrating only add a line to
    /// EngineHost.Calls, Debug.Log writes to System.Diagnostics.Trace, and PlayerPrefs keeps its
    /// values in memory only.
    /// </summary>
    public static class Time
    {
        private static double now;

        public static float time => (float)now;
        public static float deltaTime { get; private set; }
        internal const float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;

        internal static void Advance(float unscaled)
        {
            deltaTime = unscaled * timeScale;
            now += deltaTime;
        }

        internal static void Reset()
        {
            now = 0;
            deltaTime = 0;
            timeScale = 1f;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { Escape = 27 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static Touch[] next = new Touch[0];
        internal static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        private static Touch[] touches = new Touch[0];
        private static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        internal static void BeginFrame()
        {
            touches = next;
            next = new Touch[0];
            keys.UnionWith(nextKeys);
            nextKeys.Clear();
        }

        internal static void EndFrame()
        {
            touches = new Touch[0];
            keys.Clear();
        }

        internal static void Reset()
        {
            next = new Touch[0];
            nextKeys.Clear();
            EndFrame();
        }
    }

    public enum ScreenOrientation { Portrait = 1, LandscapeLeft = 3, Landscape = 3 }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static ScreenOrientation orientation { get; set; }

        internal static void Reset()
        {
            width = 1920;
            height = 1080;
            orientation = default;
        }

        static Screen() => Reset();
    }

    /// <summary>An orthographic camera over the whole screen; a screen point's z is its distance in front of the camera.</summary>
    public class Camera : Behaviour
    {
        private float? fixedAspect;

        public float orthographicSize = 5f;

        public float aspect
        {
            get => fixedAspect ?? (float)Screen.width / Screen.height;
            set => fixedAspect = value;
        }

        public static Camera main =>
            EngineHost.objects.Where(o => o.live && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var local = new Vector3(
                (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
                (position.y / Screen.height - 0.5f) * 2 * orthographicSize,
                position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3(
                (local.x / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
                (local.y / (2 * orthographicSize) + 0.5f) * Screen.height,
                local.z);
        }

        /// <summary>
        /// The ray starts on the camera's own plane (z of 0), whereas Unity starts it on the near
        /// clip plane.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position) =>
            new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), transform.forward);
    }

    public static class Application
    {
        public static void Quit() => EngineHost.Calls.Add("Application.Quit");

        public static void OpenURL(string url) => EngineHost.Calls.Add("Application.OpenURL " + url);

        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    public static class Handheld
    {
        public static void Vibrate() => EngineHost.Calls.Add("Handheld.Vibrate");
    }

    public static class Debug
    {
        public static void Log(object message) => System.Diagnostics.Trace.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }
}
