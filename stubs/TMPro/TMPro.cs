// Stand-in for TextMesh Pro (TMPro): text holders, like UnityEngine.UI.Text. Nothing is drawn.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic
    {
        public string text { get; set; } = "";
    }

    /// <summary>Text in the world (a MeshRenderer in Unity).</summary>
    public class TextMeshPro : TMP_Text { }

    /// <summary>Text on a Canvas.</summary>
    public class TextMeshProUGUI : TMP_Text { }
}
