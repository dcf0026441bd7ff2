// Stand-in for the ad script on the "forADD" object. No ad service: each call prints one line of
// what an ad would do.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	static void Say(string line) => Engine.Output("[Ads] " + line);

	public void showB() => Say("banner shown");
	public void showBT() => Say("top banner shown");
	public void HideBannerAds() => Say("banner hidden");
	public void HideBT() => Say("top banner hidden");
	public void showI() => Say("interstitial shown");
	public void showIV() => Say("rewarded video shown");
}
