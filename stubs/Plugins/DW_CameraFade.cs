// Stand-in for the water asset's camera fade: prints the fade it would draw.
using UnityEngine;

public static class DW_CameraFade
{
    public static void StartAlphaFade(Color color, bool isFadeIn, float fadeDuration, float fadeDelay = 0)
    {
        Debug.Log("[CameraFade] fade " + (isFadeIn ? "in" : "out") + " from " + color + " over " + fadeDuration + " s after " + fadeDelay + " s");
    }
}
