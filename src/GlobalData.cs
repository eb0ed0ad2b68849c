/*
 * Static game state shared by all scripts. The wrong-direction values start at 1-in-4 odds and one
 * arrow, and Difficulty's tables replace them by score.
 */
using UnityEngine;

public class GlobalData : MonoBehaviour {
    public static bool canSwipe = true;
    public static int score;
    public static bool isGameOver;
    public static bool isInGamePlay;
    public static bool isInPause;
    public static bool isPlayButtonClicked;
    public static string swipeDirection;
    public static int wrongDirectionFrequency = 4; // 1 time for 4 times
    public static int wrongDirectionMaxArrow = 1;
    public static bool isRevivalGamePlayPlayed;
    public static Texture2D faultyTex;
}
