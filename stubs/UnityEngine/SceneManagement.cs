// Stand-in for UnityEngine.SceneManagement: loads again a scene that the host registered under that
// build index or name, at the end of the frame; an unknown one is reported and changes nothing.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.RequestLoad(sceneBuildIndex, sceneBuildIndex.ToString());
        }

        public static void LoadScene(string sceneName)
        {
            Engine.RequestLoad(sceneName);
        }
    }
}
