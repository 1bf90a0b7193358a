// Stand-in for the Unity engine, not the engine: scene loading through the scene builders that the
// host registered with PlayerLoop (build index = place in that list).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// When the current frame ends (at once when no frame is running), destroys every object of
        /// the loaded scene, builds the requested one and awakes it.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            PlayerLoop.Load(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            PlayerLoop.Load(sceneName);
        }
    }
}
