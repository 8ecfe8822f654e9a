// Stand-in for the mobile-ads plugin's in-app purchase types, and for the store's billing behind
// them: billing answers unpaid, and only a test sets paid.
namespace GoogleMobileAds.Api
{
	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}

	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
	}

	public class InAppPurchaseResult : IInAppPurchaseResult
	{
		public static bool paid;
		public static string finished;
		public string sku;

		public void FinishPurchase()
		{
			finished = sku;
		}
	}
}
