// Stand-in for Unity's static services: Time, PlayerPrefs (in memory for the run), Application,
// Debug, SceneManager and WaitForSeconds.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float fixedTime => (float)Engine.clock;
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static void SetFloat(string key, float value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public enum RuntimePlatform { OSXPlayer, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// This is fixed at LinuxPlayer whatever the host is. Unity reports the platform actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

        public static int loadedLevel => Engine.loadedLevel;

        public static void LoadLevel(string name) => Engine.Request(name);

        public static void LoadLevel(int index) => Engine.Request(index);

        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);

        public static void Quit()
        {
            Console.WriteLine("Application quit");
            Engine.quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Request(sceneName);
    }
}
