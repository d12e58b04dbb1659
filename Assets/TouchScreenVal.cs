using UnityEngine;

/// <summary>
/// One touch area in screen pixels (bottom-left origin, as touches are).
/// </summary>
public class TouchScreenVal
{
    private Rect touchArea;
    private Vector2 lastPosition;
    private bool dragging;

    public TouchScreenVal(Rect area)
    {
        touchArea = area;
    }

    /// <summary>
    /// How far the first touch inside the area moved since the last frame; zero when none moved or
    /// the touch has just begun. With normalize, the direction alone.
    /// </summary>
    public Vector2 OnDragDirection(bool normalize)
    {
        foreach (Touch touch in Input.touches)
        {
            if (!touchArea.Contains(touch.position))
                continue;
            Vector2 drag = dragging && touch.phase != TouchPhase.Began ? touch.position - lastPosition : Vector2.zero;
            lastPosition = touch.position;
            dragging = touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled;
            return normalize ? drag.normalized : drag;
        }
        dragging = false;
        return Vector2.zero;
    }
}
