// Stand-in for the Unity engine's UI (UnityEngine.UI): widgets hold their values; nothing is drawn
// and no layout is computed.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
        public Font font { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        public Transition transition { get; set; } = Transition.ColorTint;
        public bool interactable { get; set; } = true;

        public virtual void Select() => EventSystem.current?.SetSelectedGameObject(gameObject);
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();
    }

    // Select opens the on-screen keyboard; a keyboard closed with Done is dropped after the frame's
    // scripts have seen it.
    public class InputField : Selectable
    {
        protected TouchScreenKeyboard m_Keyboard;

        public string text { get; set; } = string.Empty;
        public TouchScreenKeyboardType keyboardType { get; set; }
        public bool shouldHideMobileInput { get; set; }
        public TouchScreenKeyboard touchScreenKeyboard => m_Keyboard;

        public override void Select()
        {
            base.Select();
            m_Keyboard = new TouchScreenKeyboard();
        }

        protected virtual void LateUpdate()
        {
            // Only the keyboard reference is dropped here; Unity's InputField also copies the
            // keyboard's text into the field and deactivates the field when the keyboard closes
            // with Done.
            if (m_Keyboard != null && m_Keyboard.status == TouchScreenKeyboard.Status.Done) m_Keyboard = null;
        }
    }

    public class CanvasScaler : MonoBehaviour
    {
        public float matchWidthOrHeight { get; set; }
    }

    public class GridLayoutGroup : MonoBehaviour
    {
        public Vector2 cellSize { get; set; } = new Vector2(100, 100);
        public Vector2 spacing { get; set; }
        public int constraintCount { get; set; } = 2;
    }

    public class Outline : MonoBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }
}
