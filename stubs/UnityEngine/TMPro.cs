// Stand-in for TextMesh Pro's text components (TMPro), for running the project's scripts outside Unity.
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    /// <summary>Declares text itself: the script bindings look up set_text on this type only.</summary>
    public abstract class TMP_Text : MaskableGraphic
    {
        string m_text = "";

        public virtual string text { get => m_text; set => m_text = value; }
    }

    /// <summary>Declares transform itself, as the TextMeshPro component does: the script bindings look up get_transform on this type only.</summary>
    public class TextMeshPro : TMP_Text
    {
        public new Transform transform => base.transform;
    }
}
