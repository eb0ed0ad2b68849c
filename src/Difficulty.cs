/*
 * Raises difficulty with the score and runs the four-arrow round. Update applies the timer speed
 * for the current score. It also watches for all four direction flags being up, a state where no
 * swipe is correct. Change then waits a second, scores the point itself and draws a new arrow
 * count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Linq.Expressions;

public class Difficulty : MonoBehaviour
{
    public static int noOfArrow = 2;
    public Text dontTap;
    /// <summary>
    /// Set from the start of a four-arrow round until Change ends. It blocks the speed table and
    /// Control's right-swipe acceptance.
    /// </summary>
    public static bool isExecuted;

    public Dictionary<int, int> wrongDirectionFrequency;

    int tempWrongDirectionFrequency;
    public Dictionary<int, int> wrongDirectionMaxArrow;

    Dictionary<int, float> diffTimeSpeed;
    float tempTimeLoader = 3f;
    float timeReducingSpeed = 3f;
    bool isDontSwipeShown=false;

    void Start()
    {

        diffTimeSpeed = new Dictionary<int, float>();
        // A speed applies when the score equals a key and stays until the next key, so scores 3 to
        // 5 use 1.8.
        diffTimeSpeed.Add(3, 1.8f);
        diffTimeSpeed.Add(6, 1.7f);
        diffTimeSpeed.Add(9, 1.6f);
        diffTimeSpeed.Add(12, 1.5f);
        diffTimeSpeed.Add(15, 1.4f);
        diffTimeSpeed.Add(18, 1.3f);
        diffTimeSpeed.Add(21, 1.2f);
        diffTimeSpeed.Add(24, 1.0f);
        // WrongDirection
        wrongDirectionFrequency = new Dictionary<int, int>();
        wrongDirectionFrequency.Add(3, 2);

        wrongDirectionMaxArrow = new Dictionary<int, int>();
        wrongDirectionMaxArrow.Add(3, 4);

    }

    void Update()
    {
        if (diffTimeSpeed.ContainsKey(GlobalData.score) && !isExecuted) {
            TimeLoader.reducingSpeed = diffTimeSpeed[GlobalData.score];
        }
        // If an arrow was reversed, for example UP turned to DOWN, UP stays false and a normal
        // swipe is still expected.
        if (noOfArrow == 4
        && Singleton<Manage>.Instance.UP
        && Singleton<Manage>.Instance.DOWN
        && Singleton<Manage>.Instance.LEFT
        && Singleton<Manage>.Instance.RIGHT)
        {
            // Turn off the tutorial
            Singleton<Manage>.Instance.tutorial.SetActive(false);
            if (isExecuted == false)
            {
                if(Tutorial.isInTutorial)
                {            
                    Singleton<ContextMenu>.Instance.dontTap.SetActive(true);
                    dontTap.text = Localize.Instance.GetTextValue(Localize.GetMemberName<string>(() => Messages.dont_tap));
                    SoundManager.PlaySound(Singleton<SoundManager>.Instance.dontTap);
                }
                isExecuted = true;
                // Saved so Change can restore it after the round's faster timer.
                tempTimeLoader = TimeLoader.reducingSpeed;
                TimeLoader.reducingSpeed = timeReducingSpeed;
                StartCoroutine(Change());
            }
        } else {
            dontTap.text = Localize.Instance.GetTextValue(Localize.GetMemberName<string>(() => Messages.swipe_to_the_direction));
            Singleton<ContextMenu>.Instance.dontTap.SetActive(false);
        }
    }


    IEnumerator Change()
    {
        yield return Wait.ONE_SECOND;
        if (!GlobalData.isGameOver)
        {
            Singleton<ContextMenu>.Instance.dontTap.SetActive(false);
            Singleton<Manage>.Instance.cameraManager.RotateTo(new Vector3(90, 0, 0));
            Cube.Instance.ChangeColor();
            Singleton<Manage>.Instance.timeLoader.fillAmount = 1;
            StartCoroutine(ScoreManager.Instance.IncreaseScore());
            SetNoOfArrow();
            TimeLoader.reducingSpeed = tempTimeLoader;
            yield return Wait.POINT_FIVE_SECOND;
            StartCoroutine(ActiveTut());
        }
        // Cleared even on game over, so a later round can start.
        isExecuted = false;
        yield return null;
    }

    public static void SetNoOfArrow()
    {
        // Outside the tutorial, values 1–7 give 2 arrows, 8–9 give 3 and 10 gives 4, a 70/20/10
        // split at any score. In the tutorial 2 to 4 are equally likely.
        int randomValue = UnityEngine.Random.Range(1, 11);
        if (Tutorial.isInTutorial)
        {
            noOfArrow = UnityEngine.Random.Range(2, 5);
        } else if (randomValue < 2 && GlobalData.score > 10)
        {
            noOfArrow = 2;
        }
        else if (randomValue < 5)
        {
            noOfArrow = 2;
        }
        else if (randomValue < 8)
        {
            noOfArrow = 2;
        }
        else if(randomValue < 10)
        {
            noOfArrow = 3;
        }
        else
        {
            noOfArrow = 4;
        }
    }

    IEnumerator ActiveTut()
    {
        yield return Wait.ONE_SECOND;
        if (Tutorial.isInTutorial)
        {
            Singleton<Manage>.Instance.tutorial.SetActive(true);
        }
    }
}
