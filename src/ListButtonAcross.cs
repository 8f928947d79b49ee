using UnityEngine;

/// <summary>
/// An area dragged across (the level pages, the garage turntable); it reports through
/// BaseButton's drag and leave handlers.
/// </summary>
public class ListButtonAcross : BaseButton
{
}
