using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Runs a run: starts it, pauses it, ends it and goes home. UP, DOWN, LEFT and RIGHT say which
/// directions the arrows on show point to.
/// </summary>
public class Manage : MonoBehaviour
{
    public bool UP, DOWN, LEFT, RIGHT;
    public bool isFirstSwiped;
    public GameObject[] rootArrowObjects;
    public GameObject tutorial;
    public GameObject ouch;
    public Image ouchImage;
    public Sprite wrongSwipeSprite;
    public Image timeLoader;
    public GameObject winParticle;
    public GameObject winParticleSpawner;
    public CameraManager cameraManager;

    float runStartTime;

    void Start()
    {
        if (GlobalData.isGameOver)
        {
            Singleton<ContextMenu>.Instance.CheckToOfferReviveOption();
        }
        else if (GlobalData.isInGamePlay)
        {
            // A revived run goes on from its score.
            StartRun();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape) && !GlobalData.isInGamePlay)
        {
            Notification.Notify.ShowExitPopUp(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.exit)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.are_you_sure)));
        }
    }

    public void DoPlay()
    {
        GlobalData.score = 0;
        StartRun();
    }

    void StartRun()
    {
        GlobalData.isGameOver = false;
        Difficulty.isExecuted = false;
        isFirstSwiped = false;
        runStartTime = Time.time;
        ScoreManager.Instance.score.text = GlobalData.score.ToString();

        var menu = Singleton<ContextMenu>.Instance;
        menu.menuPanelRoot.SetActive(false);
        menu.gameOverPanel.SetActive(false);
        menu.gameOverItemRoot.SetActive(false);
        menu.HideLogo();
        menu.ShowGamePlayUI();

        timeLoader.fillAmount = 1;
        // A turn of nothing shows the first set of arrows.
        cameraManager.RotateTo(Vector3.zero);
    }

    public void DoPause()
    {
        GlobalData.isInPause = true;
        Time.timeScale = 0;
        Singleton<ContextMenu>.Instance.ShowPauseUI();
    }

    public void DoResume()
    {
        GlobalData.isInPause = false;
        Time.timeScale = 1;
        Singleton<ContextMenu>.Instance.HidePauseUI();
    }

    public static void GoToHome()
    {
        GlobalData.isGameOver = false;
        GlobalData.isInGamePlay = false;
        Application.LoadLevel(CONSTANT.GAME_PLAY_SCENE);
    }

    /// <summary>
    /// Ends the run: the cube flashes, the screen is kept for the game-over screen, the run goes
    /// into the stats and the scene reloads as the game-over screen.
    /// </summary>
    public IEnumerator GameOver()
    {
        GlobalData.isInGamePlay = false;
        GlobalData.isGameOver = true;
        Stat.AddGame(GlobalData.score, Time.time - runStartTime);

        yield return StartCoroutine(Cube.Instance.GameOverEffect());

        yield return new WaitForEndOfFrame();
        GlobalData.faultyTex = new Texture2D(Screen.width, Screen.height);
        GlobalData.faultyTex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        GlobalData.faultyTex.Apply();

        Application.LoadLevel(CONSTANT.GAME_PLAY_SCENE);
    }
}
