/*
 * Editor-time tool for every TextMeshProUGUI under this object. Ticking diableWordWrapping turns
 * word wrapping off, and ticking setMinFontSizeToTwo sets the auto-size minimum to 2. Each flag is
 * cleared before its pass, so each runs once, and both can run in the same Update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DisableTextWrapping : MonoBehaviour
{
    public bool diableWordWrapping;
    public bool setMinFontSizeToTwo;

    // Update is called once per frame
    void Update()
    {
        if (diableWordWrapping)
        {
            diableWordWrapping = false;
            DisableTextWrappingAndOverflow();
        }
        if (setMinFontSizeToTwo)
        {
            setMinFontSizeToTwo = false;
            SetMinFontSizeToTwo();
        }
    }

    void DisableTextWrappingAndOverflow()
    {
        var text = this.gameObject.GetComponentsInChildren<TMPro.TextMeshProUGUI>();
        for (int i = 0; i < text.Length; i++)
        {
            text[i].enableWordWrapping = false;
        }
    }

    void SetMinFontSizeToTwo()
    {
        var text = this.gameObject.GetComponentsInChildren<TMPro.TextMeshProUGUI>();
        for (int i = 0; i < text.Length; i++)
        {
            // fontSizeMin is the lower bound TextMeshPro uses only when auto-sizing is on.
            text[i].fontSizeMin = 2;
        }
    }
}
