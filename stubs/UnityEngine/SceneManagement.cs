// Stand-in for Unity's UnityEngine.SceneManagement: not the engine, just enough for the game's scripts
// to run. The scenes are the host's list (Host.AddScene), in build order.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The load happens at the end of the frame that asks for it.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static void LoadScene(string sceneName)
        {
            int index = Engine.scenes.FindIndex(s => s.name == sceneName);
            if (index < 0) Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
            else LoadScene(index);
        }

        public static Scene GetActiveScene() => new Scene
        {
            buildIndex = Engine.activeScene,
            name = Engine.activeScene < 0 ? "" : Engine.scenes[Engine.activeScene].name
        };
    }
}
