/*
 * Pulses the object while it is enabled, scaling it to 1.2 and then to 0.8, 0.2 s per step, in an
 * endless loop.
 */
using UnityEngine;
using System.Collections;
public class WrongSwipe : MonoBehaviour
{

    void OnEnable()
    {
        StartCoroutine(Show());
    }

    IEnumerator Show()
    {
        // The loop never exits on its own; Unity stops it when the GameObject is deactivated, and
        // OnEnable starts a new one.
        while (true)
        {
            StartCoroutine(Action.ZoomTo(gameObject, new Vector2(1.2f, 1.2f), .2f));
            yield return Wait.POINT_TWO_SECOND;
            StartCoroutine(Action.ZoomTo(gameObject, new Vector2(.8f, .8f), .2f));
            yield return Wait.POINT_TWO_SECOND;
        }
    }
}
