using UnityEngine;
using UnityEngine.UI;

public class GamesCell : MonoBehaviour {

    public string url;
    /// <summary>
    /// Opens the web URL for this game
    /// </summary>
	public void Open () {
        // The url is set from outside and passed to the platform as is.
        Application.OpenURL(url);
    }
}
