using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Tween coroutines: each moves its value from where it is to the target over the duration.
/// </summary>
public class Action
{
    public static IEnumerator Move(GameObject g, Vector2 to, float duration)
    {
        Vector3 from = g.transform.localPosition;
        return Tween(duration, (t) => g.transform.localPosition = Vector3.Lerp(from, to, t));
    }

    public static IEnumerator ZoomTo(GameObject g, Vector2 to, float duration)
    {
        Vector3 from = g.transform.localScale;
        return Tween(duration, (t) => g.transform.localScale = Vector3.Lerp(from, to, t));
    }

    public static IEnumerator FadeTo(Image image, float alpha, float duration)
    {
        Color from = image.color;
        Color to = new Color(from.r, from.g, from.b, alpha);
        return Tween(duration, (t) => image.color = Color.Lerp(from, to, t));
    }

    /// <summary>
    /// Steps t from 0 to 1 over the duration, a frame at a time.
    /// </summary>
    static IEnumerator Tween(float duration, System.Action<float> step)
    {
        for (float t = 0; t < 1; )
        {
            t += Time.deltaTime / duration;
            step(t);
            yield return null;
        }
    }
}
