/*
 * When the scene has no EventSystem on Awake, creates one with a forced-active
 * StandaloneInputModule so UI clicks are handled.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemChecker : MonoBehaviour {

	void Awake ()
    {
        if (!FindObjectOfType<EventSystem>())
        {
            GameObject eventSystem = new GameObject("EventSystem");
            eventSystem.AddComponent <EventSystem>();
            eventSystem.AddComponent<StandaloneInputModule>().forceModuleActive = true;
        }
    }
}
