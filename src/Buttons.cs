/*
 * Shared click and back-key handler for the menu, level-list, settings and puzzle screens. Most
 * buttons route through onClick, which reads the label on the button's child Text and picks an
 * action from it, so the text that Gameplay, Credits and HowtoPlay write onto button prefabs also
 * decides what a click does. Game state passes between scenes only through static fields on
 * Gameplay, Progress and Settings, which are set before SceneManager.LoadScene so that the next
 * scene's Start reads the new values. Update gives the Escape key the same scene-to-scene routes
 * as the Back buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Buttons : MonoBehaviour
{
	/// <summary>
	/// Holds the label read by the latest onClick or hintHandler call; each call reads it again
	/// from the child Text.
	/// </summary>
	private string thisText;
	public GameObject muteBtnRef;
	public Sprite muteTexture;
	public Sprite unmuteTexture;

	// Use this for initialization
	void Start ()
	{
		// Only the mute button has muteBtnRef assigned, so this check lets the same script sit on
		// every other button. The sprite follows Progress.mute as it stands when the scene opens.
		if (muteBtnRef != null)
		{
			if (Progress.mute == false)
			{
				muteBtnRef.GetComponent<Image> ().sprite = muteTexture;
			}
			else
			{
				muteBtnRef.GetComponent<Image> ().sprite = unmuteTexture;
			}
		}
	}

	public void onClick()
	{
		// Labels are compared exactly, case included, so a prefab whose text changes stops
		// matching and its click does nothing.
		thisText = GetComponentInChildren<Text>().text;

		if (thisText == "Yes")
		{
			// Yes and No answer two different prompts: in the Settings scene the reset
			// confirmation, elsewhere the free-hint offer opened by Gameplay.askFreeHint(true).
			if (SceneManager.GetActiveScene().name == "Settings")
			{
				// Clears every stored preference and then puts the in-memory statics back to their
				// starting values, so the running session matches the wiped storage.
				PlayerPrefs.DeleteAll();
				Settings.reset = false;
				Gameplay.currentLevel = 1;
				Gameplay.move = 0;
				Gameplay.adAttempts = 0;
			}
			else
			{
				// Outside Settings, Yes requests a rewarded ad and then hides the prompt; No below
				// only hides it.
				Ads.Instance.ShowRewardedAd();
				Gameplay.Instance.askFreeHint(false);
			}
		}
		else if (thisText == "No")
		{
			if (SceneManager.GetActiveScene().name == "Settings")
			{
				Settings.reset = false;
			}
			else
			{
				Gameplay.Instance.askFreeHint(false);
			}
		}
		else if(thisText == "Tutorial")
		{
			SceneManager.LoadScene ("tutorial");
		}
		else if(thisText == "Easy")
		{
			SceneManager.LoadScene ("Levels3x3");
		}
		else if(thisText == "Medium")
		{
			SceneManager.LoadScene ("Levels4x4");
		}
		else if (thisText == "Hard")
		{
			SceneManager.LoadScene ("Levels5x5");
		}
		else if (thisText == "Expert")
		{
			SceneManager.LoadScene ("Levels6x6");
		}
		else if(thisText == "Back")
		{
			if(SceneManager.GetActiveScene().name == "LevelSelection" || SceneManager.GetActiveScene().name == "HowtoPlay" || SceneManager.GetActiveScene().name == "Settings")
			{
				SceneManager.LoadScene ("Menu");
			}
			else if(SceneManager.GetActiveScene().name == "Levels3x3" || SceneManager.GetActiveScene().name == "Levels4x4" || SceneManager.GetActiveScene().name == "Levels5x5" || SceneManager.GetActiveScene().name == "Levels6x6" || SceneManager.GetActiveScene().name == "tutorial")
			{
				SceneManager.LoadScene ("LevelSelection");
			}
			else if(SceneManager.GetActiveScene().name == "Credits")
			{
				SceneManager.LoadScene ("Settings");
			}
		}
		else if(thisText == "Give Up")
		{
			// Only a higher score replaces the high score; the run then restarts at level 1 with a
			// zero score before saving and leaving for Menu.
			if (Progress.currentscore > Progress.highscore)
			{
				Progress.highscore = Progress.currentscore;
			}
			Progress.currentscore = 0;
			Gameplay.currentLevel = 1;
			Progress.saveProgress ();
			SceneManager.LoadScene ("Menu");
		}
		else if (thisText == "Quit")
		{
			if(SceneManager.GetActiveScene().name == "3x3")
			{
				SceneManager.LoadScene ("Levels3x3");
				Gameplay.currentLevel = 1;
			}
			else if(SceneManager.GetActiveScene().name == "4x4")
			{
				SceneManager.LoadScene ("Levels4x4");
				Gameplay.currentLevel = 1;
			}
			else if(SceneManager.GetActiveScene().name == "5x5")
			{
				SceneManager.LoadScene ("Levels5x5");
				Gameplay.currentLevel = 1;
			}
		}
		else if (thisText == "Next")
		{
			// Incrementing first means the grid follows the new level: 10 becomes 11 and loads
			// 4x4, 50 becomes 51 and loads 5x5. Resetting move before the load lets the new scene
			// start with no moves counted.
			Gameplay.currentLevel += 1;
			Gameplay.move = 0;
			if(Gameplay.currentLevel < 11)
			{
				SceneManager.LoadScene ("3x3");
			}
			else if(Gameplay.currentLevel < 51)
			{
				SceneManager.LoadScene ("4x4");
			}
			else
			{
				SceneManager.LoadScene ("5x5");
			}
		}
		else if(thisText == "Retry")
		{
			Gameplay.move = 0;
			// The grid follows the level, as in "Next": a failed survival run starts again at level 1.
			if (Gameplay.currentLevel < 11)
			{
				SceneManager.LoadScene ("3x3");
			}
			else if(Gameplay.currentLevel < 51)
			{
				SceneManager.LoadScene ("4x4");
			}
			else
			{
				SceneManager.LoadScene ("5x5");
			}
		}

		// Runs after the label chain on every click. A numeric label from "0" to "135" selects
		// that level with the same limits as Next: "7" loads level 7 on 3x3, "27" on 4x4, "60" on
		// 5x5. Any other label matches no number and falls through.
		for (int i = 0; i <= 135; i++)
		{
			if (thisText == i.ToString ())
			{
				if (i < 11)
				{
					Gameplay.currentLevel = int.Parse (thisText);
					Gameplay.move = 0;
					SceneManager.LoadScene ("3x3");
				}
				else if (i <= 50)
				{
					Gameplay.currentLevel = int.Parse (thisText);
					Gameplay.move = 0;
					SceneManager.LoadScene ("4x4");
				}
				else
				{
					Gameplay.currentLevel = int.Parse (thisText);
					Gameplay.move = 0;
					SceneManager.LoadScene ("5x5");
				}
			}
		}
	}

	public void classicBtn()
	{
		SceneManager.LoadScene ("LevelSelection");
	}

	public void survivalBtn()
	{
		// The flag stays set across scene changes; Update here and Gameplay.Start read it to pick
		// survival routes and labels.
		Gameplay.survivalMode = true;
		SceneManager.LoadScene ("3x3");
	}

	public void howtoplayBtn()
	{
		SceneManager.LoadScene ("HowtoPlay");
	}

	public void settingsBtn()
	{
		SceneManager.LoadScene ("Settings");
	}

	public void rateusBtn()
	{
		Application.OpenURL("market://details?id=com.Peltatra.TheTileGame");
	}

	public void creditsBtn()
	{
		SceneManager.LoadScene ("Credits");
	}

	public void muteBtn()
	{
		// Flips the flag, calls Progress.changeMute, then swaps the sprite by the same rule as
		// Start.
		Progress.mute = !Progress.mute;
		Progress.changeMute ();
		if (Progress.mute == false)
		{
			muteBtnRef.GetComponent<Image> ().sprite = muteTexture;
		}
		else
		{
			muteBtnRef.GetComponent<Image> ().sprite = unmuteTexture;
		}
	}

	public void resetBtn()
	{
		Settings.reset = true;
	}

	public void backtomenuBtn()
	{
		SceneManager.LoadScene ("Menu");
	}

	public void backtosettingsBtn()
	{
		SceneManager.LoadScene ("Settings");
	}

	public void hintHandler()
	{
		thisText = GetComponentInChildren<Text>().text;

		// Free is tested first because the zero-hint label "Free Hint" also contains "Hint"; that
		// label opens the free-hint prompt instead of the spending branch.
		if (thisText.Contains ("Free"))
		{
			Gameplay.Instance.askFreeHint (true);
		}
		else if (thisText.Contains ("Hint"))
		{
			// A hint is spent only if one is left and Progress.usedHint is false. With 3 hints the
			// label becomes "Hint: 2"; spending the last one turns it into "Free Hint", which the
			// next click handles as above.
			if(Progress.totalHints > 0 && Progress.usedHint == false)
			{
				Progress.totalHints--;
				Progress.saveHints ();
				Progress.showHint = true;
				if(Progress.totalHints > 0)
				{
					GetComponentInChildren<Text> ().text = "Hint: " + Progress.totalHints;
				}
				else
				{
					GetComponentInChildren<Text> ().text = "Free Hint";
				}
			}
		}
	}

	void Update()
	{
		if (Input.GetKeyUp (KeyCode.Escape))
		{
			// Survival mode is tested before any scene name, so Escape from a survival puzzle goes
			// to Menu; classic puzzles return to the level list for their grid size.
			if (SceneManager.GetActiveScene().name == "LevelSelection" || Gameplay.survivalMode == true || SceneManager.GetActiveScene().name == "Settings" || SceneManager.GetActiveScene().name == "HowtoPlay")
			{
				SceneManager.LoadScene ("Menu");
			}
			else if (SceneManager.GetActiveScene().name == "Levels3x3" || SceneManager.GetActiveScene().name == "Levels4x4" || SceneManager.GetActiveScene().name == "Levels5x5" || SceneManager.GetActiveScene().name == "Levels6x6" || SceneManager.GetActiveScene().name == "tutorial")
			{
				SceneManager.LoadScene ("LevelSelection");
			}
			else if (SceneManager.GetActiveScene().name == "3x3")
			{
				SceneManager.LoadScene ("Levels3x3");
			}
			else if (SceneManager.GetActiveScene().name == "4x4")
			{
				SceneManager.LoadScene ("Levels4x4");
			}
			else if (SceneManager.GetActiveScene().name == "5x5")
			{
				SceneManager.LoadScene ("Levels5x5");
			}
			else if (SceneManager.GetActiveScene().name == "Credits")
			{
				SceneManager.LoadScene ("Settings");
			}
		}
	}
}
