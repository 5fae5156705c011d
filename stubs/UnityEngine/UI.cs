// Stand-in of the engine's UI (UnityEngine.UI), not the UI itself: an image holds its sprite.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }
}
