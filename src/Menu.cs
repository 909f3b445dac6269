using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Entry screen; leaving survival mode off here means levels opened from the menu do not start in
/// it.
/// </summary>
public class Menu : MonoBehaviour
{
    public GameObject canvas;
    public GameObject button;
    public GameObject main_title;

	// Use this for initialization
	void Start () {
        Gameplay.survivalMode = false;
    }
	
	// Update is called once per frame
	void Update () {
	    
	}


}
