/*
 * Editor-time batch tool: ticking a bool in the Inspector makes the next Update apply newFont or
 * newScale to every Text under this object, then clears that flag so the change runs once. With
 * both ticked, fonts go first and scales follow on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

 [ExecuteInEditMode]
public class ChangeAllFonts : MonoBehaviour
{
    public int newScale;
    public Font newFont;
    public bool excecuteChangeFonts;
    public bool excecuteChangeScales;

    // Update is called once per frame
    void Update()
    {
        if (excecuteChangeFonts)
        {
            ChangeFonts();
            excecuteChangeFonts = false;
        }
        else if (excecuteChangeScales)
        {
            ChangeScales();
            excecuteChangeScales = false;
        }
    }

    private void ChangeFonts()
    {
        var texts = this.GetComponentsInChildren<Text>();
        foreach (var item in texts)
        {
            item.font = newFont;
        }
    }

    private void ChangeScales()
    {
        var texts = this.GetComponentsInChildren<Text>();
        foreach (var item in texts)
        {
            // The two-argument Vector3 leaves z at 0, so newScale 2 gives a localScale of (2, 2,
            // 0).
            item.GetComponent<RectTransform>().localScale = new Vector3(newScale, newScale);
        }
    }
}
