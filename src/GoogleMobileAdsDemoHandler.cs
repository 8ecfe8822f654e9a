/*
 * Handles in-app purchases for the Google Mobile Ads API. A purchase counts as valid only if its
 * SKU equals the single listed entry. A finished purchase is completed and reported through the
 * static OutputMessage.
 */
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoHandler : IInAppPurchaseHandler
{
    readonly string[] validSkus = { "android.test.purchased" };

    public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
    {
        result.FinishPurchase();
        GoogleMobileAdsDemoScript.OutputMessage = "Purchase Succeeded! Credit user here.";
    }

    public bool IsValidPurchase(string sku)
    {
        foreach (var validSku in validSkus)
        {
            if (sku == validSku)
            {
                return true;
            }
        }
        return false;
    }

    public string AndroidPublicKey
    {
        // Returns null, so no Android public key is supplied.
        get { return null; }
    }
}
