// Stand-in for the game engine's scene manager: LoadScene takes effect at the next frame, destroys every
// root object not kept by DontDestroyOnLoad and raises sceneLoaded, where the host builds the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        internal static readonly List<string> loadedScenes = new List<string>();
        internal static Scene activeScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { EngineHost.pendingScene = sceneName; }

        public static Scene GetActiveScene() { return activeScene; }

        internal static void RaiseSceneLoaded()
        {
            if (sceneLoaded != null) sceneLoaded(activeScene, LoadSceneMode.Single);
        }
    }
}
