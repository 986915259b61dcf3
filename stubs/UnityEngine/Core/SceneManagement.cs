// Stand-in for Unity's UnityEngine.SceneManagement: scenes that the host registers by name and builds in code, loaded (Single or Additive) at the start of the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    internal sealed class SceneData
    {
        internal string name;
        internal int handle, buildIndex = -1;
        internal bool isLoaded;
    }

    public struct Scene : IEquatable<Scene>
    {
        readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }
        internal SceneData data => m_Data;

        public int handle => m_Data?.handle ?? 0;
        public string name => m_Data?.name;
        public bool isLoaded => m_Data != null && m_Data.isLoaded;
        public int rootCount => GetRootGameObjects().Length;
        /// <summary>
        /// A Scene with no data, such as default or the result of a failed GetSceneByName, gives an
        /// empty array in this stub, unlike Unity, which throws an ArgumentException for an invalid
        /// scene.
        /// </summary>
        public GameObject[] GetRootGameObjects()
        {
            var d = m_Data;
            return d == null ? new GameObject[0]
                : PlayerLoop.LiveObjects().Where(g => g.m_Scene == d && ReferenceEquals(g.m_Transform.m_Parent, null)).ToArray();
        }

        public bool Equals(Scene other) => m_Data == other.m_Data;
        public override bool Equals(object o) => o is Scene s && Equals(s);
        public override int GetHashCode() => handle;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, (int index, Action<Scene> build)> s_Builders = new Dictionary<string, (int, Action<Scene>)>();
        static readonly List<SceneData> s_Loaded = new List<SceneData>();
        static readonly List<(string name, LoadSceneMode mode, AsyncOperation op)> s_Requests = new List<(string, LoadSceneMode, AsyncOperation)>();
        static int s_NextHandle;
        static SceneData s_Active = NewScene("", -1);
        static SceneData s_Building;
        internal static readonly SceneData s_DontDestroy = new SceneData { name = "DontDestroyOnLoad", handle = -1, isLoaded = true };

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        /// <summary>
        /// Not in Unity; for the host alone. Registers the code that builds the scene <paramref name="name"/>:
        /// LoadScene/LoadSceneAsync(name) call it at the start of the next frame with the new, empty scene.
        /// Objects it creates belong to that scene; their Awake/OnEnable run after it returns
        /// (in creation order), then sceneLoaded is raised.
        /// </summary>
        public static void RegisterScene(string name, Action<Scene> build) =>
            s_Builders[name] = (s_Builders.TryGetValue(name, out var e) ? e.index : s_Builders.Count, build);

        static SceneData NewScene(string name, int index)
        {
            var d = new SceneData { name = name, handle = ++s_NextHandle, buildIndex = index, isLoaded = true };
            s_Loaded.Add(d);
            return d;
        }

        internal static SceneData SceneForNewObject() => s_Building ?? s_Active ?? (s_Active = NewScene("", -1));

        public static Scene GetActiveScene() => new Scene(s_Active ?? SceneForNewObject());
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded || !s_Loaded.Contains(scene.data)) return false;
            s_Active = scene.data;
            return true;
        }
        /// <summary>
        /// Only names match here, whereas Unity's GetSceneByName also accepts a scene's path.
        /// </summary>
        public static Scene GetSceneByName(string name)
        {
            foreach (var d in s_Loaded) if (d.name == name) return new Scene(d);
            return default;
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode) => LoadSceneAsync(sceneName, mode);
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (!s_Builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var op = new AsyncOperation();
            s_Requests.Add((sceneName, mode, op));
            return op;
        }

        static void Unload(SceneData d)
        {
            foreach (var go in new Scene(d).GetRootGameObjects()) PlayerLoop.DestroyNow(go);
            d.isLoaded = false;
            s_Loaded.Remove(d);
            if (s_Active == d) s_Active = s_Loaded.FirstOrDefault();
            sceneUnloaded?.Invoke(new Scene(d));
        }

        // Called by the frame loop: builds the scenes asked for since the last frame.
        internal static void ProcessLoads()
        {
            var requests = s_Requests.ToArray();
            s_Requests.Clear();
            foreach (var r in requests)
            {
                if (!r.op.allowSceneActivation) { r.op.m_Progress = 0.9f; s_Requests.Add(r); continue; }
                Load(r.name, r.mode);
                r.op.Complete();
            }
        }

        static void Load(string name, LoadSceneMode mode)
        {
            var entry = s_Builders[name];
            if (mode == LoadSceneMode.Single)
                foreach (var d in s_Loaded.ToArray()) Unload(d);
            var data = NewScene(name, entry.index);
            data.isLoaded = false;
            // The untitled start-up scene gives way to the first scene loaded while it is empty.
            var old = s_Active;
            if (mode == LoadSceneMode.Single || old == null || (old.name == "" && new Scene(old).rootCount == 0))
            {
                s_Active = data;
                if (old != null && old.name == "" && new Scene(old).rootCount == 0) { old.isLoaded = false; s_Loaded.Remove(old); }
            }
            var prev = s_Building;
            s_Building = data;
            PlayerLoop.BeginDefer();
            try { entry.build(new Scene(data)); }
            catch (Exception e) { Debug.LogException(e); }
            finally
            {
                data.isLoaded = true;
                PlayerLoop.EndDefer();
                s_Building = prev;
            }
            Time.s_LevelLoadTime = Time.s_Time;
            sceneLoaded?.Invoke(new Scene(data), mode);
        }
    }
}
