// Stand-in for the engine's UI components (UnityEngine.UI), not the engine: nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Button : Component
    {
    }
}
