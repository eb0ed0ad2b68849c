using UnityEngine;

public class ProgressBar : MonoBehaviour 
{
    // Update is called once per frame
    void Update()
    {
        // Spins at 200 degrees per second, independent of frame rate.
        this.transform.Rotate(Vector3.forward * Time.deltaTime * 200);
    }
}
