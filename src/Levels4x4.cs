/*
 * Shows levels 11 to 50 as a grid spread over three horizontal pages and lets the player drag
 * sideways to change page. Start clones the canvas, three page indicators and forty level buttons,
 * and applies completion and lock overlays from Progress.LevelsCompleted. It stores each button
 * with its starting position in two parallel lists. Every frame, Update highlights the current
 * page's indicator, moves all buttons with a held mouse drag, and on release snaps them to a page
 * offset based on swipe direction and length, updating currentPage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Levels4x4 : MonoBehaviour
{

    public GameObject canvas;
    public GameObject levelBtn;
    public GameObject button;
    public GameObject ttitle;
    public GameObject page;
    private GameObject gameCanvas;
    public GameObject locked;
    public GameObject complete;

    private GameObject page1;
    private GameObject page2;
    private GameObject page3;

    /// <summary>
    /// levelBtns and origPos are filled together in Start, so index i in both refers to the same
    /// button; origPos holds the page-one layout position each snap starts from.
    /// </summary>
    private List<GameObject> levelBtns = new List<GameObject>();
    private List<Vector2> origPos = new List<Vector2>();

    public Vector2 startPos;
    public Vector2 direction;
    public bool directionChosen;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    private Vector2 currentSwipeNorm;

    private float tileLocation;
    private int tileWidth = 4;
    /// <summary>
    /// Ranges over 1 to 3 and changes only when the mouse is released after a long enough swipe.
    /// </summary>
    private int currentPage = 1;
    /// <summary>
    /// movingStart is the mouse position of the previous held frame, and movingPress is the
    /// per-frame drag delta measured from it.
    /// </summary>
    private Vector2 movingStart;
    private Vector2 movingPress;

    private float xDifference;

    // Use this for initialization
    void Start()
    {

        gameCanvas = Instantiate(canvas);
        GameObject title = Instantiate(ttitle);
        title.transform.SetParent(gameCanvas.transform, false);


        // With tileWidth 4 this is 120 + 1 * 8 = 128, since (4 - 1) / 2 is integer division.
        tileLocation = tileWidth * 60 / 2 + (tileWidth - 1) / 2 * 8;

        page1 = Instantiate(page);
        page2 = Instantiate(page);
        page3 = Instantiate(page);

        page1.transform.SetParent(gameCanvas.transform, false);
        page2.transform.SetParent(gameCanvas.transform, false);
        page3.transform.SetParent(gameCanvas.transform, false);
        // Indicators sit 33 units apart at x = -34, -1 and 32.
        page1.transform.localPosition = new Vector2(-tileLocation + 94, page1.transform.localPosition.y);
        page2.transform.localPosition = new Vector2(-tileLocation + 127, page2.transform.localPosition.y);
        page3.transform.localPosition = new Vector2(-tileLocation + 160, page3.transform.localPosition.y);
        
        for (int i = 0; i < 40; i++)
        {
            GameObject btn = Instantiate(levelBtn);
            btn.transform.SetParent(gameCanvas.transform, false);
            // Each block of four indices is one row, with columns 85 units apart starting at x =
            // -128 and rows at y = 108, 23, -62 and -147. Indices 0 to 15 form page one's 4x4
            // grid.
            if (i < tileWidth)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + i * 85, tileLocation - 20);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 2)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 4) * 85, tileLocation - 105);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 3)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 8) * 85, tileLocation - 190);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 4)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 12) * 85, tileLocation - 275);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 5)
            {
                // Indices 16 to 31 repeat the same grid shifted right by 85 * 4 = 340, one page
                // width in layout units.
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 16) * 85 + 85 * 4, tileLocation - 20);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 6)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 20) * 85 + 85 * 4, tileLocation - 105);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 7)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 24) * 85 + 85 * 4, tileLocation - 190);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 8)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 28) * 85 + 85 * 4, tileLocation - 275);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 9)
            {
                // Indices 32 to 39 start the third page, shifted by 680, but fill only its first
                // two rows.
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 32) * 85 + 85 * 8, tileLocation - 20);
                btn.name = "level" + (i + 11) + "Btn";
            }
            else if (i < tileWidth * 10)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (i - 36) * 85 + 85 * 8, tileLocation - 105);
                btn.name = "level" + (i + 11) + "Btn";
            }
            btn.GetComponentInChildren<Text>().text = (i + 11).ToString();

            // Button i shows level i + 11, so completion reads entry i + 11. Locking reads entry i
            // + 10, the previous level. Level 11 (i = 0) is never locked.
            if (Progress.LevelsCompleted[i + 11] == "true")
            {
                GameObject c = Instantiate(complete);
                c.transform.SetParent(btn.transform, false);
            }

            if (i != 0 && Progress.LevelsCompleted[i + 10] != "true")
            {

                GameObject l = Instantiate(locked);
                l.transform.SetParent(btn.transform, false);
                l.name = (i + 11).ToString();
                btn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
                btn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1);
                btn.GetComponent<Button>().interactable = false;
                btn.tag = "locked";
            }

            // The position is recorded after layout, so origPos[i] is the button's page-one
            // position.
            levelBtns.Add(btn);
            origPos.Add(new Vector2(btn.transform.localPosition.x, btn.transform.localPosition.y));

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
        // Determine which page the level selection is on and highlight the indicator
        if (currentPage == 1)
        {
            page1.GetComponent<Image>().color = Color.white;
            page2.GetComponent<Image>().color = Color.grey;
            page3.GetComponent<Image>().color = Color.grey;
        }
        else if (currentPage == 2)
        {
            page1.GetComponent<Image>().color = Color.grey;
            page2.GetComponent<Image>().color = Color.white;
            page3.GetComponent<Image>().color = Color.grey;
        }
        else
        {
            page1.GetComponent<Image>().color = Color.grey;
            page2.GetComponent<Image>().color = Color.grey;
            page3.GetComponent<Image>().color = Color.white;
        }

        // Functionality to swap the levels in multiple pages
        if (Input.GetMouseButtonDown(0))
        {
            // firstPressPos marks the start of the whole swipe. Seeding movingStart here makes the
            // held-button check below, which also runs on the press frame, see a zero delta.
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            movingStart = firstPressPos;
        }

        if (Input.GetMouseButton(0))
        {
            // Delta since the previous frame, after which movingStart moves to the current
            // position so the next frame measures only new movement.
            movingPress = new Vector2(Input.mousePosition.x - movingStart.x, Input.mousePosition.y - movingStart.y);
            movingStart = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            // Frame deltas of 4 pixels or less are ignored, so a steady tap neither moves the
            // buttons nor disables them.
            if (Mathf.Abs(movingPress.x) > 4)
            {
                // Dragging right on the first page, or left on the last, moves the buttons only 3
                // units per frame however fast the drag is, so the grid resists past its ends.
                if (currentPage == 1 && movingPress.x > 0)
                {
                    foreach (GameObject l in levelBtns)
                    {
                        l.transform.Translate(3, 0, 0);
                        l.GetComponent<Button>().interactable = false;
                    }
                }
                else if (currentPage == 3 && movingPress.x < 0)
                {
                    foreach (GameObject l in levelBtns)
                    {
                        l.transform.Translate(-3, 0, 0);
                        l.GetComponent<Button>().interactable = false;
                    }
                }
                else
                {
                    // Otherwise the buttons follow the drag, rounded up: a delta of 7.4 moves 8
                    // units, and -7.4 moves -7.
                    foreach (GameObject l in levelBtns)
                    {
                        l.transform.Translate(Mathf.Ceil(movingPress.x), 0, 0);
                        // Buttons are disabled while dragging and re-enabled on release.
                        l.GetComponent<Button>().interactable = false;
                    }
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            foreach (GameObject l in levelBtns)
            {
                // Buttons tagged "locked" in Start are skipped, so they stay disabled after a
                // drag.
                if (l.tag != "locked")
                {
                    l.GetComponent<Button>().interactable = true;
                }
            }

            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            // Total horizontal and vertical travel from press to release; only the x component
            // decides the snap.
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

            currentSwipeNorm = currentSwipe;
            // Only the sign of x is read from the normalized vector. A zero swipe normalizes to
            // zero, so neither direction branch runs.
            currentSwipeNorm.Normalize();

            if (currentSwipeNorm.x < 0)
            {
                // Screen.width / 6 is integer division; on a 1080-pixel-wide screen a left swipe
                // must cover more than 180 pixels to change page.
                if(Mathf.Abs(currentSwipe.x) > Screen.width / 6)
                {
                    for (int i = 0; i < levelBtns.Count; i++)
                    {
                        // Each button is reset to its page-one position first, so where it ends up
                        // does not depend on how far it was dragged.
                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);

                        if (currentPage == 1)
                        {
                            // Offsets are applied along the canvas axes: page two is -(width +
                            // width / 100), so -1090 on a 1080-wide screen, and page three is -(2
                            // * width + width / 100), so -2170.
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                            // currentPage changes only when the last button is processed, so every
                            // button in this loop sees the same starting page; changing it earlier
                            // would send the remaining buttons down the next branch.
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1]) currentPage = 2;
                        }
                        else if (currentPage == 2)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1]) currentPage = 3;
                        }
                        else if (currentPage == 3)
                        {
                            // A long left swipe on the last page reapplies the page-three offset
                            // and leaves currentPage at 3.
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                    }
                } else
                {
                    // A short left swipe snaps back to the current page's offset; on page one the
                    // reset to origPos alone is that position.
                    for (int i = 0; i < levelBtns.Count; i++)
                    {

                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);

                        if (currentPage == 2)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 3)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                    }
                }
            }

            if (currentSwipeNorm.x > 0)
            {
                // A right swipe needs the same Screen.width / 6 distance to move back one page.
                if (currentSwipe.x > Screen.width / 6)
                {
                    for (int i = 0; i < levelBtns.Count; i++)
                    {
                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);

                        if (currentPage == 2)
                        {
                            // On page two, the reset to origPos is already page one's position, so
                            // only currentPage needs to change.
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1]) currentPage = 1;
                        }
                        else if (currentPage == 3)
                        {
                            // From page three the buttons go to the page-two offset of -(width +
                            // width / 100).
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1]) currentPage = 2;
                        }
                    }
                } else
                {
                    // A short right swipe snaps back to the current page's offset, as in the short
                    // left swipe above.
                    for (int i = 0; i < levelBtns.Count; i++)
                    {
                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);
                        
                        if (currentPage == 2)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 3)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                    }
                }
            }

        }
    }
}
