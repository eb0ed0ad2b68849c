/*
 * Turns each swipe into either a scored move or a game over. While enabled, OnSwipe accepts a
 * swipe only when no displayed arrow points that way, meaning its flag on Manage is false. An
 * accepted swipe rotates the camera, plays an effect and calls ChangeState; a rejected one outside
 * the tutorial shows the ouch feedback and starts GameOver.
 */
using System.Collections;
using UnityEngine;
using System.Linq.Expressions;

public class Control : MonoBehaviour
{
    public GameObject swipeToDir;
    public GameObject scoreText;

    void OnEnable()
    {
        SwipeGesture.OnSwipe += OnSwipe;
    }

    void OnDisable()
    {
        SwipeGesture.OnSwipe -= OnSwipe;
    }

    void OnSwipe(string swipeDirection, Vector3 swipeRotation, Vector3 playerRotation)
    {
        // Reset on every swipe, even one ignored during pause.
        TimeLoader.CURRENT_MIN_TIME = TimeLoader.DEFAULT_MIN_TIME;

        if (GlobalData.isInPause == false)
        {
            Singleton<Manage>.Instance.isFirstSwiped = true;
            if (GlobalData.isInGamePlay)
            {
                if (GlobalData.isInPause == false)
                {
                    SoundManager.PlaySound(Singleton<SoundManager>.Instance.swipe);
                }
                // If its not true
                if ((swipeDirection == "up" && !Singleton<Manage>.Instance.UP) ||
                    (swipeDirection == "down" && !Singleton<Manage>.Instance.DOWN) ||
                    (swipeDirection == "left" && !Singleton<Manage>.Instance.LEFT) ||
                    ((swipeDirection == "right" && !Singleton<Manage>.Instance.RIGHT) && Difficulty.isExecuted == false))
                {
                    // Example: with UP and LEFT shown, "down" is accepted while "up" or any
                    // unknown string goes to the else branch. The isExecuted test binds only to
                    // the right clause. During a four-arrow round all flags are true, so every
                    // swipe is rejected.
                    Singleton<Manage>.Instance.tutorial.SetActive(false);
                    if (Difficulty.isExecuted == false)
                    {
                        Singleton<Manage>.Instance.cameraManager.RotateTo(swipeRotation);
                    }
                    if(!Tutorial.isInTutorial)
                    {
                        GameObject swipeEffectsPool = SwipeEffectsPool.Instance.GetPooledObject();
                        if (swipeEffectsPool != null) {
                            swipeEffectsPool.transform.localRotation = Quaternion.Euler(playerRotation);
                            swipeEffectsPool.SetActive(true);
                        }
                    }
                    ChangeState(playerRotation);
                }
                else
                {
                    // If the game is not in tutorial mode
                    if (!Tutorial.isInTutorial)
                    {
                        // In the tutorial a wrong swipe only plays the sound and sets the
                        // first-swipe flag.
                        Singleton<Manage>.Instance.ouchImage.sprite = Singleton<Manage>.Instance.wrongSwipeSprite;
                        Singleton<Manage>.Instance.ouch.SetActive(true);
                        ScoreManager.Instance.score.text = Localize.Instance.GetTextValue(Localize.GetMemberName<string>(() => Messages.ouch));
                        ScoreManager.Instance.score.gameObject.transform.localScale = new Vector2(1f, 1f);
                        swipeToDir.SetActive(false);

                        GameObject swipeEffectsPool2 = SwipeEffectsPool.Instance.GetPooledObject();
                        if (swipeEffectsPool2 != null) {
                            swipeEffectsPool2.transform.localRotation = Quaternion.Euler(playerRotation);
                            swipeEffectsPool2.SetActive(true);
                        }

                        // The GameOver coroutine belongs to this component, so deactivating this
                        // object stops it.
                        StartCoroutine(Singleton<Manage>.Instance.GameOver());
                    }
                }
            }
        } 
    }

    /// <summary>
    /// Advances after a good move: new cube colour, full timer bar, score increase and a new arrow
    /// count; in the tutorial the hint returns a second later.
    /// </summary>
    public void ChangeState(Vector3 playerRotation)
    {
        Cube.Instance.ChangeColor();
        Singleton<Manage>.Instance.timeLoader.fillAmount = 1;
        StartCoroutine(ScoreManager.Instance.IncreaseScore());
        Difficulty.SetNoOfArrow();
        if (Tutorial.isInTutorial) 
        {
            StartCoroutine(ActiveTut());
        }

        TimeLoader.CURRENT_MIN_TIME = TimeLoader.DEFAULT_MIN_TIME;
    }

    IEnumerator ActiveTut()
    {
        yield return Wait.ONE_SECOND;
        // Checked again because the tutorial may have ended during the wait.
        if (Tutorial.isInTutorial)
        {
            Singleton<Manage>.Instance.tutorial.SetActive(true);
        }
    }
}
