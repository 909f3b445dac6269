using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Builds the set-select menu. Each set below the tutorial stays locked until the set before it is
/// finished.
/// </summary>
public class LevelSelection : MonoBehaviour {

    public GameObject canvas;
    public GameObject button;
    public GameObject ttitle;
    public GameObject locked;

	// Use this for initialization
	void Start () {

        // Everything is built from prefabs at runtime, so the menu layout lives here rather than
        // in the scene.
        GameObject gameCanvas = Instantiate(canvas);
        GameObject title = Instantiate(ttitle);
        title.transform.SetParent(gameCanvas.transform, false);


        GameObject tutBtn = Instantiate(button);
        tutBtn.transform.SetParent(gameCanvas.transform, false);
        tutBtn.transform.localPosition = new Vector2(0, 70);
        tutBtn.GetComponentInChildren<Text>().text = "Tutorial";

        GameObject levelThr1Btn = Instantiate(button);
        levelThr1Btn.transform.SetParent(gameCanvas.transform, false);
        levelThr1Btn.transform.localPosition = new Vector2(0, 10);
        levelThr1Btn.GetComponentInChildren<Text>().text = "Easy";

        GameObject levelThr5Btn = Instantiate(button);
        levelThr5Btn.transform.SetParent(gameCanvas.transform, false);
        levelThr5Btn.transform.localPosition = new Vector2(0, -50);
        levelThr5Btn.GetComponentInChildren<Text>().text = "Medium";

        GameObject levelFourBtn = Instantiate(button);
        levelFourBtn.transform.SetParent(gameCanvas.transform, false);
        levelFourBtn.transform.localPosition = new Vector2(0, -110);
        levelFourBtn.GetComponentInChildren<Text>().text = "Hard";

        GameObject backBtn = Instantiate(button);
        backBtn.transform.SetParent(gameCanvas.transform, false);
        backBtn.transform.localPosition = new Vector2(0, -250);
        backBtn.GetComponentInChildren<Text>().text = "Back";

        // Easy opens only after the tutorial. A locked button is greyed, made non-interactive and
        // given a lock overlay as a child.
        if(!Progress.tutComplete)
        {
            levelThr1Btn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            levelThr1Btn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            levelThr1Btn.GetComponent<Button>().interactable = false;

            GameObject l1 = Instantiate(locked);
            l1.transform.SetParent(levelThr1Btn.transform, false);
        }

        // Medium unlocks from entry 10 of LevelsCompleted, the last level shown on the Easy grid
        // (levels 1 to 10).
        if (Progress.LevelsCompleted[10] != "true")
        {
            levelThr5Btn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            levelThr5Btn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            levelThr5Btn.GetComponent<Button>().interactable = false;

            GameObject l2 = Instantiate(locked);
            l2.transform.SetParent(levelThr5Btn.transform, false);
        }

        // Hard unlocks from entry 50, the last level shown on the 40-level grid (levels 11 to 50).
        if (Progress.LevelsCompleted[50] != "true")
        {
            levelFourBtn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            levelFourBtn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            levelFourBtn.GetComponent<Button>().interactable = false;

            GameObject l3 = Instantiate(locked);
            l3.transform.SetParent(levelFourBtn.transform, false);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
