/*
 * Fades the cube's material through the ColorList palette, one step per ChangeColor call, and
 * flashes it between two colours on game over. Each fade is a coroutine that lerps from the
 * current colour toward a target, with t reaching 1 after the given duration.
 */
using UnityEngine;
using System.Collections;

public class Cube : MonoBehaviour {

    public static Cube Instance;

    public GameObject cube;

    public float changeColorDuration = 0.5f;

    Material material;
    int currentIndex;

    void Awake () {
        if (Instance == null) {
            Instance = this;
        }
        // Renderer.material returns this renderer's own material instance, so colour changes leave
        // the shared asset untouched.
        material = cube.GetComponent<MeshRenderer>().material;
    }

    void Start () {
        // Starts at a random entry from 1 to Count - 1.
        currentIndex = Random.Range(1, ColorList.instance.list.Count);
        ChangeColor();
    }

    public void ChangeColor () {
        StartCoroutine(Instance.ChangingColor());
        // Wraps after the last entry: with 18 colours, index 17 goes back to 0.
        if (currentIndex < ColorList.instance.list.Count - 1) {
            ++currentIndex;
        } else {
            currentIndex = 0;
        }
    }

    public IEnumerator ChangingColor () {
        float t = 0.0f;
        while (t < 1) {
            t += Time.deltaTime/changeColorDuration;
            material.color = Color.Lerp(material.color, Colors.RGBA((int)ColorList.instance.list[currentIndex][0],
                                                            (int)ColorList.instance.list[currentIndex][1],
                                                            (int)ColorList.instance.list[currentIndex][2],
                                                            255), t);
            yield return null;
        }
    }

    /// <summary>
    /// Alternates the two colours six times, 0.2 seconds apart, for about 1.2 seconds.
    /// </summary>
    public IEnumerator GameOverEffect () {
        StartCoroutine(ChangeColorTo(Colors.RGBA(255, 41, 103, 255)));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(ChangeColorTo(Colors.RGBA(255, 104, 148, 255)));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(ChangeColorTo(Colors.RGBA(255, 41, 103, 255)));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(ChangeColorTo(Colors.RGBA(255, 104, 148, 255)));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(ChangeColorTo(Colors.RGBA(255, 41, 103, 255)));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(ChangeColorTo(Colors.RGBA(255, 104, 148, 255)));
        yield return Wait.POINT_TWO_SECOND;
        yield return null;
    }

    IEnumerator ChangeColorTo (Color color) {
        float t = 0.0f;
        while (t < 1) {
            t += Time.deltaTime/0.2f;
            material.color = Color.Lerp(material.color, color, t);
            yield return null;
        }
    }

}
