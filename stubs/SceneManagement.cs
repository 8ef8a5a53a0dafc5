// Stand-in for UnityEngine.SceneManagement: scenes come from the builders registered with EngineHost.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get { return EngineHost.SceneName(buildIndex); } }
        public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        public static int sceneCount { get { return EngineHost.loadedScenes.Count; } }

        public static Scene GetSceneAt(int index) { return new Scene { buildIndex = EngineHost.loadedScenes[index] }; }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            return EngineHost.Load(sceneBuildIndex, mode == LoadSceneMode.Additive);
        }

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            EngineHost.Unload(sceneBuildIndex);
            // The unload finishes at once and the operation it returns is already done; Unity
            // unloads asynchronously, and isDone becomes true only in a later frame.
            return new AsyncOperation { progress = 1f, isDone = true };
        }

        internal static void RaiseLoaded(int index, LoadSceneMode mode)
        {
            if (sceneLoaded != null) sceneLoaded(new Scene { buildIndex = index }, mode);
        }

        internal static void RaiseUnloaded(int index)
        {
            if (sceneUnloaded != null) sceneUnloaded(new Scene { buildIndex = index });
        }
    }
}
