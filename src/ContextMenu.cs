/*
 * Drives the menu and game-over screens. Awake picks one layout from GlobalData.isGameOver, and
 * buttons call the Show and Hide methods, which start coroutines that slide arrays of panels on or
 * off screen with Action.Move. Items in a set move one at a time, 0.1 s apart. Hide coroutines
 * store the set they hid in lastActivePanel and OnShow stores the set it showed in
 * currentActivePanel, which Back swaps between. Most navigation starts a hide and a show together,
 * so both run at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Assets;
public class ContextMenu : MonoBehaviour
{
    /// <summary>
    /// The last element is the remove-ad button, which CheckToRemoveAdButton toggles.
    /// </summary>
    public GameObject[] menuPanel;
    /// <summary>
    /// In tutorial mode only the last item is shown; otherwise all items but the last. Hiding moves
    /// all of them.
    /// </summary>
    public GameObject[] gamePlayPanel;
    public GameObject[] settingsPanel;
    public GameObject[] cloudServicesPanel;
    public GameObject[] gameOverPanels;
    public GameObject[] facebookOptions;
    public Text gameOverTitle;

    public GameObject tutorialLabel;
    public GameObject panel;
    public GameObject TOP_UI;
    public GameObject reviveOption;
    public GameObject dontTap;
    public GameObject logo;

    public GameObject menuPanelRoot;
    public GameObject gameOverPanel;
    public GameObject gameOverItemRoot;
    public GameObject pauseMenu;
    public Image capturePanel;
    public Image rawFaulty;

    public GameObject timeLoader;
    public GameObject removeAd;

    /// <summary>
    /// Set only when a hide coroutine finishes, and null until the first one does.
    /// </summary>
    GameObject[] lastActivePanel;
    /// <summary>
    /// Set only when OnShow finishes; while null, Back quits the application.
    /// </summary>
    GameObject[] currentActivePanel;
    // Use this for initialization
    void Awake()
    {
        Tutorial.isInTutorial = false;
        
        if (GlobalData.isGameOver)
        {
            menuPanelRoot.SetActive(false);
            gameOverPanel.SetActive(true);
            gameOverItemRoot.SetActive(true);
            logo.SetActive(false);
            ScoreManager.Instance.SetHighScore();
            AdService.CheckForFullScreenAds();

            CAnalytics.Report("Swiperoo - Game Over");
            RateApp.CheckForReviewApp();

            //Draw faulty screenshot
            rawFaulty.material.mainTexture = GlobalData.faultyTex;

            // A score above the stored "highScore" spawns the win particle under its spawner at
            // zero local position and rotation, plays the cheer sound and uses the highest-score
            // title.
            if (GlobalData.score > PlayerPrefs.GetInt("highScore"))
            {
                var particle = (GameObject)Instantiate(Singleton<Manage>.Instance.winParticle);
                particle.transform.parent = Singleton<Manage>.Instance.winParticleSpawner.transform;
                particle.transform.localPosition = Vector3.zero;
                particle.transform.localRotation = Quaternion.Euler(Vector3.zero);
                SoundManager.PlaySound(Singleton<SoundManager>.Instance.cheerSound);

                gameOverTitle.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.highest_score));
            }
            else
            {
                gameOverTitle.text = Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.game_over));
            }
        }
        else
        {
            menuPanelRoot.SetActive(true);
            gameOverPanel.SetActive(false);
            gameOverItemRoot.SetActive(false);
            logo.SetActive(true);

            CAnalytics.Report("Swiperoo - Menu");

            CheckToRemoveAdButton();
        }
    }

    public void CheckToRemoveAdButton()
    {
        if (IStore.CheckItem(PurchaseID.ItemID.removead.ToString()))
        {
            // Reads the last element, so menuPanel must not be empty.
            menuPanel[menuPanel.Length - 1].SetActive(false);
        }
        else
        {
            menuPanel[menuPanel.Length - 1].SetActive(true);
        }
    }

    public void CheckToOfferReviveOption()
    {
        // The counter grows on each call and resets to 0 on reaching the threshold, whether or not
        // an offer is shown. With a threshold of 3, calls 1 and 2 do nothing and call 3 may offer
        // a revive.
        AdService.INCENTIVIZE_INTERVAL_COUNT++;

        if (AdService.INCENTIVIZE_INTERVAL_COUNT >= AdService.MAX_FREQUENCY_PER_INCENTIVIZE_AD)
        {
            AdService.INCENTIVIZE_INTERVAL_COUNT = 0;
            if (AdService.IsVideoAvailable() &&
                      !GlobalData.isRevivalGamePlayPlayed)
            {
                ShowReviveOption();
            }
        }

        if (GlobalData.isRevivalGamePlayPlayed)
        {
            // Clearing after the check means a revival game blocks the offer only once.
            GlobalData.isRevivalGamePlayPlayed = false;
        }

    }

    public void ShowReviveOption()
    {
        Notification.Notify.ShowRevivePopUP();
    }

    public void HideReviveOption()
    {
        reviveOption.SetActive(false);

        StartCoroutine(OnHideToRight(new GameObject[] { gameOverPanels[0] }));
    }

    public void Back()
    {
        if (currentActivePanel != null)
        {
            // A set whose first item is tagged "Play" counts as gameplay, and Back then quits; the
            // set must not be empty.
            if (currentActivePanel[0].tag != "Play")
            {
                StartCoroutine(OnHideToLeft(currentActivePanel));
                // Hide and show run concurrently. When both finish, lastActivePanel and
                // currentActivePanel have swapped, so repeated Back presses alternate between the
                // same two panel sets. Before the first hide finishes, the menu is the set that
                // hides.
                StartCoroutine(OnShow(lastActivePanel ?? menuPanel));
            }
            else
            {
                Application.Quit();
            }
        }
        else
        {
            Application.Quit();
        }
    }

    public void ShowPauseUI()
    {
        panel.SetActive(true);
        // Colors.Alpha sets the overlay alpha to 128 for the pause menu; HidePauseUI sets it back
        // to 0.
        panel.GetComponent<Image>().color = Colors.Alpha(panel.GetComponent<Image>().color, 128);

        pauseMenu.SetActive(true);
    }

    public void HidePauseUI()
    {
        panel.SetActive(false);
        panel.GetComponent<Image>().color = Colors.Alpha(panel.GetComponent<Image>().color, 0);

        pauseMenu.SetActive(false);
    }

    public void ShowGamePlayUI()
    {
        StartCoroutine(OnShowingGamePlayUI());
    }

    public void HideGamePlayUI()
    {
        StartCoroutine(OnHidingGamePlayUI());
    }

    public void ShowFacebookOptions()
    {
        StartCoroutine(OnHideToLeft(menuPanel));
        StartCoroutine(OnShow(facebookOptions));
    }

    public void ShowCloudServicesUI()
    {
        // The panels change only inside the callback and only after a successful login, and the
        // stored high score is uploaded first; a failed login changes nothing.
        CloudService.Login((loggedIn) =>
        {
            if (loggedIn)
            {
                CloudService.SetScore(PlayerPrefs.GetInt("highScore"));
                StartCoroutine(OnHideToLeft(menuPanel));
                StartCoroutine(OnShow(cloudServicesPanel));
            }
        });
    }

    public void ShowSettingsUI()
    {
        StartCoroutine(OnHideToLeft(menuPanel));
        StartCoroutine(OnShow(settingsPanel));
    }

    public void Hide(GameObject[] menus)
    {
        StartCoroutine(OnHideToRight(menus));
    }

    public void HideLogo()
    {
        StartCoroutine(OnHidingLogo());
    }

    public void HidePanel()
    {
        StartCoroutine(OnHidingPanel());
    }

    IEnumerator OnHidingPanel()
    {
        StartCoroutine(Action.FadeTo(panel.GetComponent<Image>(),
            0, .2f));

        // Waiting as long as the 0.2 s fade lets it finish before the panel is turned off.
        yield return Wait.POINT_TWO_SECOND;

        panel.SetActive(false);
    }

    IEnumerator OnShowingGamePlayUI()
    {
        // Delays the gameplay UI by 0.5 s.
        yield return Wait.POINT_FIVE_SECOND;
        
        //Show tutoral
        if(GlobalData.isPlayButtonClicked)
        {
            // Consumes the flag set by Play or Help, so the score tutorial is turned on once per
            // press.
            GlobalData.isPlayButtonClicked = false;
            ScoreManager.Instance.tutorial.SetActive(true);
        }
        GlobalData.isInGamePlay = true;

        if (Tutorial.IsNeedToShowTutorial())
        {
            Singleton<Manage>.Instance.tutorial.SetActive(true);
        }

        if (Tutorial.isInTutorial)
        {
            // With four items, tutorial mode shows only index 3 and normal mode shows indices 0 to
            // 2.
            var gameplayMenu = gamePlayPanel[gamePlayPanel.Length - 1];
            gameplayMenu.SetActive(true);

            // Each item rises to y = 534 and then settles at 544 after 0.2 s, and the next item
            // waits for that step.
            StartCoroutine(Action.Move(gameplayMenu,
                   new Vector2(gameplayMenu.transform.localPosition.x, 534),
                   .2f));
            yield return Wait.POINT_TWO_SECOND;
            StartCoroutine(Action.Move(gameplayMenu,
                    new Vector2(gameplayMenu.transform.localPosition.x, 544),
                    .2f));
        }
        else
        {
            for (int i = 0; i < gamePlayPanel.Length - 1; i++)
            {
                var gameplayMenu = gamePlayPanel[i];
                gameplayMenu.SetActive(true);
                StartCoroutine(Action.Move(gameplayMenu,
                    new Vector2(gameplayMenu.transform.localPosition.x, 534),
                    .2f));
                yield return Wait.POINT_TWO_SECOND;
                StartCoroutine(Action.Move(gameplayMenu,
                    new Vector2(gameplayMenu.transform.localPosition.x, 544),
                    .2f));
            }
        }
    }

    IEnumerator OnHidingGamePlayUI()
    {
        // Each item is activated so its move can run, touches 534, then leaves to 893.
        for (int i = 0; i < gamePlayPanel.Length; i++)
        {
            var gameplayMenu = gamePlayPanel[i];
            gameplayMenu.SetActive(true);

            StartCoroutine(Action.Move(gameplayMenu,
                   new Vector2(gameplayMenu.transform.localPosition.x, 534),
                   .2f));
            yield return Wait.POINT_TWO_SECOND;
            StartCoroutine(Action.Move(gameplayMenu,
                    new Vector2(gameplayMenu.transform.localPosition.x, 893),
                    .2f));
        }
    }

    IEnumerator OnHidingLogo()
    {
        // TOP_UI dips to y = 275, then leaves to Screen.height + 200 and is turned off once both
        // 0.2 s steps end.
        StartCoroutine(Action.Move(TOP_UI,
            new Vector2(TOP_UI.transform.localPosition.x, 275),
            .2f));

        yield return Wait.POINT_TWO_SECOND;

        StartCoroutine(Action.Move(TOP_UI,
            new Vector2(TOP_UI.transform.localPosition.x, Screen.height + 200),
            .2f));

        yield return Wait.POINT_TWO_SECOND;

        TOP_UI.SetActive(false);
    }

    /// <summary>
    /// Started from Button.HideTutorial; isInTutorial is cleared before OnShowingGamePlayUI
    /// restarts, so the normal items appear after its 0.5 s delay.
    /// </summary>
    public IEnumerator OnHidingTutorial()
    {
        StartCoroutine(Action.Move(tutorialLabel,
            new Vector2(tutorialLabel.transform.localPosition.x, 500),
            .2f));

        yield return Wait.POINT_TWO_SECOND;

        StartCoroutine(Action.Move(tutorialLabel,
            new Vector2(tutorialLabel.transform.localPosition.x, Screen.height + 500),
            .2f));

        Singleton<Manage>.Instance.tutorial.SetActive(false);
        Tutorial.isInTutorial = false;
        StartCoroutine(OnShowingGamePlayUI());

        yield return null;
    }


    IEnumerator OnHideToRight(GameObject[] menus)
    {
        for (int i = 0; i < menus.Length; i++)
        {
            var menuItem = menus[i];
            StartCoroutine(Action.Move(menuItem,
              new Vector2(Screen.height * 2, menuItem.transform.localPosition.y), .2f));
            yield return Wait.POINT_ONE_SECOND;
            menuItem.SetActive(false);
        }
        // Recorded only after the whole loop, so a Back pressed earlier still sees the previous
        // set.
        lastActivePanel = menus;
        yield return null;
    }

    IEnumerator OnHideToLeft(GameObject[] menus)
    {
        for (int i = 0; i < menus.Length; i++)
        {
            var menuItem = menus[i];
            StartCoroutine(Action.Move(menuItem,
                 new Vector2(-Screen.height * 2, menuItem.transform.localPosition.y), .2f));
            yield return Wait.POINT_ONE_SECOND;
            menuItem.SetActive(false);
        }
        lastActivePanel = menus;
        yield return null;
    }

    IEnumerator OnShow(GameObject[] menus)
    {
        for (int i = 0; i < menus.Length; i++)
        {
            var menuItem = menus[i];
            // An item tagged "RemoveAd" is not activated here; CheckToRemoveAdButton decides from
            // the purchase state, and the item is still moved to x = 0.
            if (menuItem.tag == "RemoveAd")
            {
                CheckToRemoveAdButton();
            }
            else
            {
                menuItem.SetActive(true);
            }
            StartCoroutine(Action.Move(menuItem,
                   new Vector2(0, menuItem.transform.localPosition.y), .2f));
            yield return Wait.POINT_ONE_SECOND;
        }
        currentActivePanel = menus;
        yield return null;
    }
}
