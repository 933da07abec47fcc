using UnityEngine;

public class ParentWidthScaler : MonoBehaviour
{
    // This component scales a gameObject so that it's width matches its parent.
    // Useful for daisy-chaining scalers that otherwise might be scaling parents
    // underneath them and thereby exert force on parent's scalers that would
    // override the child's desired size.

    private RectTransform thisRectTransform;
    private RectTransform parentRectTransform;
    private float parentWidth;

    private void Start()
    {
        thisRectTransform = GetComponent<RectTransform>();
        parentRectTransform = transform.parent.GetComponent<RectTransform>();
        ScaleToParentWidth();
    }

    private void Update()
    {
        // Rescales only when the parent's width changes, since parentWidth caches the width used
        // for the last scale.
        if (parentWidth != parentRectTransform.rect.width)
        {
            ScaleToParentWidth();
        }
    }

    public void ScaleToParentWidth()
    {
        parentWidth = parentRectTransform.rect.width;
        float thisWidth = thisRectTransform.rect.width;
        // Uses the unscaled rect width, so a 200 wide parent and 100 wide child give factor 2. A
        // zero child width gives an infinite factor.
        float scaleFactor = parentWidth / thisWidth;
        // Z scale stays one, so the transform is never flattened.
        thisRectTransform.localScale = new Vector3(scaleFactor, scaleFactor, 1f);
    }

}
