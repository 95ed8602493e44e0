// Stand-in for TextMesh Pro: a text on the screen, held and not drawn.
namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
