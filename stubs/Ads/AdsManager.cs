// A stand-in for the ad service, on the object named Ads: GameController and LiveMenu send it
// ShowInterstitial and ShowAds. There is no ad network here, so it shows nothing and logs the request.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public virtual void ShowInterstitial()
	{
		Debug.Log("Ads: interstitial requested, none shown");
	}

	public virtual void ShowAds()
	{
		Debug.Log("Ads: ad requested, none shown");
	}
}
