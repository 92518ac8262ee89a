// Stand-in for UnityEngine.SceneManagement: scenes are the builders the start registers with
// Engine.AddScene; LoadScene runs one at the end of the frame, after destroying what is not kept
// with DontDestroyOnLoad, then raises activeSceneChanged and sceneLoaded.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal Scene(int index, string name) { buildIndex = index; this.name = name; }
        public int buildIndex { get; }
        public string name { get; }
        public bool isLoaded => name != null;
        public override bool Equals(object o) => o is Scene s && s.buildIndex == buildIndex && s.name == name;
        public override int GetHashCode() => buildIndex;
        public static bool operator ==(Scene a, Scene b) => a.Equals(b);
        public static bool operator !=(Scene a, Scene b) => !a.Equals(b);
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>
        /// Always 1 in this stub, even after an additive load, unlike Unity, where it counts every
        /// loaded scene.
        /// </summary>
        public static int sceneCount => 1;
        public static Scene GetActiveScene() => Engine.activeScene;

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) =>
            Engine.LoadScene(sceneBuildIndex, mode, null);
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            Engine.LoadScene(Engine.SceneIndex(sceneName), mode, null);
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single)
        {
            var op = new AsyncOperation();
            Engine.LoadScene(sceneBuildIndex, mode, op);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) =>
            LoadSceneAsync(Engine.SceneIndex(sceneName), mode);

        internal static void RaiseSceneLoaded(Scene s, LoadSceneMode m) => sceneLoaded?.Invoke(s, m);
        internal static void RaiseActiveSceneChanged(Scene a, Scene b)
        {
            if (a.isLoaded) sceneUnloaded?.Invoke(a);
            activeSceneChanged?.Invoke(a, b);
        }
        internal static void ClearHandlers() { sceneLoaded = null; sceneUnloaded = null; activeSceneChanged = null; }
    }
}
