/*
 * Builds and runs one puzzle screen for the 3x3, 4x4 or 5x5 scene. Start takes grid size and
 * spacing from the scene name, lays out and names the tiles, and calls Solution.getLevelSolution
 * for the static currentLevel. It then adds level and score labels and the hint, back, Yes and No
 * controls, the last three hidden. completed and fail end a level by fading the tiles and
 * relabelling the back button Next or Retry, which Buttons.onClick then routes, and askFreeHint
 * swaps the board for the free-hint prompt.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameplay : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, which runs before any Start, so Buttons can reach the live board through
	/// Instance; each new puzzle scene replaces it.
	/// </summary>
	public static Gameplay Instance;
	/// <summary>
	/// tileSize and tileSizePercentage hold the 3x3 values until Start lowers them for 4x4 and 5x5;
	/// tileSizePercentage is the step between tile centres.
	/// </summary>
	int tileSize = 60;
	int tileSizePercentage = 100;
	public GameObject canvas;
	GameObject gameCanvas;
	public GameObject tile;
	public GameObject[] tiles;
	public GameObject button;
	public GameObject hintButton;
	public GameObject text;
	public GameObject text2;
	public GameObject text3;
	public GameObject text_lvl;
	public GameObject survival_lvl;
	public GameObject text_highscore;
	public GameObject text_currentscore;
	public GameObject medal;
	public GameObject newHighScore;
	public Sprite participation;
	public Sprite bronze;
	public Sprite silver;
	public Sprite gold;
	GameObject backBtn;
	GameObject hintBtn;
	GameObject yesBtn;
	GameObject noBtn;
	GameObject getFreeHint;
	public static int currentLevel = 1;
	public static int move = 0;
	public static bool survivalMode = false;
	/// <summary>
	/// Counts finished levels, won or lost, across scenes; completed and fail show an ad once it
	/// reaches 20 and restart the count.
	/// </summary>
	public static int adAttempts = 0;
	public static bool freeHint = false;
	private int totalTiles = 0;
	/// <summary>
	/// Per-row column counters that name tiles in rows two to five; row one uses the loop index
	/// instead.
	/// </summary>
	private int row2 = 1;
	private int row3 = 1;
	private int row4 = 1;
	private int row5 = 1;
	private float tileWidth;
	private float tileLocation;
	/// <summary>
	/// High score as it stood when the level opened, so fail judges the run against the best before
	/// this level.
	/// </summary>
	int oldHighScore;

	void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		oldHighScore = Progress.highscore;
		// Any other scene name leaves totalTiles at 0, so the tile array is empty and no tiles are
		// made.
		if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "3x3")
		{
			totalTiles = 9;
		}
		else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "4x4")
		{
			totalTiles = 16;
			tileSize = 52;
			tileSizePercentage = 80;
		}
		else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "5x5")
		{
			totalTiles = 25;
			tileSize = 43;
			tileSizePercentage = 64;
		}
		gameCanvas = Instantiate (canvas);
		tiles = new GameObject[totalTiles];
		tileWidth = Mathf.Sqrt (totalTiles);
		// Half the grid span from the centre: for 3x3, 3*60/2 + 1*10 = 100, so tiles sit at x
		// -100, 0, 100 and rows at y 100, 0, -100. For 4x4 it is 119 with steps of 80, for 5x5
		// 127.5 with steps of 64.
		tileLocation = (tileWidth * tileSize / 2) + ((tileWidth - 1) / 2) * 10;
		for (int i = 0; i < totalTiles; i++)
		{
			GameObject temp = Instantiate (tile);
			temp.transform.SetParent (gameCanvas.transform, false);
			if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "4x4")
			{
				temp.transform.localScale = new Vector3 (0.6f, 0.6f);
			}
			else if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "5x5")
			{
				temp.transform.localScale = new Vector3 (0.48f, 0.48f);
			}
			// Tiles fill row by row; index i in row r, counting from 0, sits at column i -
			// r*width. Names read tile_{column}x{row} counting from 1, so index 4 of a 3x3 becomes
			// tile_2x2. Five row branches cover the 5x5 grid.
			if(i < tileWidth)
			{
				temp.transform.localPosition = new Vector2 (-tileLocation + i * tileSizePercentage, tileLocation);
				temp.name = "tile_" + (i + 1) + "x" + 1;
			}
			else if (i < tileWidth * 2)
			{
				temp.transform.localPosition = new Vector2 (-tileLocation + (i - Mathf.Sqrt (totalTiles)) * tileSizePercentage, tileLocation - tileSizePercentage);
				temp.name = "tile_" + (row2) + "x" + 2;
				row2++;
			}
			else if (i < tileWidth * 3)
			{
				temp.transform.localPosition = new Vector2 (-tileLocation + (i - 2 * Mathf.Sqrt (totalTiles)) * tileSizePercentage, tileLocation - 2 * tileSizePercentage);
				temp.name = "tile_" + (row3) + "x" + 3;
				row3++;
			}
			else if (i < tileWidth * 4)
			{
				temp.transform.localPosition = new Vector2 (-tileLocation + (i - 3 * Mathf.Sqrt (totalTiles)) * tileSizePercentage, tileLocation - 3 * tileSizePercentage);
				temp.name = "tile_" + (row4) + "x" + 4;
				row4++;
			}
			else if(i < tileWidth * 5)
			{
				temp.transform.localPosition = new Vector2 (-tileLocation + (i - 4 * Mathf.Sqrt (totalTiles)) * tileSizePercentage, tileLocation - 4 * tileSizePercentage);
				temp.name = "tile_" + (row5) + "x" + 5;
				row5++;
			}
			tiles [i] = temp;
		}

		// Runs once the tiles array is filled, with the level left in currentLevel by the button
		// that opened this scene.
		Solution.getLevelSolution (currentLevel);

		if (survivalMode)
		{
			GameObject highscore = Instantiate (text_highscore);
			highscore.transform.SetParent (gameCanvas.transform, false);
			highscore.GetComponentInChildren<Text> ().text = "High Score: " + Progress.highscore;

			GameObject currentscore = Instantiate (text_currentscore);
			currentscore.transform.SetParent (gameCanvas.transform, false);
			currentscore.GetComponentInChildren<Text> ().text = "Current Score: " + Progress.currentscore;

			GameObject level = Instantiate (survival_lvl);
			level.transform.SetParent (gameCanvas.transform, false);
			level.GetComponentInChildren<Text> ().text = "Level " + currentLevel;
		}
		else
		{
			GameObject level = Instantiate (text_lvl);
			level.transform.SetParent (gameCanvas.transform, false);
			level.GetComponentInChildren<Text> ().text = "Level " + currentLevel;
		}
		
		hintBtn = Instantiate (hintButton);
		hintBtn.name = "hintBtn";
		hintBtn.transform.SetParent (gameCanvas.transform, false);
		// Same label format as Buttons.hintHandler writes, so its Contains tests see a count while
		// hints remain and Free Hint at zero.
		if (Progress.totalHints > 0)
		{
			hintBtn.GetComponentInChildren<Text> ().text = "Hint: " + Progress.totalHints;
		}
		else
		{
			hintBtn.GetComponentInChildren<Text> ().text = "Free Hint";
		}

		backBtn = Instantiate (button);
		backBtn.transform.SetParent (gameCanvas.transform, false);
		backBtn.transform.localPosition = new Vector2 (0, -250);
		if (survivalMode)
		{
			// The label decides what Buttons.onClick does: Give Up ends the survival run, Quit
			// returns to the level list.
			backBtn.GetComponentInChildren<Text> ().text = "Give Up";
		}
		else
		{
			backBtn.GetComponentInChildren<Text> ().text = "Quit";
		}

		getFreeHint = Instantiate (text3);
		getFreeHint.transform.SetParent (gameCanvas.transform, false);
		// Prompt, Yes and No start hidden; askFreeHint(true) shows them in place of the board.
		getFreeHint.SetActive (false);

		yesBtn = Instantiate (button);
		yesBtn.transform.SetParent (gameCanvas.transform, false);
		yesBtn.transform.localPosition = new Vector2 (0, -190);
		yesBtn.GetComponentInChildren<Text> ().text = "Yes";
		yesBtn.SetActive (false);

		noBtn = Instantiate (button);
		noBtn.transform.SetParent (gameCanvas.transform, false);
		noBtn.transform.localPosition = new Vector2 (0, -250);
		noBtn.GetComponentInChildren<Text> ().text = "No";
		noBtn.SetActive (false);
	}

	public void completed()
	{
		foreach (GameObject temp in tiles)
		{
			// Keeps each tile's colour but sets alpha to 0.25 and disables its Button, so the
			// finished board stays visible but takes no input.
			temp.GetComponent<Image> ().color = new Color (temp.GetComponent<Image> ().color.r, temp.GetComponent<Image> ().color.g, temp.GetComponent<Image> ().color.b, 0.25f);
			temp.GetComponent<Button> ().interactable = false;
		}

		hintBtn.SetActive (false);
		GameObject resultText = Instantiate (text);
		resultText.transform.SetParent (gameCanvas.transform, false);
		backBtn.transform.localPosition = new Vector2 (0, -100);
		// The relabelled back button becomes Next, which Buttons.onClick handles by advancing the
		// level.
		backBtn.GetComponentInChildren<Text> ().text = "Next";
		if (survivalMode)
		{
			Progress.currentscore += 1;
		}
		Progress.saveProgress ();
		adAttempts += 1;
		// For example, the level that raises the count from 19 to 20 calls Ads.Instance.ShowAd and
		// sets the count back to 0.
		if (adAttempts >= 20)
		{
			Ads.Instance.ShowAd ();
			adAttempts = 0;
		}
	}

	public void fail()
	{
		foreach (GameObject temp in tiles)
		{
			temp.GetComponent<Image> ().color = new Color (temp.GetComponent<Image> ().color.r, temp.GetComponent<Image> ().color.g, temp.GetComponent<Image> ().color.b, 0.25f);
			temp.GetComponent<Button> ().interactable = false;
		}

		hintBtn.SetActive (false);
		GameObject resultText = Instantiate (text);
		resultText.transform.SetParent (gameCanvas.transform, false);
		resultText.GetComponentInChildren<Text> ().text = "Level Failed";
		backBtn.transform.localPosition = new Vector2 (0, -100);
		backBtn.GetComponentInChildren<Text> ().text = "Retry";

		if (survivalMode)
		{
			// Compared with the value saved in Start, not the live high score; a new best is
			// written to Progress.highscore before the save below.
			if (Progress.currentscore > oldHighScore)
			{
				GameObject highScore = Instantiate (newHighScore);
				highScore.transform.SetParent (gameCanvas.transform, false);
				highScore.GetComponentInChildren<Text> ().text = "New High Score: " + Progress.currentscore;
				Progress.highscore = Progress.currentscore;
			}
			else
			{
				GameObject highScore = Instantiate (newHighScore);
				highScore.transform.SetParent (gameCanvas.transform, false);
				highScore.GetComponentInChildren<Text> ().text = "You Scored: " + Progress.currentscore;
			}

			// Medal tiers by score: 10 or more gold, 5 to 9 silver, 3 or 4 bronze, below 3
			// participation.
			if (Progress.currentscore >= 10)
			{
				GameObject medalIcon = Instantiate (medal);
				medalIcon.transform.SetParent (gameCanvas.transform, false);
				medalIcon.GetComponent<Image> ().sprite = gold;
			}
			else if (Progress.currentscore >= 5)
			{
				GameObject medalIcon = Instantiate (medal);
				medalIcon.transform.SetParent (gameCanvas.transform, false);
				medalIcon.GetComponent<Image> ().sprite = silver;
			}
			else if (Progress.currentscore >= 3)
			{
				GameObject medalIcon = Instantiate (medal);
				medalIcon.transform.SetParent (gameCanvas.transform, false);
				medalIcon.GetComponent<Image> ().sprite = bronze;
			}
			else
			{
				GameObject medalIcon = Instantiate (medal);
				medalIcon.transform.SetParent (gameCanvas.transform, false);
				medalIcon.GetComponent<Image> ().sprite = participation;
			}

			// Cleared only after the message and medal are chosen, so both use the run's final
			// score.
			Progress.currentscore = 0;
			currentLevel = 1;
		}
		Progress.saveProgress ();
		adAttempts += 1;
		if (adAttempts >= 20)
		{
			Ads.Instance.ShowAd ();
			adAttempts = 0;
		}
	}



	// Update is called once per frame
	void Update () {
		
	}

	public void askFreeHint (bool ask)
	{
		// true hides the tiles, hint and back buttons and shows the prompt with Yes and No; false
		// restores the board. Buttons calls it with true from hintHandler and with false after
		// either answer.
		for (int i = 0; i < totalTiles; i++)
		{
			tiles[i].SetActive(!ask);
		}
		hintBtn.SetActive(!ask);
		backBtn.SetActive(!ask);
		getFreeHint.SetActive (ask);
		yesBtn.SetActive (ask);
		noBtn.SetActive (ask);
	}
}
