// Stand-in for Unity's engine services (Debug, PlayerPrefs, Application, Input, Camera, TextAsset, ScreenCapture,
// Resources, SceneManager, WaitForSeconds): console, memory and a temp folder; the host sets the input for one frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static event Action quitting;
        public static string persistentDataPath => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "emojilines")).FullName;

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitting?.Invoke();
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    /// <summary>Set by the host for one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static KeyCode keyDown;
        public static bool mouseButtonUp;

        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseButtonUp;
    }

    public class Camera : Component
    {
        public static Camera main { get; private set; }
        /// <summary>
        /// main is the last Camera built, not Unity's enabled camera tagged MainCamera.
        /// </summary>
        public Camera() { main = this; }

        /// <summary>No projection: the point is returned as it is.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class ScreenCapture
    {
        static readonly List<string> pending = new List<string>();

        /// <summary>As Unity does, the file is written at the frame's end: a blank placeholder in persistentDataPath.</summary>
        public static void CaptureScreenshot(string filename, int superSize) => pending.Add(filename);

        /// <summary>Called by the host at the end of each frame.</summary>
        public static void EndOfFrame()
        {
            foreach (var filename in pending)
                File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), new byte[0]);
            pending.Clear();
        }
    }

    public static class Resources
    {
        /// <summary>
        /// This does nothing; Unity unloads unused assets.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored; Unity waits that long in scaled time.
        /// </summary>
        public WaitForSeconds(float seconds) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>Makes the scene active; the host builds it.</summary>
    public static class SceneManager
    {
        static string active;
        public static void LoadScene(string sceneName) => active = sceneName;
        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
