/*
 * Handlers wired to UI buttons, each forwarding a press to ContextMenu, Manage, SoundManager,
 * CloudService, AdService, IStore or Navigation. Press and release come in pairs: a press slides
 * the button 20 units left over 0.1 s, and the release plays the click sound and slides it back to
 * x = 0. Play and Help set GlobalData.isPlayButtonClicked before calling DoPlay, and ContextMenu
 * reads and clears that flag once the gameplay UI appears. The language button reloads the current
 * scene after switching language.
 */
using UnityEngine.UI;
using UnityEngine;
namespace Assets
{
    class Button : MonoBehaviour
    {
        public Texture2D shareImage;
        public AudioSource buttonSound;
        public Sprite pausePressedSprite;
        public Sprite pausePressedEndedSprite;


        public void Back()
        {
            Singleton<ContextMenu>.Instance.Back();
        }

        public void ButtonPressedInLanguagePage(GameObject g)
        {
        }

        public void ButtonPressedEndedInLanguagePage(GameObject g)
        {
            SoundManager.PlaySound(this.buttonSound);
            // The tapped object's name is passed as the language identifier, so each language
            // button must be named for its language.
            Localize.Instance.ChangeLanguage(g.name);
            // Reloading the loaded level rebuilds the scene once the language has changed.
            Application.LoadLevel(Application.loadedLevel);
        }

        public void ButtonPressed(GameObject g)
        {
            // The offset is taken from the current x, but the release always returns to x = 0, so
            // a button resting at x = 0 moves to -20 on press and back to 0 on release.
            StartCoroutine(Action.Move(g, new Vector2(g.transform.localPosition.x - 20, g.transform.localPosition.y), .1f));
        }

        public void ButtonPressedEnded(GameObject g)
        {
            SoundManager.PlaySound(this.buttonSound);
            StartCoroutine(Action.Move(g, new Vector2(0, g.transform.localPosition.y), .1f));
        }

        public void ButtonPressedEndedWithoutSound(GameObject g)
        {
            StartCoroutine(Action.Move(g, new Vector2(0, g.transform.localPosition.y), .1f));
        }

        public void CloudServices()
        {
            Singleton<ContextMenu>.Instance.ShowCloudServicesUI();
        }

        public void FacebookOptions()
        {
            Singleton<ContextMenu>.Instance.ShowFacebookOptions();
        }

        public void Home()
        {
            // Clears the pause state and resets Time.timeScale to 1 before going home, so the next
            // scene runs at normal speed even if left from the pause menu.
            GlobalData.isInPause = false;
            Time.timeScale = 1;
            Manage.GoToHome();
        }

        public void Help()
        {
            // OnShowingGamePlayUI consumes this flag to turn on the score tutorial; here the
            // Manage tutorial is also activated before play starts.
            GlobalData.isPlayButtonClicked = true;
            Singleton<Manage>.Instance.tutorial.SetActive(true);
            Singleton<Manage>.Instance.DoPlay();
        }

        public void Invite()
        {
            CloudService.InviteOnFacebook();
        }

        public void HideTutorial()
        {
            StartCoroutine(Singleton<ContextMenu>.Instance.OnHidingTutorial());
        }

        public void LanguagePage()
        {
            Navigation.Instance.LoadLevel("Language");
        }

        public void Like()
        {
            Application.OpenURL("https://www.facebook.com/examplegame/");
        }

        public void More()
        {
            Navigation.Instance.LoadLevel("More");
        }

        public void PauseButtonPressed(GameObject g)
        {
            g.GetComponent<Image>().sprite = this.pausePressedSprite;
        }

        public void PlayButtonSound()
        {
            SoundManager.PlaySound(buttonSound);
        }

        public void PauseButtonEnded(GameObject g)
        {
            SoundManager.PlaySound(this.buttonSound);
            g.GetComponent<Image>().sprite = this.pausePressedEndedSprite;
        }

        public void Play()
        {
            GlobalData.isPlayButtonClicked = true;
            Singleton<Manage>.Instance.DoPlay();
        }

        public void Pause()
        {
            Singleton<Manage>.Instance.DoPause();
        }

        public void RemoveAd()
        {
            // The product is identified by the enum member's name as a string.
            IStore.Buy(PurchaseID.ItemID.removead.ToString());
        }

        public void Restore()
        {
            IStore.Restore();
        }

        public void Revive()
        {
            // Hiding the revive option also slides the first game-over panel off to the right,
            // before the video ad opens.
            Singleton<ContextMenu>.Instance.HideReviveOption();
            AdService.ShowVideoAd();
        }

        public void Resume()
        {
            Singleton<Manage>.Instance.DoResume();
        }

        public void Rate()
        {
            // Stores 1 under "reviewKey" before opening the store page.
            PlayerPrefs.SetInt("reviewKey", 1);

            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
        }

        public void Share(GameObject sharing)
        {

        }

        public void ShareOnFB()
        {
            CloudService.ShareOnFacebook();
        }

        public void ShareOnGameOver()
        {
            // The game-over share posts a screenshot as a coroutine, while ShareOnMenu shares the
            // fixed shareImage directly; both use the same two localized messages.
            StartCoroutine(FrispSocial.ScreenshotSharer.Instance().PostScreenshot(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.its_so_addictive)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.download_this_amazing_game))));
        }

        public void ShareOnMenu()
        {
            FrispSocial.ScreenshotSharer.Instance().ShareSimpleImage(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.its_so_addictive)),
                Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.download_this_amazing_game)), shareImage);
        }

        public void ShowLoeaderboard()
        {
            CloudService.ShowLeaderBoard();
        }

        public void ShowAchievement()
        {
            CloudService.ShowAchievement();
        }

        public void Settings()
        {
            Singleton<ContextMenu>.Instance.ShowSettingsUI();
        }

        public void Stat()
        {
            Navigation.Instance.LoadLevel("Stats");
        }

        public void ToggleMusic(Text t)
        {
            // The callback gets the new sound state, so the click is played only when sound has
            // just been turned on.
            SoundManager.ToggleMusic(t, (isSoundOn) =>
            {
                if (isSoundOn)
                    buttonSound.Play();
            });
        }
    }
}
