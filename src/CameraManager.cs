using UnityEngine;
using System.Collections;

/// <summary>
/// Turns the camera after a swipe, then shows the next set of arrows on the other arrow root, so
/// the number of arrows that Difficulty sets right after RotateTo is the one shown.
/// </summary>
public class CameraManager : MonoBehaviour
{
    public float turnDuration = .2f;
    int currentRoot = -1;

    public void RotateTo(Vector3 rotation)
    {
        StartCoroutine(Turning(rotation));
    }

    IEnumerator Turning(Vector3 rotation)
    {
        for (float t = 0; t < 1; )
        {
            float step = System.Math.Min(Time.deltaTime / turnDuration, 1 - t);
            t += step;
            transform.Rotate(rotation * step);
            yield return null;
        }

        var roots = Singleton<Manage>.Instance.rootArrowObjects;
        currentRoot = (currentRoot + 1) % roots.Length;
        roots[currentRoot].GetComponent<Arrows>().Show(transform.localRotation);
    }
}
