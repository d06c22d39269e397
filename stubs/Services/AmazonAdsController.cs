// Stand-in for the ad service: no ad is shown, the call is printed.
using UnityEngine;

public static class AmazonAdsController
{
	public static void ShowFullscreenAds()
	{
		Debug.Log("AmazonAdsController: a full-screen ad would show here");
	}
}
