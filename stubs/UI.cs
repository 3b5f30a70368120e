// Plain stand-in for the Unity engine: the UI components (plain data, no messages).
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite { get; set; }

        public Color32 color { get; set; } = new Color32(255, 255, 255, 255);

        /// <summary>Nothing to size without a renderer.</summary>
        public void SetNativeSize() { }
    }

    public class Text : Component
    {
        private string content = "";

        public string text
        {
            get { return content; }
            set { content = value ?? ""; }
        }

        public Color32 color { get; set; } = new Color32(0, 0, 0, 255);

        public Font font { get; set; }

        public FontStyle fontStyle { get; set; }
    }

    public class Button : Component
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        public bool interactable { get; set; } = true;
    }

    public class InputField : Component
    {
        private string content = "";

        public UnityEvent<string> onValueChanged { get; set; } = new UnityEvent<string>();

        /// <summary>A new value is stored, then announced; a listener may set it again meanwhile.</summary>
        public string text
        {
            get { return content; }
            set
            {
                string next = value ?? "";
                if (next == content)
                    return;
                content = next;
                onValueChanged.Invoke(next);
            }
        }
    }

    public class Outline : Component
    {
        public Color32 effectColor { get; set; }
    }
}
