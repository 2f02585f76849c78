/*
 * Holds fixed RGBA colors for UI use; as instance fields, each GameColor carries its own values.
 */
using UnityEngine;

/// <summary>
/// 各种UI系统的颜色
/// </summary>
public class GameColor{
    public Color Blue = new Color(0.34f, 0.43f, 0.76f, 1);
    public Color Purple = new Color(0.58f, 0.21f, 0.86f, 1);
    public Color Black = new Color(0f, 0f, 0f, 1f);
    public Color White = new Color(1f, 1f, 1f, 1f);
}
