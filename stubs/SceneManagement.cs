// Stand-in for the Unity engine's scene manager, which is not rebuilt here: scenes are the host's
// list in Engine.scenes, and a load takes effect at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            if (Engine.scenes.Exists(s => s.name == sceneName))
                Engine.sceneToLoad = sceneName;
            else
                MonoBehaviour.print("Scene '" + sceneName + "' is not in the host's list of scenes");
        }

        public static void LoadScene(int sceneBuildIndex) => LoadScene(Engine.scenes[sceneBuildIndex].name);

        public static Scene GetActiveScene() => Engine.active;
    }
}
