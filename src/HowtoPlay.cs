/*
 * Builds the How to Play screen at runtime: a canvas with a title, two paragraphs of rules, the
 * tutorial prefab and a Back button that Buttons.onClick sends to Menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class HowtoPlay : MonoBehaviour
{
	public GameObject canvas;
	public GameObject button;
	public GameObject ttitle;
	public GameObject tutorial;
	public GameObject definition;
	public GameObject definition2;

	// Use this for initialization
	void Start ()
	{
		GameObject gameCanvas = Instantiate (canvas);

		GameObject line = Instantiate (ttitle);
		line.transform.SetParent (gameCanvas.transform, false);
		line.GetComponentInChildren<Text> ().text = "How to Play";

		GameObject line1 = Instantiate (definition);
		line1.transform.SetParent (gameCanvas.transform, false);
		line1.GetComponentInChildren<Text> ().text = "The Tile Game, is a trial and error memory game. The objective is to start in the top left corner and make your way to the bottom right corner.";

		GameObject line2 = Instantiate (definition2);
		line2.transform.SetParent (gameCanvas.transform, false);
		line2.GetComponentInChildren<Text> ().text = "To do this, you must test various routes until you find the correct one. You can only move parallel to the previously highlighted tile, no diagonal moves. Good luck!";

		GameObject Tutorial = Instantiate (tutorial);
		// The tutorial element keeps the position set in its prefab; only the Back button gets an
		// explicit place.
		Tutorial.transform.SetParent (gameCanvas.transform, false);

		GameObject back = Instantiate (button);
		back.transform.SetParent (gameCanvas.transform, false);
		// Same height as the Back button on the Credits screen and the puzzle screens' back
		// button.
		back.transform.localPosition = new Vector2 (0, -250);
		back.GetComponentInChildren<Text> ().text = "Back";
	}

	// Update is called once per frame
	void Update () {
		
	}
}
