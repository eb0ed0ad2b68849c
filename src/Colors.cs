/*
 * Each 0-255 component is divided by 255f; Alpha changes only the alpha of its copied struct.
 */
using UnityEngine;

/// <summary>
/// Colors from 0-255 components.
/// </summary>
public class Colors
{
    public static Color RGBA(int r, int g, int b, int a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    public static Color Alpha(Color color, int a)
    {
        color.a = a / 255f;
        return color;
    }
}
