/*
 * Turns drags on the panel into swipes sent through a static event that any listener can join. The
 * start position of a drag is stored. When the drag ends, the offset from that start picks one
 * direction or none.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns a drag into a swipe in its main direction, once it is longer than MIN_DISTANCE.
/// </summary>
public class SwipePanelController : MonoBehaviour, IBeginDragHandler, IEndDragHandler
{
    private const float MIN_DISTANCE = 50f;

    public delegate void SwipeEventHandler(Direction direction);
    public static event SwipeEventHandler SwipeEvent = delegate { };

    private Vector2 beginPosition;

    public void OnBeginDrag(PointerEventData eventData)
    {
        beginPosition = eventData.position;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Vector2 delta = eventData.position - beginPosition;

        // Ties go to the horizontal axis. A drag of (60, -60) reports Right. A drag of (30, 40) is
        // too short on both axes and reports nothing.
        if (Mathf.Abs(delta.x) >= Mathf.Abs(delta.y) && Mathf.Abs(delta.x) > MIN_DISTANCE)
        {
            SwipeEvent.Invoke(delta.x < 0 ? Direction.Left : Direction.Right);
        }
        else if (Mathf.Abs(delta.y) > MIN_DISTANCE)
        {
            // Screen y grows upward, so a negative y offset is Down.
            SwipeEvent.Invoke(delta.y < 0 ? Direction.Down : Direction.Up);
        }
    }
}
