/*
 * Shared enums for movement axes, flare polarity, item visual effects, and pressed-key codes for
 * speed, movement and turning.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public enum Axis
{
    X, Y, XY
}
public enum FlareType
{
    Negative,
    Positive
}
public enum ItemEffect
{
    Pulsing,
    Fade,
    None
}
public enum PressedKeyCode
{
    SpeedUpPressed,
    SpeedDownPressed,
    ForwardPressed,
    BackPressed,
    LeftPressed,
    RightPressed,
    TurnLeftPressed,
    TurnRightPressed
}
