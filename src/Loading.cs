using UnityEngine;

public class Loading : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		// Spins about the local Z axis at 100 degrees per second, independent of frame rate.
		transform.Rotate(Vector3.forward * 100 * Time.deltaTime, Space.Self);
	}
}
