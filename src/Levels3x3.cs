/*
 * Lays out the ten 3x3 levels as numbered buttons on a freshly cloned canvas and marks each from
 * Progress.LevelsCompleted. A level gets a completion overlay when its own entry is "true". It is
 * locked when the entry of the level before it is not "true". Level 1 is never locked. All work
 * happens once in Start; Update does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Levels3x3 : MonoBehaviour
{

    public GameObject canvas;
    public GameObject levelBtn;
    public GameObject button;
    public GameObject ttitle;
    public GameObject page;
    private GameObject page1;
    public GameObject locked;
    public GameObject complete;

    private float tileLocation;
    private int tileWidth = 4;
    // Use this for initialization
    void Start()
    {
        // Instantiate the main canvas, level buttons title and page indicators
        GameObject gameCanvas = Instantiate(canvas);
        GameObject title = Instantiate(ttitle);
        title.transform.SetParent(gameCanvas.transform, false);

        // Integer arithmetic before the float assignment: 4 * 60 / 2 = 120 and (4 - 1) / 2 = 1, so
        // the result is 120 + 8 = 128, the offset from the canvas centre to the grid's top-left
        // corner.
        tileLocation = tileWidth * 60 / 2 + (tileWidth - 1) / 2 * 8;

        page1 = Instantiate(page);
        page1.transform.SetParent(gameCanvas.transform, false);
        // Single page indicator at x = -128 + 127 = -1, near the centre.
        page1.transform.localPosition = new Vector2(-tileLocation + 127, page1.transform.localPosition.y);
        
        // Create the level buttons and organise them
        for (int i = 0; i < 10; i++)
        {

            GameObject btn = Instantiate(levelBtn);
            btn.transform.SetParent(gameCanvas.transform, false);

            // Rows hold tileWidth buttons 85 units apart. Row one at y = 108 gives x = -128, -43,
            // 42, 127; row two repeats those x values at y = 23.
            if (i < tileWidth)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + i * 85, tileLocation - 20);
                btn.name = "level" + (i + 1) + "Btn";
            }
            else if (i < tileWidth * 2)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 4) * 85, tileLocation - 105);
                btn.name = "level" + (i + 1) + "Btn";
            }
            else if (i < tileWidth * 3)
            {
                // The third row holds only levels 9 and 10, and the extra 85 shifts them to x =
                // -43 and 42, under the middle two columns at y = -62.
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 8) * 85 + 85, tileLocation - 190);
                btn.name = "level" + (i + 1) + "Btn";
            }
            btn.GetComponentInChildren<Text>().text = (i + 1).ToString();

            // Display that level is complete
            if (Progress.LevelsCompleted[i + 1] == "true")
            {
                GameObject c = Instantiate(complete);
                c.transform.SetParent(btn.transform, false);
                btn.GetComponentInChildren<Text>().color = new Color(0.5f, 0.5f, 0.5f, 1);
            }

            // Grey out and lock the levels if previous level not completed, apart from level one
            if (i != 0 && Progress.LevelsCompleted[i] != "true" && i >= 1)
            {
                GameObject l = Instantiate(locked);
                l.transform.SetParent(btn.transform, false);
                l.name = (i + 1).ToString();
                btn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
                btn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
                btn.GetComponent<Button>().interactable = false;
                // The "locked" tag marks this button as one that must stay disabled.
                btn.tag = "locked";
            }
        }

        // Back button
        GameObject backBtn = Instantiate(button);
        backBtn.transform.SetParent(gameCanvas.transform, false);
        backBtn.transform.localPosition = new Vector2(0, -250);
        backBtn.GetComponentInChildren<Text>().text = "Back";
    }

    // Update is called once per frame
    void Update()
    {

    }
}
