using UnityEngine;
using UnityEngine.UI;

public class Tile : MonoBehaviour 
{

	private bool pressed;

	/// <summary>
	/// Initialize the level tile.
	/// </summary>
	void Start () 
	{
		// Setting pressed to false to allow the player to interact with the tile
		pressed = false;
	}

	/// <summary>
	/// Handles when the player clicks a specific tile in the game.
	/// </summary>
	public void onPress()
	{
		// When the tile was not pressed yet and the player clicks on the screen
		if (pressed != true && Input.GetMouseButton(0))
		{
			// The player clicked on the correct tile based on the solution
			if (this.name == Solution.LevelSolution[Gameplay.move])
			{
				GetComponent<Image>().color = Color.green; // Sets the color of the tile to green
				GetComponent<Button>().interactable = false; // Sets the interactability of the button to false
				// Only a correct tap advances move, which indexes the next expected tile.
				Gameplay.move++; // Increases the move count by 1
			}
			// The player clicked on the wrong tile
			else
			{
				GetComponent<Image>().color = Color.red; // Sets the color of the tile to red
				GetComponent<Button>().interactable = false; // Sets the interactability of the button to false
				GameObject.Find("ScriptHolder").GetComponent<Gameplay>().fail();
			}

			Progress.usedHint = false; // Sets whether or not the player has used the hint to false.
			
			if (Solution.LevelSolution.Count == Gameplay.move)
			{
				if (Gameplay.survivalMode == false)
				{
					// Grants a hint on every fifth level (5, 10, 15...) only on its first
					// completion, while its entry is still empty and before it is set to "true"
					// below.
					if (Gameplay.currentLevel % 5 == 0 && Progress.LevelsCompleted[Gameplay.currentLevel] == "")
					{
						Progress.totalHints++;
						Progress.saveHints();
					}
			 		Progress.LevelsCompleted[Gameplay.currentLevel] = "true";
			 		Progress.saveProgress();
				}
				GameObject.Find("ScriptHolder").GetComponent<Gameplay>().completed();
			}

			// This is set after any tap, right or wrong, so this tile ignores further taps.
			this.pressed = true;
		}
	}
	
	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	void Update () 
	{
		// The player has pressed the hint button
		if (Progress.showHint == true)
		{
			// The next tile in the solution
			if (this.name == Solution.LevelSolution[Gameplay.move])
			{
				GetComponent<Image>().color = Color.gray; // Sets the color of the tile to a gray color
				Progress.usedHint = true;
				Progress.showHint = false;
			}
		}

		// Without a hintBtn in the scene, the tile stops taking taps.
		if (GameObject.Find ("hintBtn") == null)
		{
			this.pressed = true;
		}
	}
}
