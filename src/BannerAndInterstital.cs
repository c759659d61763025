using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The ad banner and the rewarded video that buys coins.
/// </summary>
public class BannerAndInterstital : MonoBehaviour
{
	public static BannerAndInterstital Instance;

	public int coinsForVideo = 30;

	void Awake()
	{
		Instance = this;
	}

	public void ShowBanner()
	{
		Advertisement.ShowBanner();
	}

	public void HideBanner()
	{
		Advertisement.HideBanner();
	}

	public void WatcUnityAdsVideoForCoins()
	{
		Advertisement.Show("rewardedVideo", HandleShowResult);
	}

	// Coins are credited only for a video watched to the end.
	void HandleShowResult(ShowResult result)
	{
		if (result != ShowResult.Finished)
			return;
		GeneralSettings.coins += coinsForVideo;
		PlayerPrefs.SetInt("coins", GeneralSettings.coins);
		PlayerPrefs.Save();
	}
}
