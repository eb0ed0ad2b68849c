/*
 * One setting is stored under soundOff, where 0 or a missing key means sound on and 1 means off.
 * PlaySound plays only while sound is on, and ToggleMusic flips the stored value and relabels.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SoundManager : MonoBehaviour
{
    private const string SOUND_OFF_KEY = "soundOff";
    public AudioSource swipe, dontTap, cheerSound;
    /// <summary>
    /// The settings panel's music label, set from the stored setting when the scene loads.
    /// </summary>
    public Text musicLabel;

    void Start()
    {
        SetLabel(musicLabel);
    }

    public static void PlaySound(AudioSource sound)
    {
        if (PlayerPrefs.GetInt(SOUND_OFF_KEY) == 0)
        {
            sound.Play();
        }
    }

    public static void ToggleMusic(Text label, Action<bool> onToggled)
    {
        // Here true means the stored value was 1, so onToggled gets true exactly when this call
        // turns sound on.
        bool isSoundOn = PlayerPrefs.GetInt(SOUND_OFF_KEY) == 1;
        PlayerPrefs.SetInt(SOUND_OFF_KEY, isSoundOn ? 0 : 1);
        SetLabel(label);
        onToggled(isSoundOn);
    }

    static void SetLabel(Text label)
    {
        label.text = PlayerPrefs.GetInt(SOUND_OFF_KEY) == 0
            ? Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.music_on))
            : Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.music_off));
    }
}
