// Stand-in for Unity's runtime services (UnityEngine, UnityEngine.SceneManagement): input, time,
// the console, PlayerPrefs kept in memory, the application's identity and scene loading.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Time
    {
        public static float time { get; internal set; }

        public static float deltaTime
        {
            // This is always one sixtieth of a second, whatever the frame took; in Unity it is the
            // real time since the last frame.
            get { return 1f / PlayerLoop.frameRate; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object value) ? (int)value : 0;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        public static void Save()
        {
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer,
        IPhonePlayer,
        LinuxPlayer
    }

    public static class Application
    {
        public static string identifier
        {
            get { return "com.DefaultCompany.Game"; }
        }

        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeFieldAttribute : Attribute
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene activeScene;

        /// <summary>
        /// Called once the scene's old objects are gone, for the host to build the new ones.
        /// </summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            // Unity finishes LoadScene on the next frame; here the old objects go and sceneLoaded
            // runs inside this call.
            PlayerLoop.Unload();
            activeScene = new Scene { name = sceneName };
            sceneLoaded?.Invoke(activeScene, mode);
        }

        internal static void Reset()
        {
            activeScene = new Scene();
            sceneLoaded = null;
        }
    }
}
