using UnityEngine;

/// <summary>
/// Crash sounds of the race, played by CT_Audio.
/// </summary>
public enum STATE_AUDIO_NAME
{
    FAIL_ENVIRONMENT,
    BOY_HIT
}
