/*
 * Holds saved game state in static fields so that any scene can read it. Start loads the state
 * from PlayerPrefs, and the static methods write parts of it back.
 */
using UnityEngine;

[System.Serializable]
public class Progress : MonoBehaviour
{

    /// <summary>
    /// 150 slots, indexed by level number, where "true" marks a finished level; Start loads 1 to
    /// 149, while saveProgress writes 0 to 149.
    /// </summary>
    public static string[] LevelsCompleted = new string[150];
    public static int highscore;
    public static int currentscore;
    public static bool mute;
    public static int totalHints;
    public static bool showHint;
    public static bool usedHint;
    public static bool tutComplete;

    // Use this for initialization
    void Start()
    {
        // 3 is the fallback hint count when no totalHints key is saved yet.
        totalHints = 3;
        highscore = PlayerPrefs.GetInt("highscore");
        currentscore = PlayerPrefs.GetInt("currentscore");
        mute = PlayerPrefs.GetInt("mute") > 0 ? true : false;
        totalHints = PlayerPrefs.GetInt("totalHints", totalHints);
        tutComplete = PlayerPrefs.GetInt("tutComplete") > 0 ? true : false;
        for (int i = 1; i < LevelsCompleted.Length; i++)
        {
            LevelsCompleted[i] = PlayerPrefs.GetString(i.ToString());
        }

    }

    public static void saveProgress() {
        PlayerPrefs.SetInt("highscore", highscore);
        PlayerPrefs.SetInt("currentscore", currentscore);
        for (int i = 0; i < LevelsCompleted.Length; i++) {
            PlayerPrefs.SetString(i.ToString(), LevelsCompleted[i]);
        }
    }

    public static void changeMute() {
        // Writes only the current value; callers must flip mute before calling.
        PlayerPrefs.SetInt("mute", mute ? 1 : 0);
    }

    public static void completeTut() {
        PlayerPrefs.SetInt("tutComplete", 1);
        tutComplete = true;
    }

    public static void saveHints() {
        PlayerPrefs.SetInt("totalHints", totalHints);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
