// Stand-in for the interstitial ad service: there is no ad network here, so no ad is loaded or shown.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial() => Debug.Log("Interstitial: no ad loaded, nothing shown");
}
