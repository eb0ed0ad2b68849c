/*
 * Pulses its object between scales 1.4 and 1 every 0.1 seconds while enabled; OnDisable stops the
 * endless loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DontTap : MonoBehaviour {
    void OnEnable () {
        StartCoroutine(ZoomAnimate());
    }

    void OnDisable () {
        StopAllCoroutines();
    }

    IEnumerator ZoomAnimate () {
        while (true) {
            StartCoroutine(Action.ZoomTo(gameObject, new Vector2(1.4f, 1.4f), 0.1f));
            yield return Wait.POINT_ONE_SECOND;
            StartCoroutine(Action.ZoomTo(gameObject, new Vector2(1f, 1f), 0.1f));
            yield return Wait.POINT_ONE_SECOND;
        }
    }
}
