// Stand-in for the game engine's services: PlayerPrefs (kept in memory), Debug (prints to standard
// output), Application, AudioListener and WWW (file:// read from disk, http(s) fetched for real).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogException(Exception exception) { Write(exception, LogType.Exception); }

        static void Write(object message, LogType type)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.WriteLine(text);
            Application.RaiseLog(text, type);
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        static NetworkReachability? reachability;

        /// <summary>
        /// A fixed value here; Unity returns the identifier set in the project's settings.
        /// </summary>
        public static string identifier { get { return "com.example.stuntdriving"; } }
        public static string productName { get { return "Stunt Driving"; } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        /// <summary>From the machine's network interfaces, unless a test has set it.</summary>
        public static NetworkReachability internetReachability
        {
            get
            {
                if (reachability.HasValue) return reachability.Value;
                bool up = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                    && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
                return up ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
            set { reachability = value; }
        }

        public static int loadedLevel { get { return SceneManager.activeScene.buildIndex; } }

        public static void LoadLevel(int index) { SceneManager.LoadScene(SceneManager.loadedScenes[index]); }

        /// <summary>
        /// Only logs here, whereas Unity opens the URL.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        /// <summary>
        /// Only logs here, whereas Unity quits a running built player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); }

        internal static void RaiseLog(string text, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(text, string.Empty, type);
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> request;

        public WWW(string url)
        {
            // A missing or unreadable file throws from the constructor here, whereas Unity reports
            // the failure through error.
            request = url.StartsWith("file://")
                ? Task.FromResult(File.ReadAllText(new Uri(url).LocalPath))
                : client.GetStringAsync(url);
        }

        public bool isDone { get { return request.IsCompleted; } }
        public string text { get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; } }
        public string error { get { return !request.IsCompleted ? null : request.IsCompletedSuccessfully ? null : request.IsCanceled ? "Request timed out" : request.Exception.GetBaseException().Message; } }
    }
}
