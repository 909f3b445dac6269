using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;

[RequireComponent(typeof (GUITexture))]
public class ForcedReset : MonoBehaviour
{
    // If the player presses the 'ResetObject' button
    // Reset the scene (load current level)
    private void Update()
    {
        // Reloads the first loaded scene (index 0), not necessarily the scene holding this object.
        if (CrossPlatformInputManager.GetButtonDown("ResetObject"))
        {
            // Reload our scene
            SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }
    }
}
