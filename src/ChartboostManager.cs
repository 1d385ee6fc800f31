using UnityEngine;
using ChartboostSDK;

/// <summary>
/// Made in the menu scene and kept across scene loads, so the loading screen can find it.
/// </summary>
public class ChartboostManager : MonoBehaviour
{
	private static ChartboostManager instance;

	void Awake()
	{
		// The menu scene is loaded again after a match; the first manager stays.
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowEndGameAds()
	{
		Chartboost.showInterstitial(CBLocation.Default);
	}
}
