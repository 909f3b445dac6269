/*
 * Builds a swipeable level-select screen for levels 51 to 135 and pages through it with mouse
 * drags. Start instantiates the canvas, title, six page dots, 85 level buttons and a back button.
 * It marks each level complete or locked from Progress.LevelsCompleted and records every button
 * with its starting position in two parallel lists. Update recolours the page dots, drags all
 * buttons with the pointer while it is held, and on release snaps either to a neighbouring page or
 * back to the current one. currentPage, from 1 to 6, is the state both halves share, and each snap
 * rebuilds positions from the stored originals plus a per-page offset.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class Levels5x5 : MonoBehaviour
{
    /// <summary>
    /// Canvas prefab; its one instance, gameCanvas, parents everything this script creates.
    /// </summary>
    public GameObject canvas;
    /// <summary>
    /// Button prefabs: the first 49 buttons (levels 51 to 99) use levelBtn and the other 36 (levels
    /// 100 to 135) use levelBtnSmll.
    /// </summary>
    public GameObject levelBtn;
    public GameObject levelBtnSmll;
    /// <summary>
    /// Generic button prefab, used here only for the Back button.
    /// </summary>
    public GameObject button;
    public GameObject ttitle;
    /// <summary>
    /// Page indicator prefab, instantiated six times as page1 to page6.
    /// </summary>
    public GameObject page;

    /// <summary>
    /// Every level button in creation order; index i is level i + 51 and matches origPos[i].
    /// </summary>
    private List<GameObject> levelBtns = new List<GameObject>();
    /// <summary>
    /// Root of the created UI, and also the frame whose axes the page-snap Translate calls in
    /// Update move along.
    /// </summary>
    private GameObject gameCanvas;
    /// <summary>
    /// Each button's starting local position, at the same index as in levelBtns; every snap resets
    /// from these, so drift from dragging does not carry past a snap.
    /// </summary>
    private List<Vector2> origPos = new List<Vector2>();
    /// <summary>
    /// Overlay prefabs parented onto a button: locked when the previous level is unfinished,
    /// complete when this level is finished.
    /// </summary>
    public GameObject locked;
    public GameObject complete;

    /// <summary>
    /// Columns per grid row; it also feeds tileLocation and the branch bounds in Start, while the
    /// four row heights there are fixed numbers.
    /// </summary>
    private int tileWidth = 4;

    public Vector2 startPos;
    public Vector2 direction;
    public bool directionChosen;

    /// <summary>
    /// Pointer positions at press and release; their difference is the whole swipe, and the sign of
    /// its normalised x picks the snap direction.
    /// </summary>
    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
    private Vector2 currentSwipeNorm;

    /// <summary>
    /// Pointer position on the previous held frame; movingPress is the per-frame delta from it.
    /// </summary>
    private Vector2 movingStart;
    private Vector2 movingPress;
    float tileLocation;
    float xDifference;

    /// <summary>
    /// Page shown, from 1 (levels 51 to 66) to 6 (levels 131 to 135); it drives the dot colours and
    /// which offset a snap applies.
    /// </summary>
    int currentPage = 1;

    GameObject page1;
    GameObject page2;
    GameObject page3;
    GameObject page4;
    GameObject page5;
    GameObject page6;
    // Use this for initialization
    void Start()
    {

        // The canvas must exist first because every other object is parented to it with
        // worldPositionStays false, so prefab positions are kept as local positions under it.
        gameCanvas = Instantiate(canvas);
        GameObject title = Instantiate(ttitle);
        title.transform.SetParent(gameCanvas.transform, false);

        // Half the grid width: 4 * 60 / 2 = 120 plus (3 / 2) * 8, where integer division gives 1 *
        // 8 = 8, so 128. Column x values start at -128, and rows are measured down from +128.
        tileLocation = (tileWidth * 60 / 2 + (tileWidth - 1) / 2 * 8);
        page1 = Instantiate(page);
        page2 = Instantiate(page);
        page3 = Instantiate(page);
        page4 = Instantiate(page);
        page5 = Instantiate(page);
        page6 = Instantiate(page);
        page1.transform.SetParent(gameCanvas.transform, false);
        page2.transform.SetParent(gameCanvas.transform, false);
        page3.transform.SetParent(gameCanvas.transform, false);
        page4.transform.SetParent(gameCanvas.transform, false);
        page5.transform.SetParent(gameCanvas.transform, false);
        page6.transform.SetParent(gameCanvas.transform, false);
        // The dots sit 25 units apart, from x = -63 to 62 with tileLocation 128; their y comes
        // from the prefab.
        page1.transform.localPosition = new Vector2(-tileLocation + 65, page1.transform.localPosition.y);
        page2.transform.localPosition = new Vector2(-tileLocation + 90, page2.transform.localPosition.y);
        page3.transform.localPosition = new Vector2(-tileLocation + 115, page3.transform.localPosition.y);
        page4.transform.localPosition = new Vector2(-tileLocation + 140, page4.transform.localPosition.y);
        page5.transform.localPosition = new Vector2(-tileLocation + 165, page5.transform.localPosition.y);
        page6.transform.localPosition = new Vector2(-tileLocation + 190, page6.transform.localPosition.y);

        // 85 buttons, a = 0 to 84, for levels a + 51 = 51 to 135. Each run of tileWidth (4)
        // indexes is one row, four rows make a 16-level page, and each further page is shifted 340
        // to the right.
        for (int a = 0; a < 85; a++)
        {
            GameObject btn;
            if (a < 49)
            {
                btn = Instantiate(levelBtn);
            }
            else
            {
                btn = Instantiate(levelBtnSmll);
            }
            btn.transform.SetParent(gameCanvas.transform, false);
            // Row y values are 108, 23, -62 and -147 (tileLocation minus 20, 105, 190, 275), and
            // column x is -128 + col * 85, giving -128, -43, 42 and 127. Example: a = 5 is page 1,
            // row 2, column 1, at (-43, 23).
            if (a < tileWidth)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a) * 85, tileLocation - 20);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 2)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth) * 85, tileLocation - 105);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 3)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 2) * 85, tileLocation - 190);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 4)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 3) * 85, tileLocation - 275);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 5)
            {
                // Second page: the same grid moved 340 right. Example: a = 17 (level 68) is row 1,
                // column 1, at (-128 + 85 + 340, 108) = (297, 108).
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 4) * 85 + 340, tileLocation - 20);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 6)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 5) * 85 + 340, tileLocation - 105);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 7)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 6) * 85 + 340, tileLocation - 190);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 8)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 7) * 85 + 340, tileLocation - 275);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 9)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 8) * 85 + 680, tileLocation - 20);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 10)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 9) * 85 + 680, tileLocation - 105);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 11)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 10) * 85 + 680, tileLocation - 190);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 12)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 11) * 85 + 680, tileLocation - 275);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 13)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 12) * 85 + 1020, tileLocation - 20);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 14)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 13) * 85 + 1020, tileLocation - 105);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 15)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 14) * 85 + 1020, tileLocation - 190);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 16)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 15) * 85 + 1020, tileLocation - 275);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 17)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 16) * 85 + 1360, tileLocation - 20);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 18)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 17) * 85 + 1360, tileLocation - 105);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 19)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 18) * 85 + 1360, tileLocation - 190);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 20)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 19) * 85 + 1360, tileLocation - 275);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 21)
            {
                // Sixth page. With a ending at 84, only its first row (a 80 to 83) and one button
                // of the second row (a 84, level 135) are filled; the branches up to tileWidth *
                // 22 cover every a.
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 20) * 85 + 1700, tileLocation - 20);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }
            else if (a < tileWidth * 22)
            {
                btn.transform.localPosition = new Vector2(-tileLocation + (a - tileWidth * 21) * 85 + 1700, tileLocation - 105);
                btn.name = "level" + Convert.ToString(a + 51) + "Btn";
            }


            // The label shows the level number, the same a + 51 used in the name.
            btn.GetComponentInChildren<Text>().text = Convert.ToString(a + 51);

            // Indexes run from 51 to 135, inside the 150-entry array; only the exact string "true"
            // counts as finished.
            if (Progress.LevelsCompleted[a + 51] == "true")
            {
                GameObject yay = Instantiate(complete);
                yay.transform.SetParent(btn.transform, false);
            }

            // A level is locked when the level before it is not finished. a = 0 (level 51) is
            // skipped, so the first level here is never locked by this check. Example: level 60
            // locks unless LevelsCompleted[59] is "true".
            if (a != 0 && Progress.LevelsCompleted[a + 50] != "true")
            {
                GameObject lock2 = Instantiate(locked);
                lock2.transform.SetParent(btn.transform, false);
                lock2.name = Convert.ToString(a + 51);
                btn.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1f);
                btn.GetComponentInChildren<Text>().color = new Color(0.35f, 0.35f, 0.35f, 1f);
                // Locked buttons are disabled and tagged "locked"; the tag is what lets the
                // release handler in Update re-enable every button except these.
                btn.GetComponent<Button>().interactable = false;
                btn.tag = "locked";
            }

            // Both lists grow together, so levelBtns[i] and origPos[i] always describe the same
            // button.
            levelBtns.Add(btn);
            origPos.Add(new Vector2(btn.transform.localPosition.x, btn.transform.localPosition.y));
        }

        GameObject back = Instantiate(button);
        back.transform.SetParent(gameCanvas.transform, false);
        back.transform.localPosition = new Vector2(0, -250);
        back.GetComponentInChildren<Text>().text = "Back";
    }

    // Update is called once per frame
    void Update()
    {
        // Only the dot for currentPage is white and the rest are grey; this is reapplied every
        // frame, so a change to currentPage shows on the next frame.
        if (currentPage == 1)
        {
            page1.GetComponent<Image>().color = Color.white;
            page2.GetComponent<Image>().color = Color.grey;
            page3.GetComponent<Image>().color = Color.grey;
            page4.GetComponent<Image>().color = Color.grey;
            page5.GetComponent<Image>().color = Color.grey;
            page6.GetComponent<Image>().color = Color.grey;
        }
        else if (currentPage == 2)
        {
            page1.GetComponent<Image>().color = Color.grey;
            page2.GetComponent<Image>().color = Color.white;
            page3.GetComponent<Image>().color = Color.grey;
            page4.GetComponent<Image>().color = Color.grey;
            page5.GetComponent<Image>().color = Color.grey;
            page6.GetComponent<Image>().color = Color.grey;
        }
        else if (currentPage == 3)
        {
            page1.GetComponent<Image>().color = Color.grey;
            page2.GetComponent<Image>().color = Color.grey;
            page3.GetComponent<Image>().color = Color.white;
            page4.GetComponent<Image>().color = Color.grey;
            page5.GetComponent<Image>().color = Color.grey;
            page6.GetComponent<Image>().color = Color.grey;
        }
        else if (currentPage == 4)
        {
            page1.GetComponent<Image>().color = Color.grey;
            page2.GetComponent<Image>().color = Color.grey;
            page3.GetComponent<Image>().color = Color.grey;
            page4.GetComponent<Image>().color = Color.white;
            page5.GetComponent<Image>().color = Color.grey;
            page6.GetComponent<Image>().color = Color.grey;
        }
        else if (currentPage == 5)
        {
            page1.GetComponent<Image>().color = Color.grey;
            page2.GetComponent<Image>().color = Color.grey;
            page3.GetComponent<Image>().color = Color.grey;
            page4.GetComponent<Image>().color = Color.grey;
            page5.GetComponent<Image>().color = Color.white;
            page6.GetComponent<Image>().color = Color.grey;
        }
        else if (currentPage == 6)
        {
            page1.GetComponent<Image>().color = Color.grey;
            page2.GetComponent<Image>().color = Color.grey;
            page3.GetComponent<Image>().color = Color.grey;
            page4.GetComponent<Image>().color = Color.grey;
            page5.GetComponent<Image>().color = Color.grey;
            page6.GetComponent<Image>().color = Color.white;
        }
        // Press: remember where the swipe began, for the release test, and seed the per-frame
        // tracker.
        if (Input.GetMouseButtonDown(0))
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            movingStart = firstPressPos;
        }

        if (Input.GetMouseButton(0))
        {
            // Take the delta since the last frame, then advance the tracker, so movingPress is one
            // frame's movement rather than the total drag.
            movingPress = new Vector2(Input.mousePosition.x - movingStart.x, Input.mousePosition.y - movingStart.y);
            movingStart = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            

            // Moves of 4 pixels or less per frame are ignored, so a tap or a slow drift does not
            // shift the grid.
            if (Mathf.Abs(movingPress.x) > 4)
            {
                // At the ends the grid only creeps 3 units per frame instead of following the
                // pointer: rightward on page 1 and leftward on page 6, the directions with no page
                // beyond.
                if (currentPage == 1 && movingPress.x > 0) {
                    foreach (GameObject item in levelBtns) {
                        item.transform.Translate(3, 0, 0);
                        // Buttons are disabled while dragging so that releasing over one does not
                        // also press it; release re-enables them.
                        item.GetComponent<Button>().interactable = false;
                    }
                }
                else if (currentPage == 6 && movingPress.x < 0) {
                    foreach (GameObject item in levelBtns) {
                        item.transform.Translate(-3, 0, 0);
                        item.GetComponent<Button>().interactable = false;
                    }
                } else {

                    foreach (GameObject item in levelBtns)
                    {
                        // Mathf.Ceil rounds toward positive infinity, so a delta of 5.4 moves 6
                        // and a delta of -5.4 moves -5.
                        item.transform.Translate(Mathf.Ceil(movingPress.x), 0, 0);
                        item.GetComponent<Button>().interactable = false;
                    }
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {

            // Only unlocked buttons come back; locked ones keep the interactable false set in
            // Start.
            foreach (GameObject item in levelBtns)
            {
                if (item.tag != "locked") {
                    item.GetComponent<Button>().interactable = true;
                }
            }

            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // Total swipe from press to release. Normalising keeps the sign of x; if the total x
            // is exactly 0, neither branch below runs and the buttons are left where the drag put
            // them.
            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
            currentSwipeNorm = currentSwipe;
            currentSwipeNorm.Normalize();

            if (currentSwipeNorm.x < 0)
            {
                // The swipe must exceed a sixth of the screen width, by integer division, e.g.
                // 1080 / 6 = 180 pixels; shorter swipes snap back to the current page.
                if (Mathf.Abs(currentSwipe.x) > Screen.width / 6)
                {
                    //restore to original position
                    for (int i = 0; i < levelBtns.Count; i++)
                    {

                        // Every snap starts from the original grid and then shifts left by the
                        // target page's offset, so the result does not depend on how far the drag
                        // moved.
                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);
                        if (currentPage == 1)
                        {
                            // Page offsets, shifting left along the canvas axes, with W =
                            // Screen.width: page 1 none, page 2 W + W/100, page 3 2W + W/100, page
                            // 4 3W + W/50, page 5 4W + W/35, page 6 5W + W/25. Here page 1 goes to
                            // page 2; with W = 1080 that is 1080 + 10 = 1090. The same table is
                            // repeated in all four loops and they must stay in step.
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                            // currentPage changes only when the last button is handled, so every
                            // earlier button in this loop takes the same branch; changing it
                            // sooner would send the rest into the next page's branch.
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 2;
                            }
                        }
                        else if (currentPage == 2)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 3;
                            }
                        }
                        else if (currentPage == 3)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 3 + Screen.width / 50), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 4;
                            }

                        }
                        else if (currentPage == 4)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 4 + Screen.width / 35), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 5;
                            }
                        }
                        else if (currentPage == 5)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 5 + Screen.width / 25), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 6;
                            }
                        }
                        else if (currentPage == 6)
                        {
                            // A left swipe on the last page re-applies page 6's own offset and
                            // leaves currentPage at 6.
                            levelBtns[i].transform.Translate(-(Screen.width * 5 + Screen.width / 25), 0, 0, gameCanvas.transform);
                        }
                    }

                }
                else
                {
                    //restore to original poisition if not large enough
                    for (int i = 0; i < levelBtns.Count; i++)
                    {

                        // Short swipe: return to the current page's offset; page 1 has no branch
                        // because its offset is zero.
                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);
                        if (currentPage == 2)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 3)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 4)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 3 + Screen.width / 50), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 5)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 4 + Screen.width / 35), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 6)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 5 + Screen.width / 25), 0, 0, gameCanvas.transform);
                        }
                    }

                }
            }

            // Right swipe, with the same threshold, moving one page back.
            if (currentSwipeNorm.x > 0)
            {
                if (Mathf.Abs(currentSwipe.x) > Screen.width / 6)
                {
                    //restore to original position
                    for (int i = 0; i < levelBtns.Count; i++)
                    {

                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);
                        // Going to page 1 needs only the reset to origPos. Page 1 matches no
                        // branch, so a right swipe there just snaps back to the original grid.
                        if (currentPage == 2)
                        {
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 1;
                            }
                        }
                        else if (currentPage == 3)
                        {
                            // Each case applies the offset of the page it moves to; for example,
                            // page 3 back to page 2 uses W + W/100.
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 2;
                            }
                        }
                        else if (currentPage == 4)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 3;
                            }

                        }
                        else if (currentPage == 5)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 3 + Screen.width / 50), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 4;
                            }
                        }
                        else if (currentPage == 6)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 4 + Screen.width / 35), 0, 0, gameCanvas.transform);
                            if (levelBtns[i] == levelBtns[levelBtns.Count - 1])
                            {
                                currentPage = 5;
                            }
                        }
                    }

                }
                else
                {
                    //restore to original poisition if not large enough
                    for (int i = 0; i < levelBtns.Count; i++)
                    {

                        // Short right swipe: the same snap-back as the short left one.
                        levelBtns[i].transform.localPosition = new Vector2(origPos[i].x, origPos[i].y);
                        if (currentPage == 2)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 3)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 2 + Screen.width / 100), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 4)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 3 + Screen.width / 50), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 5)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 4 + Screen.width / 35), 0, 0, gameCanvas.transform);
                        }
                        else if (currentPage == 6)
                        {
                            levelBtns[i].transform.Translate(-(Screen.width * 5 + Screen.width / 25), 0, 0, gameCanvas.transform);
                        }
                    }

                }
            }
        }
    }
}
