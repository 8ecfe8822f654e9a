/*
 * Shows an interstitial ad one second after start, through the Ad Controller object.
 */
using UnityEngine;

public class InsterstitialCalling : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("ShowInterstitial", 1);
	}
	
	public void ShowInterstitial () {
		GameObject.Find("Ad Controller").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
	}
}
