/*
 * Editor-time tool: ticking replaceColors makes the next Update set every Image under this object
 * whose sprite is targetSprite to white. The flag is cleared first, so the pass runs once.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class ChangeAllImageColors : MonoBehaviour
{
    public Sprite targetSprite;
    public bool replaceColors;

    // Update is called once per frame
    void Update()
    {
        if (replaceColors)
        {
            replaceColors = false;
            ChangeAllColors();
        }
    }

    void ChangeAllColors()
    {
        var images = this.gameObject.GetComponentsInChildren<Image>();
        foreach (var image in images)
        {
            if(image.sprite == targetSprite)
            {
                image.color = Color.white;
            }
        }
    }
}
