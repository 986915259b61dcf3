// Stand-in for Unity's UnityEngine.Application and platform info (Screen, SystemInfo, QualitySettings, Handheld): plain values; the build is never vouched genuine.
using System;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        static string s_DataPath = Path.Combine(Directory.GetCurrentDirectory(), "UserData");

        /// <summary>
        /// Not in Unity; for the host alone. Runs one frame: applies <paramref name="input"/> for this frame only,
        /// advances Time by <paramref name="deltaTime"/> (Time.deltaTime = deltaTime * timeScale), builds the scenes
        /// requested since the last frame, then runs Start, Update, coroutines, Invoke timers, trigger contacts,
        /// LateUpdate, end-of-frame coroutines, and destroys what Destroy marked. Returns false once Application.Quit has run.
        /// </summary>
        public static bool RunFrame(float deltaTime, FrameInput input) => PlayerLoop.Frame(deltaTime, input);

        /// <summary>
        /// Not in Unity; for the host's setup: the folder behind persistentDataPath and the PlayerPrefs file
        /// (default: "UserData" in the working directory). Call it before the first frame; it starts a new
        /// launch: a Quit of an earlier one no longer stops frames, and time runs at normal speed.
        /// </summary>
        public static void SetDataFolder(string path) { s_DataPath = Path.GetFullPath(path); PlayerPrefs.Reload(); PlayerLoop.s_Quit = PlayerLoop.s_QuitRequested = false; Time.timeScale = 1f; }

        public static string persistentDataPath { get { Directory.CreateDirectory(s_DataPath); return s_DataPath; } }
        public static bool genuineCheckAvailable => true;
        public static bool genuine => false;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string version => "1.0.0";
        public static string identifier => "com.zalvevex.game";
        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            if (PlayerLoop.s_InFrame) PlayerLoop.s_QuitRequested = true;
            else PlayerLoop.DoQuit();
        }

        // Logs the URL on stderr; no browser or store opens it.
        public static void OpenURL(string url) => Console.Error.WriteLine("OpenURL " + url);
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static int sleepTimeout { get; set; } = -2;
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "stand-in-device";
        public static string graphicsDeviceName => "Stand-in GPU";
        public static int systemMemorySize => 4096;
        public static int processorCount => Environment.ProcessorCount;
    }

    public static class QualitySettings
    {
        static int s_Level = 2; // held only
        public static void SetQualityLevel(int index) => s_Level = index;
    }

    public static class Handheld
    {
        static int s_Vibrations;
        // Records the request only.
        public static void Vibrate() => s_Vibrations++;
    }
}
