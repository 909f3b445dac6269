/*
 * Records the clicked object's name for tutorial's Update to act on.
 */
using UnityEngine;

public class tutGameplay : MonoBehaviour 
{
	public void onClick()
    {
        tutorial.pressedTile = this.name;
    }
}
