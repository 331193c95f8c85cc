using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The gameplay scene's screen fade: FadeIn brings the full-screen overlay to opaque over the given
/// seconds, FadeOut brings it back to clear.
/// </summary>
public class Fader : MonoBehaviour
{
    public static Fader Instance;
    public Image overlay;

    void Awake()
    {
        Instance = this;
    }

    public void FadeIn(float seconds)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(1, seconds));
    }

    public void FadeOut(float seconds)
    {
        StopAllCoroutines();
        StartCoroutine(Fade(0, seconds));
    }

    IEnumerator Fade(float alpha, float seconds)
    {
        Color c = overlay.color;
        float from = c.a;
        for (float t = 0; t < seconds; t += Time.deltaTime)
        {
            c.a = from + (alpha - from) * t / seconds;
            overlay.color = c;
            yield return null;
        }
        c.a = alpha;
        overlay.color = c;
    }
}
