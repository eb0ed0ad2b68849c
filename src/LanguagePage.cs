using UnityEngine;

/// <summary>
/// Reports only that the language page was opened.
/// </summary>
public class LanguagePage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		CAnalytics.Report ("Swiperoo - Language");
	}
}
