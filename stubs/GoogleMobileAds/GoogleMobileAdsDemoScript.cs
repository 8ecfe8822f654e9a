// Stand-in for the mobile-ads plugin's demo script: no ad network is reached. A shown ad is
// printed, and an ad's in-app purchase goes to the game's GoogleMobileAdsDemoHandler.
using System;
using GoogleMobileAds.Api;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public static string OutputMessage = "";

	public void ShowInterstitial()
	{
		Console.WriteLine("Interstitial ad shown");
	}

	public void Purchase(string sku)
	{
		IInAppPurchaseHandler handler = new GoogleMobileAdsDemoHandler();
		if (!handler.IsValidPurchase(sku))
			OutputMessage = "Purchase refused: " + sku;
		else if (!InAppPurchaseResult.paid)
			OutputMessage = "Purchase not paid: " + sku;
		else
			handler.OnInAppPurchaseFinished(new InAppPurchaseResult { sku = sku });
	}
}
