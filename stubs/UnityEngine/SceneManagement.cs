// Stand-in for UnityEngine.SceneManagement. Scenes are not files here: a load is deferred to the end of
// the frame, when the engine stand-in clears the old scene and asks the host to build the new one.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
    }
}

// UnityEngine.Events is named by the scripts and nothing from it is used.
namespace UnityEngine.Events { }
