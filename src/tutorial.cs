/*
 * Runs a scripted tutorial on a 3x3 tile grid. After a five-second intro it dims every tile but
 * the first, then moves through the Step panels as tiles report clicks through the static
 * pressedTile. Each handled click clears pressedTile, so it is acted on once. In steps three and
 * four, a wrong tile turns red and shows failMessage. Finishing the last step calls
 * Progress.completeTut.
 */
using UnityEngine;
using UnityEngine.UI;

public class tutorial : MonoBehaviour
{
    /// <summary>
    /// Set by tutGameplay.onClick and compared against names such as tile_1x1; an empty value means
    /// no click is waiting.
    /// </summary>
    public static string pressedTile = "";
    public GameObject tile_1x1;
    public GameObject tile_1x2;
    public GameObject tile_1x3;
    public GameObject tile_2x1;
    public GameObject tile_2x2;
    public GameObject tile_2x3;
    public GameObject tile_3x1;
    public GameObject tile_3x2;
    public GameObject tile_3x3;
    public GameObject failMessage;
    public GameObject Step1;
    public GameObject Step2;
    public GameObject Step3;
    public GameObject Step4;
    public GameObject Step5;
    public GameObject Step6;
    public GameObject Step7;
    private GameObject backBtn;
    public GameObject gameCanvas;
    public GameObject button;
    bool step1done = false;
    /// <summary>
    /// Seconds the first panel stays up before Update switches to Step2; it is counted down by
    /// frame time.
    /// </summary>
    float timer = 5;

    // Use this for initialization
    void Start()
    {
        // Clones the button prefab as a Back button; passing false to SetParent keeps its local
        // values, so the localPosition set below is relative to the canvas.
        backBtn = Instantiate(button);
        backBtn.transform.SetParent(gameCanvas.transform, false);
        backBtn.transform.localPosition = new Vector2(0, -250);
        backBtn.GetComponentInChildren<Text>().text = "Back";
    }

    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
        // step1done lets this run once; timer keeps falling afterwards but is not read again.
        if (step1done == false && timer < 0)
        {
            step1done = true;
            Step1.SetActive(false);
            Step2.SetActive(true);
            // Every tile except tile_1x1 is dimmed, leaving only the tile to press at its own
            // colour.
            tile_1x2.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            tile_1x3.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            tile_2x1.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            tile_2x2.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            tile_2x3.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            tile_3x1.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            tile_3x2.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
            tile_3x3.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
        }

        // A step branch may activate the next panel before that panel's check runs in the same
        // frame, but pressedTile is cleared first, so one click advances one step.
        if (Step2.active == true && pressedTile == "tile_1x1")
        {
            pressedTile = "";
            Step2.SetActive(false);
            Step3.SetActive(true);
            tile_1x1.GetComponent<Image>().color = Color.green;
            tile_1x2.GetComponent<Image>().color = Color.white;
            tile_2x1.GetComponent<Image>().color = Color.white;
        }

        if (Step3.active == true)
        {
            // The wrong neighbour here turns red while Step3 stays active, so the player can try
            // again.
            if (pressedTile == "tile_2x1")
            {
                pressedTile = "";
                failMessage.SetActive(true);
                tile_2x1.GetComponent<Image>().color = Color.red;
            }
            if (pressedTile == "tile_1x2")
            {
                pressedTile = "";
                failMessage.SetActive(false);
                tile_1x2.GetComponent<Image>().color = Color.green;
                tile_2x2.GetComponent<Image>().color = Color.white;
                tile_1x3.GetComponent<Image>().color = Color.white;
                // Puts back the dimmed colour over any red mark a wrong press left.
                tile_2x1.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
                Step3.SetActive(false);
                Step4.SetActive(true);
            }
        }

        if (Step4.active == true)
        {
            if (pressedTile == "tile_2x2")
            {
                pressedTile = "";
                failMessage.SetActive(true);
                tile_2x2.GetComponent<Image>().color = Color.red;
            }
            if (pressedTile == "tile_1x3")
            {
                pressedTile = "";
                failMessage.SetActive(false);
                tile_1x3.GetComponent<Image>().color = Color.green;
                tile_2x2.GetComponent<Image>().color = new Color(0.35f, 0.35f, 0.35f, 1);
                tile_2x3.GetComponent<Image>().color = Color.white;
                Step4.SetActive(false);
                Step5.SetActive(true);
            }
        }

        if (Step5.active == true)
        {
            if (pressedTile == "tile_2x3")
            {
                pressedTile = "";
                tile_2x3.GetComponent<Image>().color = Color.green;
                tile_3x3.GetComponent<Image>().color = Color.white;
                Step5.SetActive(false);
                Step6.SetActive(true);
            }
        }

        if (Step6.active == true)
        {
            // Turning Step6 off below keeps this branch, and so Progress.completeTut, from running
            // again.
            if (pressedTile == "tile_3x3")
            {
                tile_3x3.GetComponent<Image>().color = Color.green;
                Step6.SetActive(false);
                Step7.SetActive(true);
                Progress.completeTut();
            }
        }
    }
}
