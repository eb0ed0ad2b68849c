/*
 * Totals are kept in PlayerPrefs. When a run ends, AddGame adds one game, its score and its whole
 * seconds. Start fills the Stats page from these totals, and the best score comes from the
 * highScore key that ScoreManager writes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Keeps the numbers of the games played, and shows them on the Stats page.
/// </summary>
public class Stat : MonoBehaviour
{
    private const string GAME_PLAYED_KEY = "statGamePlayed";
    private const string TOTAL_SCORE_KEY = "statTotalScore";
    private const string TIME_SPENT_KEY = "statTimeSpent";

    public Text gamePlayed, totalScore, average, best, timeSpent;

    void Start()
    {
        int played = PlayerPrefs.GetInt(GAME_PLAYED_KEY);
        gamePlayed.text = GetTotalGamePlayed();
        totalScore.text = PlayerPrefs.GetInt(TOTAL_SCORE_KEY).ToString();
        // This is integer division, so a total of 25 over 4 games shows 6, and with no games
        // played it shows 0.
        average.text = (played == 0 ? 0 : PlayerPrefs.GetInt(TOTAL_SCORE_KEY) / played).ToString();
        best.text = PlayerPrefs.GetInt("highScore").ToString();
        // A stored total of 3725 seconds shows as 01:02:05.
        timeSpent.text = TimeSpan.FromSeconds(PlayerPrefs.GetInt(TIME_SPENT_KEY)).ToString(@"hh\:mm\:ss");
    }

    public static string GetTotalGamePlayed()
    {
        return PlayerPrefs.GetInt(GAME_PLAYED_KEY).ToString();
    }

    public static void AddGame(int score, float seconds)
    {
        PlayerPrefs.SetInt(GAME_PLAYED_KEY, PlayerPrefs.GetInt(GAME_PLAYED_KEY) + 1);
        PlayerPrefs.SetInt(TOTAL_SCORE_KEY, PlayerPrefs.GetInt(TOTAL_SCORE_KEY) + score);
        // The cast drops the fraction, so a 12.9-second run adds 12.
        PlayerPrefs.SetInt(TIME_SPENT_KEY, PlayerPrefs.GetInt(TIME_SPENT_KEY) + (int)seconds);
    }
}
