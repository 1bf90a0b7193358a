// Stand-in for the Unity engine, not the engine: scene loading through the scene builders that the
// host registered with PlayerLoop (build index = place in that list).
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The loaded scene stays through the next frame (the rest of the current one, when a frame
        /// is running); when the frame after that begins, every object of it is destroyed and the
        /// requested scene is built and awoken.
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
