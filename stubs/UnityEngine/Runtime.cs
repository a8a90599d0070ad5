// Stand-in for the Unity engine: time, input, PlayerPrefs, logging, application, screen,
// resources and assets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            deltaTime = dt * timeScale;
            time += deltaTime;
            unscaledTime += dt;
        }

        internal static void Reset() { deltaTime = time = unscaledTime = 0; timeScale = 1f; frameCount = 0; }
    }

    /// <summary>
    /// These members carry different numbers from Unity's KeyCode, where Escape is 27 and A is 97,
    /// so a cast to or from int does not match Unity.
    /// </summary>
    public enum KeyCode { None, A, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
        static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static Vector3 pendingMouse;
        internal static bool pendingHeld;
        static bool held, down, up;
        internal static Touch[] pendingTouches = new Touch[0];
        static Touch[] frameTouches = new Touch[0];

        public static Vector3 mousePosition { get; private set; }
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        /// <summary>
        /// Only button 0 is tracked, so any other button always reads false, unlike Unity, which
        /// also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static int touchCount => frameTouches.Length;
        public static Touch[] touches => frameTouches.ToArray();
        public static Touch GetTouch(int index) => frameTouches[index];

        internal static void BeginFrame()
        {
            keys = new HashSet<KeyCode>(pendingKeys);
            pendingKeys.Clear();
            mousePosition = pendingMouse;
            down = pendingHeld && !held;
            up = !pendingHeld && held;
            held = pendingHeld;
            frameTouches = pendingTouches;
            pendingTouches = new Touch[0];
        }

        internal static void EndFrame() { keys.Clear(); down = up = false; frameTouches = new Touch[0]; }

        internal static void Reset()
        {
            pendingKeys.Clear(); EndFrame(); pendingTouches = new Touch[0];
            pendingHeld = held = false; pendingMouse = mousePosition = default;
        }
    }

    /// <summary>Kept in memory; each key holds one type, and a Get of another type returns the default.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message?.ToString() ?? "Null");
        public static void LogException(Exception e) => Console.WriteLine("Exception: " + e?.GetType().Name + ": " + e?.Message + " " + e?.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        /// <summary>
        /// Draws nothing, where Unity draws the ray in the editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        /// <summary>
        /// Always 0 here, where Unity gives the build index of the loaded scene.
        /// </summary>
        public static int loadedLevel => 0;
        /// <summary>
        /// Only logs the URL, where Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
        public static void Quit() => EngineHost.QuitRequested = true;
        /// <summary>
        /// The index is ignored and the current game is reloaded, where Unity loads the scene with
        /// that build index.
        /// </summary>
        public static void LoadLevel(int index) => EngineHost.Reload();
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed sizes here, where Unity reports the real screen.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Resources
    {
        /// <summary>A blank placeholder of that name: the game's art and sound are not here.</summary>
        public static T Load<T>(string path) where T : Object
        {
            // Never null in this stub, unlike Unity, which returns null when no asset lies at the
            // path.
            var asset = (T)Activator.CreateInstance(typeof(T), true);
            asset.name = path;
            return asset;
        }
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// Always 0, where Unity gives the clip's length in seconds.
        /// </summary>
        public float length => 0f;
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { }
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only named in a using by the game; scenes load through Application.LoadLevel.</summary>
    public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>Only named in a using by the game.</summary>
    public interface ISocialPlatform { }
}
