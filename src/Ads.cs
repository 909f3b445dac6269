using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Plays the game's ads: an interstitial between attempts and a rewarded video for a free hint.
/// Instance points to the copy in the current scene.
/// </summary>
public class Ads : MonoBehaviour
{
	public static Ads Instance;

	void Awake()
	{
		Instance = this;
	}

	public void ShowAd()
	{
		Advertisement.Show ("video");
	}

	public void ShowRewardedAd()
	{
		ShowOptions options = new ShowOptions ();
		options.resultCallback = HandleShowResult;
		Advertisement.Show ("rewardedVideo", options);
	}

	/// <summary>
	/// The hint is granted only for a video watched through, the way the hint button grants it.
	/// </summary>
	void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			Progress.showHint = true;
		}
	}
}
