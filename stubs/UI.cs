// Stand-in for the Unity engine's UI, event system and scene manager: the members that the game's
// scripts, the example program and the tests call. Not Unity's code.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene is loaded at the start of the next frame, through the loader that the host
        /// program registered with Engine.RegisterSceneLoader.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
