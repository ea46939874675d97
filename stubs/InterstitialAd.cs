// Stand-in for the ad service's full-screen ad, the component on the object named "Interstitial Ad".
// No ad is shown: a banner request is only logged.
using UnityEngine;

public class InterstitialAd : MonoBehaviour
{
	void ShowBanner ()
	{
		Debug.Log("Interstitial Ad: a banner was asked for");
	}
}
