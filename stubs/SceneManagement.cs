// A stand-in for Unity's engine: scene loading. Making a scene's objects is the host's part, through
// sceneLoaded.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static string active = "";
        internal static string next;

        public static event Action<Scene> sceneLoaded;

        // The scene loads at the end of the frame.
        public static void LoadScene(string sceneName) => next = sceneName;

        public static Scene GetActiveScene() => new Scene { name = active };

        internal static void Load()
        {
            active = next;
            next = null;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}
