/*
 * Switches the settings screen between its normal mute, reset and credits buttons and a reset-all
 * confirmation with yes and no. It follows the static reset flag, which is re-checked every frame,
 * and Start clears that flag and Gameplay.survivalMode on entry.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Settings : MonoBehaviour
{
    public GameObject canvas;
    public GameObject button;
    public GameObject ttitle;
    public GameObject text;
    public GameObject title;
    public GameObject gameCanvas;
    public GameObject muteBtn;
    public GameObject resetBtn;
    public GameObject creditsBtn;
    public GameObject backBtn;
    public GameObject resetAll;
    public GameObject yesBtn;
    public GameObject noBtn;

    /// <summary>
    /// Public and static, so code outside this class can open or close the confirmation; the change
    /// shows on the next Update.
    /// </summary>
    public static bool reset;
    // Use this for initialization
    void Start()
    {
        Gameplay.survivalMode = false;
        reset = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (reset)
        {
            muteBtn.SetActive(false);
            resetBtn.SetActive(false);
            creditsBtn.SetActive(false);
            resetAll.SetActive(true);
            yesBtn.SetActive(true);
            noBtn.SetActive(true);
        }
        else {
            muteBtn.SetActive(true);
            resetBtn.SetActive(true);
            creditsBtn.SetActive(true);
            resetAll.SetActive(false);
            yesBtn.SetActive(false);
            noBtn.SetActive(false);
        }
    }
}
