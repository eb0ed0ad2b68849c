using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The timer bar. It drains only in a run, after the first swipe, out of pause and out of the
/// tutorial; an empty bar ends the run.
/// </summary>
public class TimeLoader : MonoBehaviour
{
    /// <summary>
    /// Seconds a full bar lasts; Difficulty lowers it as the score grows.
    /// </summary>
    public static float reducingSpeed = 3f;
    /// <summary>
    /// Seconds after a swipe before the bar drains again.
    /// </summary>
    public static float DEFAULT_MIN_TIME = .5f;
    public static float CURRENT_MIN_TIME;

    Image bar;

    void Awake()
    {
        bar = GetComponent<Image>();
        reducingSpeed = 3f;
    }

    void Update()
    {
        if (!GlobalData.isInGamePlay || GlobalData.isInPause || Tutorial.isInTutorial || !Singleton<Manage>.Instance.isFirstSwiped)
        {
            return;
        }
        if (CURRENT_MIN_TIME > 0)
        {
            CURRENT_MIN_TIME -= Time.deltaTime;
            return;
        }
        bar.fillAmount -= Time.deltaTime / reducingSpeed;
        if (bar.fillAmount <= 0)
        {
            Singleton<Manage>.Instance.ouch.SetActive(true);
            ScoreManager.Instance.score.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.times_up));
            StartCoroutine(Singleton<Manage>.Instance.GameOver());
        }
    }
}
