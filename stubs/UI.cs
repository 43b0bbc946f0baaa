// Stand-ins for Unity's UI (Text, Image), SceneManager and the UnityEngine.Rendering namespace.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Done at the end of the frame: every object goes and the scene is built again.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadLater(sceneBuildIndex);
    }
}

namespace UnityEngine.Rendering
{
    // The demos only name this namespace.
    public static class GraphicsSettings { }
}
