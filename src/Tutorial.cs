using UnityEngine;

/// <summary>
/// Sits on the tutorial hand. Enabling it puts the run in tutorial mode; HideTutorial and the next
/// load of the GamePlay scene clear it.
/// </summary>
public class Tutorial : MonoBehaviour
{
    private const string TUTORIAL_SHOWN_KEY = "tutorialShown";
    public static bool isInTutorial;

    void OnEnable()
    {
        isInTutorial = true;
    }

    /// <summary>
    /// True on the first run ever only.
    /// </summary>
    public static bool IsNeedToShowTutorial()
    {
        if (PlayerPrefs.GetInt(TUTORIAL_SHOWN_KEY) == 1)
        {
            return false;
        }
        PlayerPrefs.SetInt(TUTORIAL_SHOWN_KEY, 1);
        return true;
    }
}
