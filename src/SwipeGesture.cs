/*
 * A drag counts from the press to the release, and canSwipe is checked only at release. A drag
 * shorter than minSwipeDistance on both axes is ignored. Otherwise the longer axis sets the
 * direction, which is stored in GlobalData.swipeDirection before OnSwipe is raised.
 */
using UnityEngine;

/// <summary>
/// Reads a mouse or touch drag and raises OnSwipe with its direction, the camera's turn for it and
/// the rotation of the swipe effect.
/// </summary>
public class SwipeGesture : MonoBehaviour
{
    public delegate void Swipe(string direction, Vector3 swipeRotation, Vector3 playerRotation);
    public static event Swipe OnSwipe;

    public float minSwipeDistance = 50f;
    Vector3 startPosition;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            startPosition = Input.mousePosition;
        }
        else if (Input.GetMouseButtonUp(0) && GlobalData.canSwipe)
        {
            Vector3 drag = Input.mousePosition - startPosition;
            if (System.Math.Max(System.Math.Abs(drag.x), System.Math.Abs(drag.y)) < minSwipeDistance)
            {
                return;
            }

            // A tie between the axes counts as vertical. For a drag of (120, -80), the direction
            // is "right", the turn is (0,-90,0) and the effect's rotation is (0,0,-90).
            if (System.Math.Abs(drag.x) > System.Math.Abs(drag.y))
            {
                Raise(drag.x > 0 ? "right" : "left", new Vector3(0, drag.x > 0 ? -90 : 90, 0), new Vector3(0, 0, drag.x > 0 ? -90 : 90));
            }
            else
            {
                // The effect's rotation is 0 for up and 180 for down.
                Raise(drag.y > 0 ? "up" : "down", new Vector3(drag.y > 0 ? 90 : -90, 0, 0), new Vector3(0, 0, drag.y > 0 ? 0 : 180));
            }
        }
    }

    void Raise(string direction, Vector3 swipeRotation, Vector3 playerRotation)
    {
        GlobalData.swipeDirection = direction;
        // The direction is still stored even when no handler is attached.
        if (OnSwipe != null)
        {
            OnSwipe(direction, swipeRotation, playerRotation);
        }
    }
}
