using UnityEngine;

//Converts screen pixels to density-independent pixels (160 dpi is one to one)
public static class PixelConversion
{
    public static int ConvertPixelsToDP(int pixels)
    {
        return (int)(pixels / (Screen.dpi / 160f));
    }
}
