// Stand-in for TextMesh Pro (TMPro), the Unity engine's text package: texts hold their values and
// settings; nothing is drawn.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public enum TextAlignmentOptions { Left, Right, Midline, MidlineLeft, MidlineRight }

    public class TMP_Text : Graphic
    {
        public string text { get; set; } = string.Empty;
        public float fontSize { get; set; } = 36f;
        public float fontSizeMax { get; set; } = 72f;
        public float fontSizeMin { get; set; } = 18f;
        public TextAlignmentOptions alignment { get; set; }
        public bool enableWordWrapping { get; set; } = true;
    }

    public class TextMeshProUGUI : TMP_Text { }

    // Setting text raises onValueChanged and shows the text in its text component.
    public class TMP_InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }

        protected TouchScreenKeyboard m_Keyboard;
        private string value = string.Empty;

        public OnChangeEvent onValueChanged { get; private set; } = new OnChangeEvent();
        public TMP_Text textComponent { get; set; }
        public TouchScreenKeyboardType keyboardType { get; set; }
        public bool shouldHideMobileInput { get; set; }
        public int caretPosition { get; set; }
        public TouchScreenKeyboard touchScreenKeyboard => m_Keyboard;

        public string text
        {
            get => value;
            set
            {
                if (this.value == value) return;
                this.value = value;
                if (textComponent != null) textComponent.text = value;
                onValueChanged.Invoke(value);
            }
        }

        public override void Select()
        {
            base.Select();
            // Here the keyboard is created the moment the field is selected, with no platform
            // check. TextMesh Pro opens it through TouchScreenKeyboard.Open on a later update, and
            // only where touch keyboards are supported.
            m_Keyboard = new TouchScreenKeyboard();
        }

        protected virtual void LateUpdate()
        {
            if (m_Keyboard != null && m_Keyboard.status == TouchScreenKeyboard.Status.Done) m_Keyboard = null;
        }
    }
}
