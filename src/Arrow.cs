/*
 * Represents one arrow of a set. On each enable it restores its inspector direction and may turn
 * its model 180° around Y and invert that direction. It then raises the matching direction flag on
 * the Manage singleton, so the flags reflect what is actually displayed.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    [HideInInspector] public enum ArrowSign
    {
        UP, DOWN, LEFT, RIGHT
    }

    public ArrowSign arrowSign;

    [HideInInspector] public bool triggerToShowWrongDirection;
    /// <summary>
    /// Captured in Awake so a flip made in one activation does not carry into the next one.
    /// </summary>
    private ArrowSign defaultArrowSign; // will be set in Awake()

    private GameObject modelArrow;

    void Awake () {
        modelArrow = transform.Find("Model").gameObject;
        defaultArrowSign = arrowSign;
    }

    void OnEnable () {
        arrowSign = defaultArrowSign;
        modelArrow.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));
        ChangeRotationRandomly();
        if (arrowSign == ArrowSign.UP) {
            Singleton<Manage>.Instance.UP = true;
        }
        if (arrowSign == ArrowSign.DOWN) {
            Singleton<Manage>.Instance.DOWN = true;
        }
        if (arrowSign == ArrowSign.LEFT) {
            Singleton<Manage>.Instance.LEFT = true;
        }
        if (arrowSign == ArrowSign.RIGHT) {
            Singleton<Manage>.Instance.RIGHT = true;
        }
    }

    void ChangeRotationRandomly () {
        // Show WrongDirection
        if (triggerToShowWrongDirection) {
            // The trigger is one-shot. Because OnEnable reads it, it has to be set before
            // SetActive(true) for a flip to happen.
            triggerToShowWrongDirection = false;
            modelArrow.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
            if (arrowSign == ArrowSign.UP) {
                arrowSign = ArrowSign.DOWN;
            } else if (arrowSign == ArrowSign.DOWN) {
                arrowSign = ArrowSign.UP;
            } else if (arrowSign == ArrowSign.LEFT) {
                arrowSign = ArrowSign.RIGHT;
            } else if (arrowSign  == ArrowSign.RIGHT) {
                arrowSign = ArrowSign.LEFT;
            }
        }
    }

    void AntiSwipeArrow () {

    }
}
