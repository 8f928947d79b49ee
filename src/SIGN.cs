using UnityEngine;

/// <summary>
/// Button signs of the tutorial screen.
/// </summary>
public enum SIGN
{
    CHOOSE_GRAVITY = 130,
    CHOOSE_BUTTON,
    TEACH_CHOOSE_OK,
    TEACH_NITRO_OK,
    TEACH_POINT_OK
}
