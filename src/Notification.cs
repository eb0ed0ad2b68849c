/*
 * Drives one shared modal pop-up and a progress overlay for the whole game. The first instance
 * becomes the persistent Notify singleton. Each Show method and ReportError fills the same title,
 * text and button widgets, records in CURRENT_ACTIONS what Submit should do, and starts the open
 * animation only when no pop-up is showing. Submit then quits, opens a URL, starts the revive ad
 * or closes the pop-up, and the close coroutines reset isShowing and isClicked. Labels come from
 * Localize, so Localize.Instance must exist before any pop-up opens.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Notification : MonoBehaviour
{    
    public static Notification Notify; 
    public GameObject progressBar, notificationPopUpBox, reviveTimer, videoAdIcon;
    public Image UIProgressBarPanel, UIPanel;
    public GameObject UICancel, UISubmit;
    public Text UISubmitText, UICancelText, UITitle, UITextArea;

    private enum SUBMIT_ACTIONS
    {
        EXIT, CLOSE, RATE, REVIVE
    }
    /// <summary>
    /// Set by whichever Show method ran last, and read by Submit to choose what the submit button
    /// does.
    /// </summary>
    private SUBMIT_ACTIONS CURRENT_ACTIONS;

    /// <summary>
    /// isShowing is true from the start of the open animation until a close finishes. isClicked
    /// blocks repeated Submit taps until the pop-up has closed.
    /// </summary>
    private bool isShowing, isClicked;
    public enum Exceptions
    {
        NETWORK_CONNECTION_ERROR,
        PURCHASE_ERROR,
        RESTORE_PURCHASE_ERROR
    }

    private void Awake()
    {
        if(Notify == null)
        {
            DontDestroyOnLoad(this.gameObject);
            Notify = this;
        }
        else 
            Destroy(this.gameObject);
    }

    //public method
    public void ReportError(Exceptions e){
        // Every error uses the localized oops title and a close-only OK button. An enum value not
        // listed here shows nothing.
        if (e == Exceptions.NETWORK_CONNECTION_ERROR) {
            this.OnErrorOccured (
                Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.oops)),
                Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.there_was_a_problem_connection_to_the_network)));
        } else if (e == Exceptions.PURCHASE_ERROR) {
            this.OnErrorOccured (
                Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.oops)),
                Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.there_was_a_problem_during_purchase)));
        } else if (e == Exceptions.RESTORE_PURCHASE_ERROR) {
            this.OnErrorOccured (
                Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.oops)),
                Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.there_was_a_problem_during_restore_purchase)));
        }
    }

    public void ShowPopUP(string title, string messageDetails){
        UITitle.text = title;
        UITextArea.text = messageDetails;

        UICancel.SetActive (false);
        UISubmit.SetActive (true);
        UISubmitText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.ok));
        CURRENT_ACTIONS = SUBMIT_ACTIONS.CLOSE;

        // If a pop-up is already open, the fields above are overwritten in place and the open
        // animation is not restarted.
        if(!isShowing)
            StartCoroutine(ShowPopUP());
    }

    public void ShowRevivePopUP(){
        CAnalytics.Report ("Swiperoo - Revival Game Play");
        videoAdIcon.SetActive (true);
        UITitle.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.resume_game));
        // The revive pop-up hides the message area and shows the timer and ad icon. ClosePopUp and
        // ShowRevivalAd switch these back.
        UITextArea.gameObject.SetActive (false);
        UICancel.SetActive (true);
        UISubmit.SetActive (true);
        reviveTimer.SetActive (true);
        UISubmitText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.yes));
        UICancelText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.no));
        CURRENT_ACTIONS = SUBMIT_ACTIONS.REVIVE;
        if(!isShowing)
            StartCoroutine(ShowPopUP());
    }

    public void ShowExitPopUp(string title, string messageDetails){
        UITitle.text = title;
        UITextArea.text = messageDetails;
        UICancel.SetActive (true);
        UISubmit.SetActive (true);
        UISubmitText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.yes));
        UICancelText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.no));
        CURRENT_ACTIONS = SUBMIT_ACTIONS.EXIT;
        if(!isShowing)
            StartCoroutine(ShowPopUP());
    }

    public void ShowRatePOPUP(string title, string messageDetails){
        UITitle.text = title;
        UITextArea.text = messageDetails;
        UICancel.SetActive (true);
        UISubmit.SetActive (true);
        UISubmitText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.yes));
        UICancelText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.no));
        CURRENT_ACTIONS = SUBMIT_ACTIONS.RATE;
        if(!isShowing)
            StartCoroutine(ShowPopUP());
    }

    /// <summary>
    /// Unlike the pop-ups, this has no guard, so each call starts a new animation coroutine.
    /// </summary>
    public void ShowProgressBar(){
        StartCoroutine (OnShowingProgressBar ());
    }

    public void CloseProgressBar(){
        StartCoroutine (OnHidingProgressBar ());
    }

    //private method
    private IEnumerator OnShowingProgressBar(){
        progressBar.SetActive (true);
        this.UIProgressBarPanel.gameObject.SetActive(true);
        // Fades the backdrop to half opacity while the bar zooms to 1.2. After
        // Wait.POINT_TWO_SECOND it settles back to 1, which gives a pop-in effect.
        StartCoroutine(Action.FadeTo(UIProgressBarPanel, 0.5f, 0.3f));
        StartCoroutine(Action.ZoomTo(progressBar, new Vector2(1.2f, 1.2f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(Action.ZoomTo(progressBar, new Vector2(1f, 1f), 0.2f));
    }

    private IEnumerator OnHidingProgressBar(){
        StartCoroutine(Action.FadeTo(UIProgressBarPanel, 0f, 0.3f));
        StartCoroutine(Action.ZoomTo(progressBar, new Vector2(1.2f, 1.2f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        // Shrinks the bar to zero first, so the objects are switched off only after the second
        // wait.
        StartCoroutine(Action.ZoomTo(progressBar, new Vector2(0f, 0f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        this.UIProgressBarPanel.gameObject.SetActive(false);
        progressBar.SetActive (false);
    }

    private void OnErrorOccured(string errorTitle, string errorMessage)
    {
        UITitle.text = errorTitle;
        UITextArea.text = errorMessage;
        UICancel.SetActive (false);
        UISubmit.SetActive (true);
        UISubmitText.text = Localize.Instance.GetTextValue (Localize.GetMemberName (() => Messages.ok));
        CURRENT_ACTIONS = SUBMIT_ACTIONS.CLOSE;
        if(!isShowing)
            StartCoroutine(ShowPopUP());
    }

    /// <summary>
    /// Sets isShowing first, so Show calls made during the animation do not start a second open.
    /// </summary>
    private IEnumerator ShowPopUP()
    {
        this.isShowing = true;
        notificationPopUpBox.SetActive (true);
        this.UIPanel.gameObject.SetActive(true);
        StartCoroutine(Action.FadeTo(UIPanel, 0.5f, 0.3f));
        StartCoroutine(Action.ZoomTo(notificationPopUpBox, new Vector2(1.2f, 1.2f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(Action.ZoomTo(notificationPopUpBox, new Vector2(1f, 1f), 0.2f));
    }

    private IEnumerator ClosePopUp()
    {
        StartCoroutine(Action.FadeTo(UIPanel, 0f, 0.3f));
        StartCoroutine(Action.ZoomTo(notificationPopUpBox, new Vector2(1.2f, 1.2f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(Action.ZoomTo(notificationPopUpBox, new Vector2(0f, 0f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        this.UIPanel.gameObject.SetActive(false);
        notificationPopUpBox.SetActive (false);
        // isShowing stays true until this point, so a Show call made while the pop-up is closing
        // does not reopen it.
        this.isShowing = false;
        UITextArea.gameObject.SetActive (true);
        reviveTimer.SetActive (false);
        videoAdIcon.SetActive (false);
        isClicked = false;
        yield return null;
    }

    /// <summary>
    /// Closes without running CURRENT_ACTIONS, so a revive pop-up closed this way shows no ad.
    /// </summary>
    public void Close(){
        StartCoroutine(ClosePopUp());
    }

    public void Submit(){
        // The first tap wins, and later taps are ignored until ClosePopUp or ShowRevivalAd resets
        // isClicked.
        if (!isClicked) {
            isClicked = true;
            if (CURRENT_ACTIONS == SUBMIT_ACTIONS.EXIT) {
                Application.Quit ();
            } else if (CURRENT_ACTIONS == SUBMIT_ACTIONS.RATE) {
                StartCoroutine(ClosePopUp());
                // The close animation runs as a coroutine, so the URL opens without waiting for it
                // to finish.
                Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ralvetro.swiperoo");
            } else if (CURRENT_ACTIONS == SUBMIT_ACTIONS.REVIVE) {
                Debug.Log ("Clicked");
                StartCoroutine (ShowRevivalAd ());
            } else {
                CURRENT_ACTIONS = SUBMIT_ACTIONS.CLOSE;
                StartCoroutine(ClosePopUp());
            }
        }
    }

    private IEnumerator ShowRevivalAd(){
        // Marks the revive as used before the ad plays. The pop-up then closes with the same steps
        // as ClosePopUp, and the video ad starts only after the widgets are reset.
        GlobalData.isRevivalGamePlayPlayed = true;

        StartCoroutine(Action.FadeTo(UIPanel, 0f, 0.3f));
        StartCoroutine(Action.ZoomTo(notificationPopUpBox, new Vector2(1.2f, 1.2f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        StartCoroutine(Action.ZoomTo(notificationPopUpBox, new Vector2(0f, 0f), 0.2f));
        yield return Wait.POINT_TWO_SECOND;
        this.UIPanel.gameObject.SetActive(false);
        notificationPopUpBox.SetActive (false);
        videoAdIcon.SetActive (false);
        this.isShowing = false;

        yield return null;

        UITextArea.gameObject.SetActive (true);
        reviveTimer.SetActive (false);
        isClicked = false;

        AdService.ShowVideoAd ();
    }
}
