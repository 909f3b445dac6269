/*
 * Builds the credits screen at runtime: instantiates a canvas and places a title, three heading
 * lines alternating with two name lines at fixed heights, and a Back button that Buttons.onClick
 * sends to Settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class Credits : MonoBehaviour
{
	public GameObject canvas;
	public GameObject button;
	public GameObject ttitle;
	public GameObject text;
	public GameObject resetText;
	public GameObject creditsText;
	public static bool reset = false;
	public static bool credits = false;

	// Use this for initialization
	void Start ()
	{
		// Clears the survival flag, so Escape handling and the next puzzle scene stop following
		// survival routes.
		Gameplay.survivalMode = false;
		GameObject gameCanvas = Instantiate (canvas);

		GameObject title = Instantiate (ttitle);
		// Passing false keeps the prefab's local layout, so the localPosition values set below are
		// offsets inside the canvas.
		title.transform.SetParent (gameCanvas.transform, false);
		title.GetComponentInChildren<Text> ().text = "Credits";

		GameObject line1 = Instantiate (creditsText);
		line1.transform.SetParent (gameCanvas.transform, false);
		line1.transform.localPosition = new Vector2 (0, 100);
		line1.GetComponentInChildren<Text> ().text = "Developed by";

		// Lines alternate between the creditsText and resetText prefabs, placed from y 100 down to
		// -70.
		GameObject line2 = Instantiate (resetText);
		line2.transform.SetParent (gameCanvas.transform, false);
		line2.transform.localPosition = new Vector2 (0, 65);
		line2.GetComponentInChildren<Text> ().text = "Sam R. Porter";

		GameObject line3 = Instantiate (creditsText);
		line3.transform.SetParent (gameCanvas.transform, false);
		line3.transform.localPosition = new Vector2 (0, -10);
		line3.GetComponentInChildren<Text> ().text = "Music by";

		GameObject line4 = Instantiate (resetText);
		line4.transform.SetParent (gameCanvas.transform, false);
		line4.transform.localPosition = new Vector2 (0, -45);
		line4.GetComponentInChildren<Text> ().text = "Partners In Rhyme";

		GameObject line5 = Instantiate (creditsText);
		line5.transform.SetParent (gameCanvas.transform, false);
		line5.transform.localPosition = new Vector2 (0, -70);
		line5.GetComponentInChildren<Text> ().text = "www.partnersinrhyme.com";

		GameObject back = Instantiate (button);
		back.transform.SetParent (gameCanvas.transform, false);
		back.transform.localPosition = new Vector2 (0, -250);
		back.GetComponentInChildren<Text> ().text = "Back";
	}

	// Update is called once per frame
	void Update () {
	}
}
