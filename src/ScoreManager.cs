using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager Instance;
    /// <summary>
    /// The run's score label; OUCH and TIME UP show on it too.
    /// </summary>
    public Text score;
    public GameObject tutorial;
    public Text gameOverScore, bestScore;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // ContextMenu.Awake compares the score with the stored best to celebrate a new best, so the
        // stored best is raised only now, after every Awake.
        if (GlobalData.isGameOver && GlobalData.score > PlayerPrefs.GetInt("highScore"))
        {
            PlayerPrefs.SetInt("highScore", GlobalData.score);
        }
    }

    public IEnumerator IncreaseScore()
    {
        GlobalData.score++;
        score.text = GlobalData.score.ToString();
        StartCoroutine(Action.ZoomTo(score.gameObject, new Vector2(1.2f, 1.2f), .1f));
        yield return Wait.POINT_ONE_SECOND;
        StartCoroutine(Action.ZoomTo(score.gameObject, new Vector2(1f, 1f), .1f));
    }

    public void SetHighScore()
    {
        gameOverScore.text = GlobalData.score.ToString();
        bestScore.text = System.Math.Max(GlobalData.score, PlayerPrefs.GetInt("highScore")).ToString();
    }
}
