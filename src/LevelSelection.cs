/*
 * Builds the difficulty menu once at startup: it clones the canvas and title prefabs, stacks
 * Tutorial, Easy, Medium and Hard buttons plus a Back button on the canvas, then reads the shared
 * Progress state to grey out, disable and overlay a lock on any difficulty not yet reached. Easy
 * depends on Progress.tutComplete. Medium and Hard depend on string entries in
 * Progress.LevelsCompleted.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class LevelSelection : MonoBehaviour {

    public GameObject canvas;
    public GameObject button;
    public GameObject ttitle;
    public GameObject locked;

	// Use this for initialization
	void Start () {

        GameObject gameCanvas = Instantiate(canvas);
        GameObject title = Instantiate(ttitle);
        // Passing false keeps the prefab's local layout relative to the canvas, so the
        // localPosition values assigned below are in canvas space.
        title.transform.SetParent(gameCanvas.transform, false);


        GameObject tutBtn = Instantiate(button);
        tutBtn.transform.SetParent(gameCanvas.transform, false);
        // Buttons sit 60 units apart (70, 10, -50, -110), and Back is set lower at -250 to
        // separate it from the difficulty list.
        tutBtn.transform.localPosition = new Vector2(0, 70);
        tutBtn.GetComponentInChildren<Text>().text = "Tutorial";

        GameObject easyBtn = Instantiate(button);
        easyBtn.transform.SetParent(gameCanvas.transform, false);
        easyBtn.transform.localPosition = new Vector2(0, 10);
        easyBtn.GetComponentInChildren<Text>().text = "Easy";

        GameObject mediumBtn = Instantiate(button);
        mediumBtn.transform.SetParent(gameCanvas.transform, false);
        mediumBtn.transform.localPosition = new Vector2(0, -50);
        mediumBtn.GetComponentInChildren<Text>().text = "Medium";

        GameObject hardBtn = Instantiate(button);
        hardBtn.transform.SetParent(gameCanvas.transform, false);
        hardBtn.transform.localPosition = new Vector2(0, -110);
        hardBtn.GetComponentInChildren<Text>().text = "Hard";

        GameObject backBtn = Instantiate(button);
        backBtn.transform.SetParent(gameCanvas.transform, false);
        backBtn.transform.localPosition = new Vector2(0, -250);
        backBtn.GetComponentInChildren<Text>().text = "Back";

        // Each locked difficulty gets the same treatment: dark grey image and label, a
        // non-interactable Button, and a lock overlay parented to the button so it moves with it.
        if(!Progress.tutComplete)
        {
            easyBtn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            easyBtn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            easyBtn.GetComponent<Button>().interactable = false;

            GameObject l1 = Instantiate(locked);
            l1.transform.SetParent(easyBtn.transform, false);
        }

        // Entries are compared with the exact string "true", so any other value, including a
        // differently cased one, leaves Medium locked; index 10 is the last level labelled on the
        // 3x3 screen.
        if (Progress.LevelsCompleted[10] != "true")
        {
            mediumBtn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            mediumBtn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            mediumBtn.GetComponent<Button>().interactable = false;

            GameObject l2 = Instantiate(locked);
            l2.transform.SetParent(mediumBtn.transform, false);
        }

        // Index 50 is the last level labelled on the 4x4 screen (11 to 50), so Hard opens only
        // after it is completed.
        if (Progress.LevelsCompleted[50] != "true")
        {
            hardBtn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            hardBtn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            hardBtn.GetComponent<Button>().interactable = false;

            GameObject l3 = Instantiate(locked);
            l3.transform.SetParent(hardBtn.transform, false);
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
