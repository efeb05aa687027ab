// The Unity stand-in's UI and scene modules.

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static System.Collections.Generic.Dictionary<string, System.Action> builders = new();

        public static void LoadScene(string sceneName)
        {
            Engine.objects.Clear();
            Engine.coroutines.Clear();
            Engine.overlaps.Clear();
            // Builds at once; Unity loads the scene next frame.
            builders[sceneName]();
        }
    }
}
