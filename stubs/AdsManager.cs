// Stand-in for the ad service's entry: it shows no ad. It prints each call and keeps whether the
// banner is shown and how many interstitials were asked for.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static bool bannerShown;
	public static int interstitials;

	public static void ShowBanner()
	{
		bannerShown = true;
		Debug.Log("Ads: banner shown");
	}

	public static void HideBanner()
	{
		bannerShown = false;
		Debug.Log("Ads: banner hidden");
	}

	public static void ShowAdmobInterstitial()
	{
		interstitials++;
		Debug.Log("Ads: interstitial " + interstitials);
	}
}
