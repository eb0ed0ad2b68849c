/*
 * Sets the attached Text to the localized value keyed by this GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetLocalization : MonoBehaviour {
	// Use this for initialization
	void Start () {
	    this.gameObject.GetComponent<Text>().text = Localize.Instance.GetTextValue(this.gameObject.name);
	}
}
