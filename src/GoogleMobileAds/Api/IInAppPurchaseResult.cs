//
// In-App Purchase result
//
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Api
{
	/// <summary>
	/// ProductId has no setter, so a result only reports its product.
	/// </summary>
	public interface IInAppPurchaseResult
	{
		// Product Id
		string ProductId { get; }

		// Call this method to end a purchase flow programmatically.
		void FinishPurchase();		
	}
}
