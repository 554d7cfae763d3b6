// Stand-in for the Unity engine: the UI and TextMeshPro types that the scripts use.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        /// <summary>
        /// A plain field here: setting it fires no change event, unlike TMP_Dropdown.value.
        /// </summary>
        public int value;
    }

    public class TMP_InputField : UnityEngine.Behaviour
    {
        public string text = "";
        public TMP_InputValidator inputValidator;
    }

    public abstract class TMP_InputValidator : UnityEngine.ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }
}
