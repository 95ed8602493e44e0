// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): plain
// holders of what a screen would show; nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>Routes the player's clicks to the scripts; here the host's command loop does that.</summary>
    public class EventSystem : MonoBehaviour { }
}
