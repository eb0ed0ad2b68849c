/*
 * Loads per-language key/value text and answers text lookups for the UI. Awake makes the first
 * instance a persistent singleton. It picks the language saved in PlayerPrefs, or else the device
 * language when supported (English otherwise), and calls ChangeLanguage, which reads the matching
 * Resources text asset into a dictionary. Callers get a key by passing a lambda over a Messages
 * field to GetMemberName, so the field name is the key, and GetTextValue returns the translated
 * line. SaveDefaultLanguage can write Messages out as a CSV in the same key,value format.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.IO;
using System;
using System.Linq.Expressions;

public class Localize : MonoBehaviour 
{
    /// <summary>
    /// PlayerPrefs key under which ChangeLanguage stores the chosen language name.
    /// </summary>
    private const string LANGUAGE_KEY = "LOCALIZE_KEY";
    public static Localize Instance;
    private bool isSaved;
    /// <summary>
    /// Language names that the device language is checked against. InitAvailableLanguages fills it
    /// from the enum.
    /// </summary>
    private List<string> availableLanguages = new List<string>();

    /// <summary>
    /// Enum names double as Resources file names under Languages/. They must match
    /// Application.systemLanguage names for a language to be picked automatically.
    /// </summary>
    public enum Languages
    {
        English,
        Chinese,
        Portuguese,
        Indonesian,
        Korean,
        Italian,
        Dutch,
        German,
        Urdu,
        Japanese,
        Spanish,
        Swedish,
        Russian,
        Hebrew,
        Turkish,
        Vietnamese,
        Arabic,
        Romanian,
        Polish,
        Greek,
        French
    }

    //------------------------------------------------------------------------------------

    List<string[]> keyValuePair = new List<string[]>();
    /// <summary>
    /// Lookup for the active language, keyed by Messages field names. It is cleared and rebuilt on
    /// every ChangeLanguage.
    /// </summary>
    Dictionary<string, string> currentLanguageKeyPair = new Dictionary<string, string>();

    /// <summary>
    /// Static, so it holds the active language name. It starts as English until Init reads
    /// PlayerPrefs.
    /// </summary>
    private static string currentLanguage = Languages.English.ToString();

    private void Awake()
    {
        this.Init();
    }

    private void Init()
    {
        // Only the first instance survives scene loads. Later copies destroy their GameObject, so
        // Instance keeps pointing at the one loaded dictionary.
        if(Instance == null)
        {
            this.InitAvailableLanguages();
            DontDestroyOnLoad(this.gameObject);
            Instance = this;

            if(!this.isSaved)
            {
                this.isSaved = true;
                // PlayerPrefs.GetString returns an empty string for a missing key, and that case
                // falls back to GetAvailableLanguage. For example, on a first launch on a French
                // device the result is "French".
                currentLanguage = PlayerPrefs.GetString(LANGUAGE_KEY) == string.Empty ? this.GetAvailableLanguage() : PlayerPrefs.GetString(LANGUAGE_KEY);
                ChangeLanguage(currentLanguage);
            }                        
        }
        else
            Destroy(gameObject);
    }

    private string GetAvailableLanguage()
    {
        // Uses the SystemLanguage enum name, so Japanese becomes "Japanese", which is in the list.
        // A language that is not listed falls back to English.
        return this.availableLanguages.Contains(Application.systemLanguage.ToString()) ? Application.systemLanguage.ToString() : Languages.English.ToString();
    }

    private void InitAvailableLanguages()
    {
        this.availableLanguages.Add (Languages.English.ToString());
        this.availableLanguages.Add (Languages.Chinese.ToString());
        this.availableLanguages.Add (Languages.Portuguese.ToString());
        this.availableLanguages.Add (Languages.Indonesian.ToString());
        this.availableLanguages.Add (Languages.Korean.ToString());
        this.availableLanguages.Add (Languages.Italian.ToString());
        this.availableLanguages.Add (Languages.Dutch.ToString());
        this.availableLanguages.Add (Languages.German.ToString());
        this.availableLanguages.Add (Languages.Urdu.ToString());
        this.availableLanguages.Add (Languages.Japanese.ToString());
        this.availableLanguages.Add (Languages.Spanish.ToString());
        this.availableLanguages.Add (Languages.Swedish.ToString());
        this.availableLanguages.Add (Languages.Russian.ToString());
        this.availableLanguages.Add (Languages.Hebrew.ToString());
        this.availableLanguages.Add (Languages.Turkish.ToString());
        this.availableLanguages.Add (Languages.Vietnamese.ToString());
        this.availableLanguages.Add (Languages.Arabic.ToString());
        this.availableLanguages.Add (Languages.Romanian.ToString());
        this.availableLanguages.Add (Languages.Polish.ToString());
        this.availableLanguages.Add (Languages.Greek.ToString());
        this.availableLanguages.Add (Languages.French.ToString());
    }

    /// <summary>
    /// Writes every public static Messages field as a "name,value" line to a CSV in
    /// persistentDataPath named after the current language, then reloads the current language.
    /// </summary>
    private void SaveDefaultLanguage()
    {
        foreach (var field in typeof(Messages).GetFields())
        {
            // GetValue(null) works here because every Messages field is static.
            string[] keyValues = new string[2] {field.Name, field.GetValue(null).ToString()};
            keyValuePair.Add(keyValues);
        }

        string[][] output = new string[keyValuePair.Count][];

        for (int i = 0; i < output.Length; i++)
        {
            output[i] = keyValuePair[i];
        }

        int length = output.GetLength(0);
        string delimiter = ",";

        StringBuilder sb = new StringBuilder();

        for (int index = 0; index < length; index++)
            sb.AppendLine(string.Join(delimiter, output[index]));

        string filePath = GetPath();
        StreamWriter outStream = System.IO.File.CreateText(filePath);
        outStream.WriteLine(sb);
        outStream.Close();

        ChangeLanguage(currentLanguage);
    }

    /// <summary>
    /// Switches the active language: it saves the name to PlayerPrefs, then loads
    /// Resources/Languages/&lt;languageKey&gt; and parses it into currentLanguageKeyPair.
    /// </summary>
    public void ChangeLanguage(string languageKey)
    {
        currentLanguageKeyPair.Clear();

        currentLanguage = languageKey;
        PlayerPrefs.SetString(LANGUAGE_KEY, currentLanguage);

        // Splits on CRLF or LF and drops blank lines, so files with either line ending, or with
        // trailing newlines, parse the same way.
        string[] allText = new string[this.GetAllText().Split(new string[] {"\r\n", "\n"}, System.StringSplitOptions.RemoveEmptyEntries).Length];

        for(int k = 0; k < allText.Length; k++)
        {
            allText[k] = GetAllText().Split(new string[] {"\r\n", "\n"}, System.StringSplitOptions.RemoveEmptyEntries)[k];
        }

        for(int i = 0; i < allText.Length; i++)
        {
            string textLine = allText[i];
            // Splits at the first comma only, so values may contain commas. "ok,OK" gives key "ok"
            // and value "OK", while "a,b, c" gives key "a" and value "b, c".
            string[] keyValue = textLine.Split(new char[] {','}, 2);
            try
            {
                // A line without a comma has no keyValue[1] and throws IndexOutOfRangeException,
                // which is logged and skipped. A repeated key makes Dictionary.Add throw
                // ArgumentException, which this catch does not handle.
                currentLanguageKeyPair.Add(keyValue[0], keyValue[1]);
            }
            catch (System.IndexOutOfRangeException e)
            {
                Console.Write(e);
            }

        }
    }

    /// <summary>
    /// Unlike GetTextValue, this indexes the dictionary directly, so an unknown key throws
    /// KeyNotFoundException instead of returning an empty string.
    /// </summary>
    public string GetTextWithVariableKey(string key)
    {
        Debug.Log(key);
        return currentLanguageKeyPair[key];
    }

    /// <summary>
    /// A missing key yields an empty string, so an untranslated label shows blank instead of
    /// throwing.
    /// </summary>
    public string GetTextValue(string key)
    {
        return currentLanguageKeyPair.ContainsKey(key) ? currentLanguageKeyPair[key] : string.Empty;
    }

    public static string GetVariablesName(string variable)
    {
        return GetMemberName(() => variable);
    }
        
    /// <summary>
    /// Returns the name of the member the lambda reads, so () =&gt; Messages.ok gives "ok". The
    /// lambda body must be a member access, or the cast throws InvalidCastException.
    /// </summary>
    public static string GetMemberName<T>(Expression<Func<T>> memberExpression)
    {
        MemberExpression expressionBody = (MemberExpression)memberExpression.Body;
        return expressionBody.Member.Name;
    }

    //-------------------------------------------------------------

    //private method

    private string GetAllText()
    {
        // The path is relative to a Resources folder and has no extension. If the asset is not
        // found, the as-cast yields null and reading .text throws NullReferenceException.
        TextAsset textAsset = Resources.Load("Languages/" + currentLanguage) as TextAsset;
        return textAsset.text;
    }

    private string GetPath()
    {
        // For example, with French active the path is <persistentDataPath>/French.csv.
        return Application.persistentDataPath + "/" + currentLanguage + ".csv";
    }
}

/// <summary>
/// Each public static field name is a localization key. The field value is what SaveDefaultLanguage
/// writes out, while runtime lookups read the loaded language file.
/// </summary>
public class Messages
{
    public static string avg = "AVERAGE";
    public static string achievement = "ACHIEVEMENT";
    public static string are_you_sure = "Are you sure you want to exit from game?";
    public static string back = "BACK";
    public static string best = "BEST";
    public static string best_score = "BEST SCORE";
    public static string characters = "CHARACTERS";
    public static string cancel = "CANCEL";
    public static string congratulation = "CONGRATULATION!";
    public static string dont_tap = "!DONT SWIPE";
    public static string download_this_amazing_game = "Download this amazing game! https://goo.gl/0xFMT3";
    public static string exit = "EXIT";
    public static string google_play_service = "GOOGLE PLAY SERVICE";
    public static string game_center = "GAME CENTER";
    public static string game_over = "GAME OVER!";
    public static string game_played = "GAME PLAYED";
    public static string help = "HELP";
    public static string highest_score = "BEST SCORE!";
    public static string home = "HOME";
    public static string hey_im_in_level_pt_1 = "Hey now i am in level-";
    public static string hey_im_in_level_pt_2 = "in this game.\n It's so addictive.  You must try this!!!";
    public static string its_so_addictive = "Swiperoo is so much FUN!!!";
    public static string if_you_like_this_game = "If you like the game, would you please leave a review?";
    public static string leaderboard = "LEADERBOARD";
    public static string language = "LANGUAGE";
    public static string level_complete = "LEVEL COMPLETE!";
    public static string level = "LEVEL";
    public static string my_score = "MY SCORE";
    public static string more = "MORE";
    public static string more_games = "OTHER GAMES";
    public static string music_on = "MUSIC [ON]";
    public static string music_off = "MUSIC [OFF]";
    public static string no = "NO";
    public static string oops = "OOPS!";
    public static string ouch = "!OUCH";
    public static string ok = "OK";
    public static string play = "PLAY";
    public static string play_next_level = "NEXT LEVEL";
    public static string resume_game = "RESUME GAME?";
    public static string retake = "RETAKE";
    public static string remove_ads = "REMOVE ADS";
    public static string rate = "RATE";
    public static string restore = "RESTORE PURCHASE";
    public static string replay = "REPLAY";
    public static string resume = "RESUME";
    public static string removed_all_ad = "Removed all ADS!!";
    public static string restored_all_items = "Restored all items!";
    public static string successfully_purchased = "Successfully Purchased";
    public static string shared_title = "#swiperoo";
    public static string score = "SCORE";
    public static string stats = "STATS";
    public static string share = "SHARE";
    public static string settings = "SETTINGS";
    public static string swipe_to_the_direction = "SWIPE AGAINST THE ARROWS";
    public static string stat_share_title = string.Empty;
    public static string stat_share_detail = string.Empty;
    public static string tutorial = "TUTORIAL";
    public static string total_score = "TOTAL SCORE";
    public static string time_spent = "TIME SPENT";
    public static string times_up = "!TIME UP";
    public static string there_was_a_problem_connection_to_the_network = "There was a problem connecting to the network! Try again.";
    public static string there_was_a_problem_during_purchase = "There was a problem during purchase! Please try again.";
    public static string there_was_a_problem_during_restore_purchase = "There was a problem during restore purchase! Please try again.";
    public static string video_stopped_by_user = "Video cancelled - No bonus life acquired";
    public static string yes = "YES";
    public static string you_must_try = "You must try this game today";
}
