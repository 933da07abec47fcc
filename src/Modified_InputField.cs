using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Modified_InputField : InputField
{
    private GameController gameController;

    void Update()
    {
        // Unity built-in submit on Enter doesn't work in WebGL builds,
        // so we manually detect when a mobile keyboard gets closed for
        // the same effect.
        if ((m_Keyboard != null) && (m_Keyboard.status == TouchScreenKeyboard.Status.Done))
        {
            // The controller is looked up lazily on the first Done status and cached, so the scene
            // search runs once rather than every frame.
            if (gameController == null)
                gameController = FindObjectOfType<GameController>();
            gameController.ClickTextInputSubmit(false);
        }
    }
}
